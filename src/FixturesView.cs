/*
 * Fills the fixtures screen for the current league's next match. It wires the Home and Play
 * buttons to app events. Unless the current match is the league's last, it writes both teams'
 * names, emblems and six strength stats into tagged UI elements. Each stat pair is coloured by
 * which side is higher, and one centred slider per stat shows the scaled A-minus-B difference.
 * getBarValue both returns a slider value and adds it to App.controller.fixtures.netBarsValue, so
 * all six bars must be set before GOT_CUMMULATIVE_BAR_VALUE is raised for listeners to read the
 * running total.
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class FixturesView : MvcBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.FindGameObjectWithTag("Home").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { home(); }
		);
		

		// When isCurrentMatchLast is true, no team, stat or bar element is written and each keeps
		// whatever the scene holds; the Play listener below is still added either way.
		if(!DataManager.instance.data.allLeagues.leagues[DataManager.instance.data.allLeagues.currentLeague].matches.isCurrentMatchLast()){
			Match match = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch();
			
			// Team ids are cast to int and used directly as indices into the current league's
			// teams list.
			GameObject.FindGameObjectWithTag("Fixtures_TeamA").gameObject.GetComponent<Text>().text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].name;
			GameObject.FindGameObjectWithTag("Fixtures_TeamB").gameObject.GetComponent<Text>().text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].name;

			GameObject.FindGameObjectWithTag("Fixtures_EmblemA").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].emblem);
			GameObject.FindGameObjectWithTag("Fixtures_EmblemB").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].emblem);

			TeamStrength tsA = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].getStrength();
			TeamStrength tsB = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].getStrength();

			GameObject.FindGameObjectWithTag("ShootingA").gameObject.GetComponent<Text>().text = tsA.shooting.sValue;
			GameObject.FindGameObjectWithTag("ShootingB").gameObject.GetComponent<Text>().text = tsB.shooting.sValue;

			GameObject.FindGameObjectWithTag("SpeedA").gameObject.GetComponent<Text>().text = tsA.speed.sValue;
			GameObject.FindGameObjectWithTag("SpeedB").gameObject.GetComponent<Text>().text = tsB.speed.sValue;

			GameObject.FindGameObjectWithTag("CreativityA").gameObject.GetComponent<Text>().text = tsA.creativity.sValue;
			GameObject.FindGameObjectWithTag("CreativityB").gameObject.GetComponent<Text>().text = tsB.creativity.sValue;

			GameObject.FindGameObjectWithTag("PassingA").gameObject.GetComponent<Text>().text = tsA.passing.sValue;
			GameObject.FindGameObjectWithTag("PassingB").gameObject.GetComponent<Text>().text = tsB.passing.sValue;

			GameObject.FindGameObjectWithTag("TacklingA").gameObject.GetComponent<Text>().text = tsA.tackling.sValue;
			GameObject.FindGameObjectWithTag("TacklingB").gameObject.GetComponent<Text>().text = tsB.tackling.sValue;

			GameObject.FindGameObjectWithTag("GoalkeepingA").gameObject.GetComponent<Text>().text = tsA.goalkeeping.sValue;
			GameObject.FindGameObjectWithTag("GoalkeepingB").gameObject.GetComponent<Text>().text = tsB.goalkeeping.sValue;

			// Only one label per stat is recoloured: A turns green when strictly higher, otherwise
			// B turns red, so a tie also marks B red and A keeps its scene colour.
			if(tsA.shooting.fValue > tsB.shooting.fValue)
				GameObject.FindGameObjectWithTag("ShootingA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("ShootingB").gameObject.GetComponent<Text>().color = redColor;
			
			if(tsA.speed.fValue > tsB.speed.fValue)
				GameObject.FindGameObjectWithTag("SpeedA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("SpeedB").gameObject.GetComponent<Text>().color = redColor;

			if(tsA.creativity.fValue > tsB.creativity.fValue)
				GameObject.FindGameObjectWithTag("CreativityA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("CreativityB").gameObject.GetComponent<Text>().color = redColor;
			
			if(tsA.passing.fValue > tsB.passing.fValue)
				GameObject.FindGameObjectWithTag("PassingA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("PassingB").gameObject.GetComponent<Text>().color = redColor;

			if(tsA.tackling.fValue > tsB.tackling.fValue)
				GameObject.FindGameObjectWithTag("TacklingA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("TacklingB").gameObject.GetComponent<Text>().color = redColor;

			if(tsA.goalkeeping.fValue > tsB.goalkeeping.fValue)
				GameObject.FindGameObjectWithTag("GoalkeepingA").gameObject.GetComponent<Text>().color = greenColor;
			else
				GameObject.FindGameObjectWithTag("GoalkeepingB").gameObject.GetComponent<Text>().color = redColor;

			// A positive difference means side A is stronger; these signed values drive both the
			// slider position and the fill colour.
			float diffShooting = tsA.shooting.fValue - tsB.shooting.fValue;
			float diffSpeed = tsA.speed.fValue - tsB.speed.fValue;
			float diffCreativity = tsA.creativity.fValue - tsB.creativity.fValue;
			float diffPassing = tsA.passing.fValue - tsB.passing.fValue;
			float diffTackling = tsA.tackling.fValue - tsB.tackling.fValue;
			float diffGoalkeeping = tsA.goalkeeping.fValue - tsB.goalkeeping.fValue;

			GameObject shootingBar = GameObject.FindGameObjectWithTag("Shooting_Slider").gameObject;
			GameObject speedBar = GameObject.FindGameObjectWithTag("Speed_Slider").gameObject;
			GameObject creativityBar = GameObject.FindGameObjectWithTag("Creativity_Slider").gameObject;
			GameObject passingBar = GameObject.FindGameObjectWithTag("Passing_Slider").gameObject;
			GameObject tacklingBar = GameObject.FindGameObjectWithTag("Tackling_Slider").gameObject;
			GameObject goalkeepingBar = GameObject.FindGameObjectWithTag("Goalkeeping_Slider").gameObject;

			shootingBar.GetComponent<CenteredSlider>().Value = getBarValue(diffShooting);
			speedBar.GetComponent<CenteredSlider>().Value = getBarValue(diffSpeed);
			creativityBar.GetComponent<CenteredSlider>().Value = getBarValue(diffCreativity);
			passingBar.GetComponent<CenteredSlider>().Value = getBarValue(diffPassing);
			tacklingBar.GetComponent<CenteredSlider>().Value = getBarValue(diffTackling);
			goalkeepingBar.GetComponent<CenteredSlider>().Value = getBarValue(diffGoalkeeping);

			// Raised only after the six getBarValue calls above, so netBarsValue already includes
			// every bar's contribution when listeners run.
			App.TriggerEvent(EventsList.instance.dic[EVENT.GOT_CUMMULATIVE_BAR_VALUE]);

			// The fill colour is chosen from the raw difference, not from the scaled bar value.
			shootingBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffShooting);
			speedBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffSpeed);
			creativityBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffCreativity);
			passingBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffPassing);
			tacklingBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffTackling);
			goalkeepingBar.transform.FindChild("Fill").gameObject.GetComponent<Image>().color = getBarColor(diffGoalkeeping);
		}

		GameObject.FindGameObjectWithTag("Play").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { play(); }
		);
	}

	#region PRIVATE

	/// <summary>
	/// Shared by the stat labels and the slider fills.
	/// </summary>
	private Color32 greenColor = new Color32(30,196,25,255);
	private Color32 redColor = new Color32(196,56,54,255);

	private void home(){
		App.TriggerEvent(EventsList.instance.dic[EVENT.HOME]);
	}

	private void play(){
		App.TriggerEvent(EventsList.instance.dic[EVENT.FIXTURES_PLAY_MATCH]);
	}

	/// <summary>
	/// Scales a stat difference into the slider range by halving its magnitude until it is at most
	/// 10, then flips the sign so a stronger side A gives a negative value; the ceiling is both
	/// added to netBarsValue and returned. Example: 25 halves to 12.5 then 6.25, becomes -6.25, and
	/// Ceil gives -6; -25 becomes 6.25 and Ceil gives 7; 0 gives 0.
	/// </summary>
	private int getBarValue(float diffValue){
		bool isNegative = false;
		if(diffValue < 0){
			diffValue *= -1;
			isNegative = true;
		}
		
		while(diffValue > 10){
			diffValue/=2;
		}

		if(!isNegative)
			diffValue *= -1;

		App.controller.fixtures.netBarsValue += (int)Mathf.Ceil(diffValue);

		return (int)Mathf.Ceil(diffValue);
	}

	/// <summary>
	/// Casting to int truncates toward zero, so any difference below 1, such as 0.7, gives red;
	/// only differences of at least 1 give green.
	/// </summary>
	private Color32 getBarColor(float value){
		if((int)value > 0)
			return greenColor;
		else
			return redColor;
	}

	#endregion
}
