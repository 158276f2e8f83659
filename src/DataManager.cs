using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lasting holder of the game state: loads the save file at Awake, or starts a new game when there
/// is none, and writes it back on Save.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instance;

    public Data data;

    private void Awake()
    {
        if (instance != null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            instance = this;
            GameObject.DontDestroyOnLoad(gameObject);
            load();
        }
    }

    /// <summary>
    /// The save file; read each time, as the save folder can be set.
    /// </summary>
    private string getSavePath()
    {
        return Path.Combine(Application.persistentDataPath, "save.json");
    }

    private void load()
    {
        string path = getSavePath();
        if (File.Exists(path))
        {
            data = JsonUtility.FromJson<Data>(File.ReadAllText(path));
        }
        else
        {
            newGame();
        }
    }

    /// <summary>
    /// Fresh data with every league filled, saved at once.
    /// </summary>
    private void newGame()
    {
        data = new Data();
        StaticData.setStaticData(data.allLeagues);
        Save();
    }

    /// <summary>
    /// Writes the whole game as JSON, creating the save folder when needed.
    /// </summary>
    public void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(getSavePath(), JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Throws the saved game away, starts a new one and opens the Map.
    /// </summary>
    public void reset()
    {
        newGame();
        SceneManager.LoadScene("Map");
    }
}
