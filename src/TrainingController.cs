/*
 * Listens for the home event and for six training events, one per stat, each calling train with
 * its TeamStrengthType. train spends one training and lets the team raise that stat. It works out
 * the rise as a percentage of the value read before and adds it to the season's total in
 * trainingData. Then it saves, signals UPDATE_SHOP so the top bar's balances refresh, and redraws
 * the training view.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Training logic: each training spent raises one stat of the user team by the league's TPUnit and
/// adds the rise, in percent, to this season's total.
/// </summary>
public class TrainingController : MvcBehaviour {

	void Start () {
		App.AddEventListener (EventsList.instance.dic [EVENT.HOME], new UnityAction (home));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_SHOOTING], () => train (TeamStrengthType.SHOOTING));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_SPEED], () => train (TeamStrengthType.SPEED));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_CREATIVITY], () => train (TeamStrengthType.CREATIVITY));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_PASSING], () => train (TeamStrengthType.PASSING));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_TACKLING], () => train (TeamStrengthType.TACKLING));
		App.AddEventListener (EventsList.instance.dic [EVENT.TRAINING_INCREASE_GOALKEEPING], () => train (TeamStrengthType.GOALKEEPING));
	}

	#region PRIVATE

	private void home () {
		SoundManager.instance.tap ();
		SceneManager.LoadScene ("Map");
	}

	private void train (TeamStrengthType type) {
		SoundManager.instance.tap ();
		// With no trainings left, nothing is spent or changed.
		if (ShopManager.instance.data.trainings <= 0) {
			CustomMessage.instance.show ("No trainings left. Win matches or visit the Shop for more.");
			return;
		}
		Team team = DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ();
		// The stat is read before the training is spent, so the rise can be measured against it;
		// TrainingView.values is indexed by the enum's number.
		float before = TrainingView.values (team.strength) [(int)type];
		ShopManager.instance.data.addTrainings (-1);
		team.addStrength (type);
		// A stat at 50 that becomes 57 gives a rise of 14 percent; a stat of zero or below gives
		// 0, which avoids dividing by zero.
		float rise = (before > 0) ? (TrainingView.values (team.strength) [(int)type] - before) / before * 100 : 0;

		Strength6Unit percentage = DataManager.instance.data.trainingData.increasePercentage;
		switch (type) {
		case TeamStrengthType.SHOOTING: percentage.SHOOTING += rise; break;
		case TeamStrengthType.SPEED: percentage.SPEED += rise; break;
		case TeamStrengthType.CREATIVITY: percentage.CREATIVITY += rise; break;
		case TeamStrengthType.PASSING: percentage.PASSING += rise; break;
		case TeamStrengthType.TACKLING: percentage.TACKLING += rise; break;
		case TeamStrengthType.GOALKEEPING: percentage.GOALKEEPING += rise; break;
		}

		DataManager.instance.Save ();
		App.TriggerEvent (EventsList.instance.dic [EVENT.UPDATE_SHOP]);
		App.view.training.updateUI ();
	}

	#endregion
}
