using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by its build index for the menu and the end screens.
/// </summary>
public static class LoadingScreenManager
{
    public static void LoadScene(int sceneBuildIndex)
    {
        SceneManager.LoadScene(sceneBuildIndex);
    }
}
