/*
 * Counts end down by one each second and loads sceneNumber when end equals start, showing the
 * timer object from 5 downward. It starts counting by itself only in build index 0 or 1; elsewhere
 * it waits for StartCount.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class minute : MonoBehaviour
{
    public int start;
    public float end;
    public int sceneNumber;
    public Text text;
    public GameObject timer;


    // Use this for initialization
    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
        {
            StartCount();
        }
    }
    public void StartCount()
    {

        InvokeRepeating("decreaseTime", 1, 1);

    }
    public void EndCount()
    {
        CancelInvoke("decreaseTime");
    }

    // Update is called once per frame
    void Update()
    {
        if (end <= 5)
        {
            timer.SetActive(true);
        }
        // This is an exact float comparison, so end must begin at a whole number at or above
        // start. For example, end 10 and start 0 load the scene after ten ticks.
        if (end == start)
        {
            NextLevel();
        }

     text.text = end.ToString();



    }

    public void decreaseTime()
    {
        end--;
       
        print(end);
        
    }

    void NextLevel()
    {
        SceneManager.LoadScene(sceneNumber);
    }
   
}
