/*
 * Unpauses time and reloads the scene index that SceneController last recorded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Retry : MonoBehaviour
{

    public void retry()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneController.currentSceneIndex);
    }
}
