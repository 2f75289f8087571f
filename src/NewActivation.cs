/*
 * Switches among three panels so that exactly one is visible. ActivePanel shows panel1,
 * DisablePanel shows panel2 and ActiveLanguage shows panel3, and each one hides the other two.
 */
using UnityEngine;

public class NewActivation : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public void ActivePanel()
    {
        panel1.SetActive(true);
        panel2.SetActive(false);
        panel3.SetActive(false);
    }
   public void DisablePanel()
    {
        panel1.SetActive(false);
        panel2.SetActive(true);
        panel3.SetActive(false);
    }
    public void ActiveLanguage()
    {
        panel3.SetActive(true);
        panel1.SetActive(false);
        panel2.SetActive(false);
    }
}
