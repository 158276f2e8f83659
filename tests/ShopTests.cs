/*
 * Drives the shop screen through its tabs and purchases, with Billing.paid deciding whether a paid
 * unit is granted. GameTest sets Billing.paid to false for every test, so only the test that sets
 * it sees a paid purchase go through. The shop remembers its last tab after closing, and a restart
 * keeps bought tickets.
 */
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ShopOpensOnTheLastTabSellsTheFreeUnitAndRefusesUnpaidOnes()
    {
        Run("click CloseGoalTut", "click Shop");
        Assert.Equal("Free", Shown("Coins 1 Value"));
        Assert.Equal("Watch Ad", Shown("Coins 1 Price"));
        Assert.Equal(data.shopData.coinUnits[2].value.ToString(), Shown("Coins 3 Value"));
        Assert.Equal(data.shopData.coinUnits[2].price + "$", Shown("Coins 3 Price"));

        Run("click TICKETS", "click Close Shop");
        Assert.Null(Shown("Tickets 1 Value"));
        Run("click Shop");
        Assert.Equal(ShopTabs.TICKETS, data.shopData.tab);
        Assert.Null(Shown("Coins 1 Value"));

        int tickets = data.shopData.tickets + data.shopData.ticketsUnits[0].value;
        // Tickets 1 is added without payment. Tickets 2 fails while Billing.paid is false, shows a
        // message, and leaves the count unchanged.
        Run("click Tickets 1");
        Assert.Equal(tickets.ToString(), Shown("Tickets"));
        Run("click Tickets 2");
        Assert.Equal("The purchase was not completed.", Shown("Message"));
        Assert.Equal(tickets.ToString(), Shown("Tickets"));

        // The count must still be there after a restart, so the free purchase was saved.
        Start();
        Assert.Equal(tickets, data.shopData.tickets);
    }

    [Fact]
    public void APaidPurchaseAddsItsUnit()
    {
        Billing.paid = true;
        int trainings = data.shopData.trainings + data.shopData.trainingUnits[3].value;
        Run("click CloseGoalTut", "click Shop", "click TRAININGS", "click Trainings 4");
        Assert.Equal(trainings.ToString(), Shown("Trainings"));
        Assert.Null(Shown("Message"));
    }
}
