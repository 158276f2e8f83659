using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Top bar of a scene: shows the coin, ticket and training balances and refreshes them on
/// UPDATE_SHOP.
/// </summary>
public class ShopManager : MvcBehaviour {

	public static ShopManager instance;

	public ShopController controller;

	[SerializeField] private Text coins;
	[SerializeField] private Text tickets;
	[SerializeField] private Text trainings;

	/// <summary>
	/// Read through DataManager each time, so a new game's balances are shown at once.
	/// </summary>
	public ShopData data {
		get { return DataManager.instance.data.shopData; }
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		App.AddEventListener (EventsList.instance.dic [EVENT.UPDATE_SHOP], new UnityAction (refresh));
		refresh ();
	}

	public void refresh () {
		coins.text = data.coins.ToString ();
		tickets.text = data.tickets.ToString ();
		trainings.text = data.trainings.ToString ();
	}
}
