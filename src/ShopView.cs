/*
 * Builds a shop window with three tabs (coins, tickets, trainings), each listing six purchase
 * slots filled from ShopManager data. Start fills every tab's labels once, wires each slot button
 * to the matching buy call on ShopManager's controller, and hooks tab changes so the chosen tab is
 * stored back into ShopManager data. Visibility is kept in isVisible and applied by refresh, which
 * turns the whole GameObject on or off. show opens the window and reselects the stored tab, and
 * close hides it again.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using UIWidgets;

public class ShopView : MvcBehaviour  {

    /// <summary>
    /// Its OnTabSelect index is zero-based, and its tab names must match the ShopTabs names that
    /// show passes to SelectTab.
    /// </summary>
    public Tabs tabs;
    [SerializeField]
    private ShopTabUI coinsTabUI;
    [SerializeField]
    private ShopTabUI ticketsTabUI;
    [SerializeField]
    private ShopTabUI trainingsTabUI;

    /// <summary>
    /// Serialized, so the value set in the editor decides whether Start's refresh leaves the shop
    /// open or hides it.
    /// </summary>
    [SerializeField]
    private bool isVisible;

    [SerializeField]
    private Button closeButton;
	
	/// <summary>
	/// The load calls add listeners, so they must run only once; a second call would make each
	/// button buy twice per click.
	/// </summary>
	void Start () {
        tabs.OnTabSelect.AddListener(tabSelected);

        loadCoinsTab();
        loadTicketsTab();
        loadTrainingsTab();

        closeButton.onClick.AddListener(() => close());

        refresh();
    }

    public void tabSelected(int index)
    {
        SoundManager.instance.tap();
        // The tab index is shifted by one before the cast, so tab 0 maps to the ShopTabs value 1,
        // tab 1 to 2, and so on.
        ShopTabs tab = (ShopTabs)(index+1);
        ShopManager.instance.data.tab = tab;
    }

    /// <summary>
    /// Slot 1 is always the free, ad-based offer and never reads coinUnits[0] for its labels, but
    /// its button still passes index 0; slots 2 to 6 show coinUnits[1] to [5], so the list needs at
    /// least six entries.
    /// </summary>
    private void loadCoinsTab()
    {
        coinsTabUI.units1.value.text = "Free";
        coinsTabUI.units2.value.text = ShopManager.instance.data.coinUnits[1].value.ToString();
        coinsTabUI.units3.value.text = ShopManager.instance.data.coinUnits[2].value.ToString();
        coinsTabUI.units4.value.text = ShopManager.instance.data.coinUnits[3].value.ToString();
        coinsTabUI.units5.value.text = ShopManager.instance.data.coinUnits[4].value.ToString();
        coinsTabUI.units6.value.text = ShopManager.instance.data.coinUnits[5].value.ToString();

        coinsTabUI.units1.price.text = "Watch Ad";
        // The price is followed by a "$" sign, so a price of 2 shows as "2$".
        coinsTabUI.units2.price.text = ShopManager.instance.data.coinUnits[1].price.ToString() + "$";
        coinsTabUI.units3.price.text = ShopManager.instance.data.coinUnits[2].price.ToString() + "$";
        coinsTabUI.units4.price.text = ShopManager.instance.data.coinUnits[3].price.ToString() + "$";
        coinsTabUI.units5.price.text = ShopManager.instance.data.coinUnits[4].price.ToString() + "$";
        coinsTabUI.units6.price.text = ShopManager.instance.data.coinUnits[5].price.ToString() + "$";

        // Each button passes its zero-based slot index, which is one less than the number in its
        // unitsN name.
        coinsTabUI.units1.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(0));
        coinsTabUI.units2.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(1));
        coinsTabUI.units3.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(2));
        coinsTabUI.units4.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(3));
        coinsTabUI.units5.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(4));
        coinsTabUI.units6.button.onClick.AddListener(() => ShopManager.instance.controller.buyCoins(5));
    }

    /// <summary>
    /// Same layout as the coins tab, using ticketsUnits and buyTickets with the same slot-to-index
    /// mapping.
    /// </summary>
    private void loadTicketsTab()
    {
        ticketsTabUI.units1.value.text = "Free";
        ticketsTabUI.units2.value.text = ShopManager.instance.data.ticketsUnits[1].value.ToString();
        ticketsTabUI.units3.value.text = ShopManager.instance.data.ticketsUnits[2].value.ToString();
        ticketsTabUI.units4.value.text = ShopManager.instance.data.ticketsUnits[3].value.ToString();
        ticketsTabUI.units5.value.text = ShopManager.instance.data.ticketsUnits[4].value.ToString();
        ticketsTabUI.units6.value.text = ShopManager.instance.data.ticketsUnits[5].value.ToString();

        ticketsTabUI.units1.price.text = "Watch Ad";
        ticketsTabUI.units2.price.text = ShopManager.instance.data.ticketsUnits[1].price.ToString() + "$";
        ticketsTabUI.units3.price.text = ShopManager.instance.data.ticketsUnits[2].price.ToString() + "$";
        ticketsTabUI.units4.price.text = ShopManager.instance.data.ticketsUnits[3].price.ToString() + "$";
        ticketsTabUI.units5.price.text = ShopManager.instance.data.ticketsUnits[4].price.ToString() + "$";
        ticketsTabUI.units6.price.text = ShopManager.instance.data.ticketsUnits[5].price.ToString() + "$";

        ticketsTabUI.units1.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(0));
        ticketsTabUI.units2.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(1));
        ticketsTabUI.units3.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(2));
        ticketsTabUI.units4.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(3));
        ticketsTabUI.units5.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(4));
        ticketsTabUI.units6.button.onClick.AddListener(() => ShopManager.instance.controller.buyTickets(5));
    }

    /// <summary>
    /// Same layout again, using trainingUnits and buyTrainings; here too slot 1 is the ad offer and
    /// slots 2 to 6 read entries 1 to 5.
    /// </summary>
    private void loadTrainingsTab()
    {
        trainingsTabUI.units1.value.text = "Free";
        trainingsTabUI.units2.value.text = ShopManager.instance.data.trainingUnits[1].value.ToString();
        trainingsTabUI.units3.value.text = ShopManager.instance.data.trainingUnits[2].value.ToString();
        trainingsTabUI.units4.value.text = ShopManager.instance.data.trainingUnits[3].value.ToString();
        trainingsTabUI.units5.value.text = ShopManager.instance.data.trainingUnits[4].value.ToString();
        trainingsTabUI.units6.value.text = ShopManager.instance.data.trainingUnits[5].value.ToString();

        trainingsTabUI.units1.price.text = "Watch Ad";
        trainingsTabUI.units2.price.text = ShopManager.instance.data.trainingUnits[1].price.ToString() + "$";
        trainingsTabUI.units3.price.text = ShopManager.instance.data.trainingUnits[2].price.ToString() + "$";
        trainingsTabUI.units4.price.text = ShopManager.instance.data.trainingUnits[3].price.ToString() + "$";
        trainingsTabUI.units5.price.text = ShopManager.instance.data.trainingUnits[4].price.ToString() + "$";
        trainingsTabUI.units6.price.text = ShopManager.instance.data.trainingUnits[5].price.ToString() + "$";

        trainingsTabUI.units1.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(0));
        trainingsTabUI.units2.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(1));
        trainingsTabUI.units3.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(2));
        trainingsTabUI.units4.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(3));
        trainingsTabUI.units5.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(4));
        trainingsTabUI.units6.button.onClick.AddListener(() => ShopManager.instance.controller.buyTrainings(5));
    }

    /// <summary>
    /// Clears the flag before refresh, so the GameObject is turned off; show is then the way to
    /// open it again.
    /// </summary>
    private void close()
    {
        SoundManager.instance.tap();
        isVisible = false;
        refresh();
    }

    /// <summary>
    /// Applies isVisible to the whole GameObject, so hiding also stops this component's updates
    /// until show runs.
    /// </summary>
    void refresh()
    {
        if (isVisible)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The guard stops a second call from reselecting the tab while the shop is already open.
    /// </summary>
    public void show()
    {
        if (isVisible == false)
        {
            isVisible = true;
            refresh();
            // Runs after refresh has turned the GameObject on, and selects the tab by the stored
            // ShopTabs name, so whichever tab was last chosen reopens.
            tabs.SelectTab(ShopManager.instance.data.tab.ToString());
        }
    }
}
