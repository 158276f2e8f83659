/*
 * Runs the league map. Start binds seven league buttons to play() with indices 0 to 6, binds the
 * four facility buttons, scrolls the map toward the current league and sets each league's facility
 * sprite. Only the current league opens the Fixtures scene; earlier and later leagues just show a
 * message. Button slots, leagueImages and mapData.lges all rely on the same index order as
 * allLeagues.currentLeague.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Map : MvcBehaviour {
	
	[SerializeField]private ScrollRect scrollRect;
	private Button[] leagueButtons;
	/// <summary>
	/// Assigned in the inspector; putSpritesOnFacilities indexes entries 0 to 6, so it needs at
	/// least seven.
	/// </summary>
	[SerializeField] private Image[] leagueImages;

	// Use this for initialization
	void Start () {
		
		// Each array slot equals the league index that its button passes to play().
		leagueButtons = new Button[7];

		leagueButtons[0] = GameObject.FindGameObjectWithTag("MapButton_NonLeague").gameObject.GetComponent<Button>();
		leagueButtons[0].onClick.AddListener(
			() => { play(0); }
		);

		leagueButtons[1] = GameObject.FindGameObjectWithTag("MapButton_League3").gameObject.GetComponent<Button>();
		leagueButtons[1].onClick.AddListener(
			() => { play(1); }
		);

		leagueButtons[2] = GameObject.FindGameObjectWithTag("MapButton_League2").gameObject.GetComponent<Button>();
		leagueButtons[2].onClick.AddListener(
			() => { play(2); }
		);

		leagueButtons[3] = GameObject.FindGameObjectWithTag("MapButton_League1").gameObject.GetComponent<Button>();
		leagueButtons[3].onClick.AddListener(
			() => { play(3); }
		);

		leagueButtons[4] = GameObject.FindGameObjectWithTag("MapButton_SilverLeague").gameObject.GetComponent<Button>();
		leagueButtons[4].onClick.AddListener(
			() => { play(4); }
		);

		leagueButtons[5] = GameObject.FindGameObjectWithTag("MapButton_GoldLeague").gameObject.GetComponent<Button>();
		leagueButtons[5].onClick.AddListener(
			() => { play(5); }
		);

		leagueButtons[6] = GameObject.FindGameObjectWithTag("MapButton_SuperLeague").gameObject.GetComponent<Button>();
		leagueButtons[6].onClick.AddListener(
			() => { play(6); }
		);

		GameObject.FindGameObjectWithTag("MapButton_LeagueTable").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { table();}
		);

		GameObject.FindGameObjectWithTag("MapButton_Training").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { training();}
		);

		GameObject.FindGameObjectWithTag("MapButton_SquadManagement").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { squadMgr(); }
		);

		GameObject.FindGameObjectWithTag("MapButton_SignPlayers").gameObject.GetComponent<Button>().onClick.AddListener(
			() => { signPlayers(); }
		);

		_scroll();
		putSpritesOnFacilities();
	}

	#region PRIVATE

	private void table(){
		SoundManager.instance.facilityOpen();
		Table.instance.show();
	}

	private void training(){
		SoundManager.instance.facilityOpen();
		bl_SceneLoaderUtils.GetLoader.LoadLevel("Training");
	}

	private void squadMgr(){
		SoundManager.instance.facilityOpen();
		SquadManager.instance.show();
	}

	private void signPlayers(){
		SoundManager.instance.facilityOpen();
		SignPlayers.instance.show();
	}
	
	/// <summary>
	/// Compares the tapped league index with currentLeague: lower means already won, equal loads
	/// Fixtures, and higher is locked, each with its own sound.
	/// </summary>
	private void play(int league){
		if(league < DataManager.instance.data.allLeagues.currentLeague)
		{
			CustomMessage.instance.show("Already Won this League. Go to Settings in Top bar and Reset to play it all again");
			SoundManager.instance.tap();
		}
		else if(DataManager.instance.data.allLeagues.currentLeague == league){
			bl_SceneLoaderUtils.GetLoader.LoadLevel("Fixtures");
			SoundManager.instance.facilityOpen();
		}
		else{
			CustomMessage.instance.show("You need to win promotion from the previous league to unlock this league!");
			SoundManager.instance.locked();
		}
	}

	/// <summary>
	/// Leagues up to and including the current one get the normal sprite and the rest get the
	/// locked sprite; the current one is then overwritten with the pressed sprite. Example:
	/// currentLeague 3 gives normal for 0 to 2, pressed for 3 and locked for 4 to 6.
	/// </summary>
	private void putSpritesOnFacilities(){
		int i;
		for(i=0;i<=DataManager.instance.data.allLeagues.currentLeague;++i)
		{
			leagueImages[i].sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[i].normal);
		}
		if(i<7){
			for(;i<7;++i)
			{
				leagueImages[i].sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[i].locked);
			}
		}

		leagueImages[DataManager.instance.data.allLeagues.currentLeague].sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague].pressed);
	}

	/// <summary>
	/// Horizontal scroll is 0 for leagues 0 to 2, then 0.5, 0.7 and 0.9 for leagues 3, 4 and 5;
	/// league 6 matches no branch and leaves the scroll position as the scene set it.
	/// </summary>
	private void _scroll(){

		if(DataManager.instance.data.allLeagues.currentLeague<=2){
			scrollRect.normalizedPosition = new Vector2(0,0);
		}
		if(DataManager.instance.data.allLeagues.currentLeague == 3){
			scrollRect.normalizedPosition = new Vector2(0.5f,0);
		}
		if(DataManager.instance.data.allLeagues.currentLeague == 4){
			scrollRect.normalizedPosition = new Vector2(0.7f,0);
		}
		if(DataManager.instance.data.allLeagues.currentLeague == 5){
			scrollRect.normalizedPosition = new Vector2(0.9f,0);
		}
	}

	#endregion
}
