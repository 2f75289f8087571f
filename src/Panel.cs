/*
 * Pauses and resumes a level around two animated panels. ActivePanel shows the panels, stops the
 * minute countdown and hides the disable objects. DisablePanel plays the closing animations,
 * restarts the countdown and shows those objects again.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public Animator newAnimation1;
    public Animator newAnimation2;
    public GameObject[] disable;
    public minute minute;

    // Use this for initialization
    void Start()
    {
        for (int g = 0; g < disable.Length; ++g)
        {
            disable[g].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ActivePanel()
    {
        newAnimation1.SetTrigger("reset1");
        newAnimation2.SetTrigger("reset2");
        panel1.SetActive(true);
        panel2.SetActive(true);
        minute.GetComponent<minute>().enabled=false;
        minute.EndCount();
        for (int g = 0; g < disable.Length; ++g)
        {
            disable[g].SetActive(false);
        }
    }
    public void DisablePanel()

    {
        newAnimation1.SetTrigger("newAnimation1");

        newAnimation2.SetTrigger("newAnimation2");

        minute.GetComponent<minute>().enabled = true;

        // Each StartCount adds another once-a-second decrement, and EndCount in ActivePanel
        // cancels every pending one. The two calls should therefore alternate to keep one tick per
        // second.
        minute.StartCount();



        for (int g = 0; g < disable.Length; ++g)
        {
            disable[g].SetActive(true);
        }

    }

}
