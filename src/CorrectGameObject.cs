/*
 * Runs a click-to-find quiz. A shuffled list of prompt objects is shown one at a time, and the
 * player must click the 2D collider whose tag matches the tag of the shown prompt. A match
 * recolours and locks that area and moves on to the next prompt. A miss plays a sound, flashes the
 * area red and costs one of three lives. Reaching levelNumber matches loads LevelName, and running
 * out of lives loads LoseScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Serializable lets the inspector show and save this array as a nested field of a component.
/// </summary>
[System.Serializable]
public class Provinces// bunu klass olarak tanimliyoruz ,kaç tane lazim olursa  ekleyebiliriz
{
    public GameObject[] province;



}

public class CorrectGameObject : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; Start resets it to 3.
    /// </summary>
    static int wrongNumber;

    public Color newColor;
    public Color originalColor;
    public int levelNumber;
    public string LevelName;


    public GameObject[] pro;
    public Provinces Guesspro;

    /// <summary>
    /// Position in pro of the prompt being shown; it starts at 0.
    /// </summary>
    int index;


    public Text wrongText;


    public AudioClip wrong;

    private Ray ray;
    private RaycastHit2D hit;

    // Use this for initialization
    void Start()
    {
        // Each element t is swapped with one at a random index below t, because the int Range
        // excludes its upper bound; element 0 swaps with itself.
        for (int t = 0; t < pro.Length; t++)
        {
            GameObject temp = pro[t];
            int j = Random.Range(0, t);
            pro[t] = pro[j];
            pro[j] = temp;
        }
        wrongNumber = 3;
        pro[index].gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        print("index:" + index);

        wrongText.text = wrongNumber.ToString();
        if (wrongNumber <= 0)


            SceneManager.LoadScene("LoseScreen");

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (Input.GetMouseButtonDown(0))
        {


            if (hit.collider != null)
            {

                if (hit.collider.tag != pro[index].gameObject.tag)
                {
                    AudioSource.PlayClipAtPoint(wrong, transform.position);
                    StartCoroutine(Wrong());

                    Decrease();

                }
                if (hit.collider.tag == pro[index].gameObject.tag)
                {

                    pro[index].gameObject.SetActive(false);

                    hit.collider.gameObject.GetComponent<SpriteRenderer>().color = newColor;

                    // With the collider off, later raycasts can no longer hit this area.
                    hit.collider.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    print("ok");
                    if (index < levelNumber)
                        index++;



                    // Example: with levelNumber 3, the third match moves index from 2 to 3 and
                    // loads LevelName. levelNumber must not exceed pro.Length, because pro[index]
                    // is read for every earlier value.
                    if (index == levelNumber)
                    {
                        SceneManager.LoadScene(LevelName);
                    }
                    if (index < levelNumber)
                    {
                        pro[index].gameObject.SetActive(true);
                    }
                }
            }

        }
    }
    public void Decrease()
    {

        wrongNumber--;
    }
    /// <summary>
    /// Flashes the wrong province red for 0.1 s; its renderer is kept before the wait, so a new
    /// raycast in between does not change which object is restored.
    /// </summary>
    IEnumerator Wrong()
    {
        SpriteRenderer wrongProvince = hit.collider.gameObject.GetComponent<SpriteRenderer>();

        wrongProvince.color = Color.red;

        yield return new WaitForSeconds(0.1f);

        wrongProvince.color = originalColor;
    }
}
