/*
 * Loads the scene named ProvinceName when its object is clicked. On touch devices, Update turns
 * each new touch into a 3D raycast and sends OnMouseDown to whatever object it hits, so touches
 * reach the same handler as clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour
{
    public string ProvinceName;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
    }



    public void OnMouseDown()
    {

        SceneManager.LoadScene(ProvinceName);

    }
}
