/*
 * Shows the user team's six stats, each with this season's training rise, and the trainings left,
 * and turns each stat button into an app event. Start wires the Home and stat buttons, then fills
 * the texts once; updateUI rereads the saved data on every call, so it can be called again to
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Training screen: the user team's six stats with this season's training rise, the trainings
/// left, and one button per stat.
/// </summary>
public class TrainingView : MvcBehaviour {

	// One per TeamStrengthType, in the enum's order.
	[SerializeField] private Button[] trainButtons;
	[SerializeField] private Text[] stats;
	[SerializeField] private Text trainingsLeft;

	private static readonly EVENT[] trainEvents = {
		EVENT.TRAINING_INCREASE_SHOOTING, EVENT.TRAINING_INCREASE_SPEED, EVENT.TRAINING_INCREASE_CREATIVITY,
		EVENT.TRAINING_INCREASE_PASSING, EVENT.TRAINING_INCREASE_TACKLING, EVENT.TRAINING_INCREASE_GOALKEEPING
	};

	void Start () {
		GameObject.FindGameObjectWithTag ("Home").gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			App.TriggerEvent (EventsList.instance.dic [EVENT.HOME]);
		});
		for (int i = 0; i < trainButtons.Length; i++) {
			// Copied into a local so each listener keeps its own event; capturing i instead would
			// leave every listener reading i's final value, past the array's end.
			EVENT e = trainEvents [i];
			trainButtons [i].onClick.AddListener (() => App.TriggerEvent (EventsList.instance.dic [e]));
		}
		updateUI ();
	}

	public void updateUI () {
		TeamStrength strength = DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ().strength;
		string[] shown = { strength.shooting.sValue, strength.speed.sValue, strength.creativity.sValue, strength.passing.sValue, strength.tackling.sValue, strength.goalkeeping.sValue };
		Strength6Unit p = DataManager.instance.data.trainingData.increasePercentage;
		float[] percentages = { p.SHOOTING, p.SPEED, p.CREATIVITY, p.PASSING, p.TACKLING, p.GOALKEEPING };
		// Both arrays hold six entries in the stat order, so stats must hold no more than six
		// texts.
		for (int i = 0; i < stats.Length; i++) {
			stats [i].text = shown [i] + "  +" + MyUtils.RoundUp (percentages [i], 2) + "%";
		}
		trainingsLeft.text = DataManager.instance.data.shopData.trainings.ToString ();
	}

	/// <summary>
	/// The six stat values in TeamStrengthType order.
	/// </summary>
	public static float[] values (TeamStrength strength) {
		// Same order as the arrays in updateUI.
		return new float[] { strength.shooting.fValue, strength.speed.fValue, strength.creativity.fValue, strength.passing.fValue, strength.tackling.fValue, strength.goalkeeping.fValue };
	}
}
