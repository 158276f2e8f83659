using UnityEngine;

/// <summary>
/// Lasting lookup of the game's sprites, kept in Resources under one folder per sheet.
/// </summary>
public class FMSpriteManager : MonoBehaviour {

	public static FMSpriteManager instance;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public Sprite getSprite (SheetType sheet, string name) {
		return Resources.Load<Sprite> (sheet + "/" + name);
	}
}
