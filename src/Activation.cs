using UnityEngine;

public class Activation : MonoBehaviour

{
    public GameObject active;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Pausing sets the global time scale to zero, which also freezes WaitForSeconds coroutines and
    /// deltaTime-driven motion.
    /// </summary>
    public void ActivePanel()
    {
        active.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Resumes by restoring the time scale to one, whatever value it held before pausing.
    /// </summary>
    public void disable()
    {
        active.SetActive(false);
        Time.timeScale = 1;
    }
}
