/*
 * Button handlers, each of which opens one social-media profile page through Application.OpenURL.
 */
using UnityEngine;

public class Links : MonoBehaviour
{
    public void Twitter()
    {
        Application.OpenURL("https://www.twitter.com/sampledev");
    }
    public void LinkedIn()
    {
        Application.OpenURL("https://www.linkedin.com/in/sampledev/");
    }
    public void FaceBook()
    {
        Application.OpenURL("https://www.facebook.com/sampledev");
    }
}
