using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Buys shop units: slot 0 for watching a rewarded video, the others through the store's billing.
/// </summary>
public class ShopController : MvcBehaviour {

	public void buyCoins (int i) {
		buy ("coins_" + i, i, ShopManager.instance.data.coinUnits [i], ShopManager.instance.data.addCoins);
	}

	public void buyTickets (int i) {
		buy ("tickets_" + i, i, ShopManager.instance.data.ticketsUnits [i], ShopManager.instance.data.addTickets);
	}

	public void buyTrainings (int i) {
		buy ("trainings_" + i, i, ShopManager.instance.data.trainingUnits [i], ShopManager.instance.data.addTrainings);
	}

	#region PRIVATE

	/// <summary>
	/// An unpaid purchase adds nothing; a paid or rewarded one adds the unit's value and saves.
	/// </summary>
	private void buy (string product, int i, ShopUnit unit, UnityAction<int> add) {
		SoundManager.instance.tap ();
		bool paid = (i == 0) ? AdManager.instance.showRewardedVideo () : Billing.purchase (product);
		if (!paid) {
			CustomMessage.instance.show ("The purchase was not completed.");
			return;
		}
		add (unit.value);
		DataManager.instance.Save ();
		App.TriggerEvent (EventsList.instance.dic [EVENT.UPDATE_SHOP]);
	}

	#endregion
}
