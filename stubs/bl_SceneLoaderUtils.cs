// Stand-in for the scene loader asset: it hands the level on to SceneManager.LoadScene.
using UnityEngine.SceneManagement;

public class bl_SceneLoader
{
    public void LoadLevel(string level) { SceneManager.LoadScene(level); }
}

public static class bl_SceneLoaderUtils
{
    public static bl_SceneLoader GetLoader { get; } = new bl_SceneLoader();
}
