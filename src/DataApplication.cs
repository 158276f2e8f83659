using UnityEngine;

/// <summary>
/// Lasting source of the random card counts of a match.
/// </summary>
public class DataApplication : MonoBehaviour
{
	public static DataApplication instance;

	private void Awake()
	{
		makeInstance();
	}

	private void makeInstance()
	{
		if (instance != null)
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			instance = this;
			GameObject.DontDestroyOnLoad(gameObject);
		}
	}

	/// <summary>
	/// Mostly 0: about one match in eight gives the team 1.
	/// </summary>
	public int getRandomRedCards(int teamId)
	{
		return (Random.Range(0, 8) == 0) ? 1 : 0;
	}

	/// <summary>
	/// 0 to 2.
	/// </summary>
	public int getRandomYellowCards(int teamId)
	{
		return Random.Range(0, 3);
	}
}
