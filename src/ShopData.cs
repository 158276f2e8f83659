using System;
using System.Collections.Generic;

/// <summary>
/// Balances and shop offers; every list holds six units, slot 0 being the free one for an ad.
/// </summary>
[Serializable]
public class ShopData
{
    public int coins, tickets, trainings;
    public ShopTabs tab;

    public List<ShopUnit> coinUnits;
    public List<ShopUnit> ticketsUnits;
    public List<ShopUnit> trainingUnits;

    public ShopData()
    {
        this.coins = 1000;
        this.tickets = 5;
        this.trainings = 5;
        this.tab = ShopTabs.COINS;
        this.coinUnits = units(200, 1000, 2500, 6000, 15000, 40000);
        this.ticketsUnits = units(1, 5, 12, 30, 75, 200);
        this.trainingUnits = units(1, 5, 12, 30, 75, 200);
    }

    static List<ShopUnit> units(params int[] values)
    {
        float[] prices = { 0f, 0.99f, 1.99f, 4.99f, 9.99f, 19.99f };
        List<ShopUnit> list = new List<ShopUnit>();
        for (int i = 0; i < values.Length; i++)
        {
            list.Add(new ShopUnit(values[i], prices[i]));
        }
        return list;
    }

    /// <summary>
    /// Negative amounts spend.
    /// </summary>
    public void addCoins(int amount) { this.coins += amount; }
    public void addTickets(int amount) { this.tickets += amount; }
    public void addTrainings(int amount) { this.trainings += amount; }

    /// <summary>
    /// A higher league doubles what every unit gives, at the same prices.
    /// </summary>
    public void promotion()
    {
        foreach (List<ShopUnit> list in new List<ShopUnit>[] { coinUnits, ticketsUnits, trainingUnits })
        {
            foreach (ShopUnit unit in list)
            {
                unit.value *= 2;
            }
        }
    }
}
