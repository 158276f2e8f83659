/*
 * Shows a text message in a popup that survives scene loads, with one instance reachable
 * statically and hidden again by its close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMessage : MonoBehaviour
{
	public static CustomMessage instance;

	[SerializeField] private Text 		text;	
	[SerializeField] private Button 	closeButton;
	
	private void Awake()
	{
		makeInstance();
		
	}
	
	private void makeInstance()
	{
		// A later copy destroys itself, so the first one stays in instance.
		if (instance != null)
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			instance = this;
			GameObject.DontDestroyOnLoad(gameObject);
			text.text = string.Empty;
			this.closeButton.onClick.AddListener( () =>
				{
					this.close();
				} );
			this.close();
		}
	}

	public void show (string text)
	{
		this.text.text = text;
		this.gameObject.SetActive(true);
	}

	public void close()
	{
		SoundManager.instance.tap();
		this.gameObject.SetActive(false);
	}
}
