/*
 * Handles scene navigation. Escape loads AryanaToAf. Each frame stores the loaded build index for
 * Retry but skips index 17, so retrying from scene 17 returns to the scene before it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{

    public static int currentSceneIndex;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("AryanaToAf");
        }
        if (Application.loadedLevel != 17)
        {
            currentSceneIndex = Application.loadedLevel;
        }
    }
    public void SceneLoader(string name)
    {
        SceneManager.LoadScene(name);
        // Clears a pause that set the time scale to 0.
        Time.timeScale = 1;
    }

    public void CloseGame()
    {
        Application.Quit();
    }
}
