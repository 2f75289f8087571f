using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class Arabic : MonoBehaviour
{
    public Text t;

    // Use this for initialization
    void Start()
    {
        // Reshapes the right-to-left text once at start; text assigned later is not reshaped.
        t.text = ArabicFixer.Fix(t.text);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
