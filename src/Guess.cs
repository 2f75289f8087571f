/*
 * Update starts a new Talk coroutine on every frame. Each one activates the objects in ob in
 * order, waiting number seconds between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Guess : MonoBehaviour
{
    public GameObject[] ob;
    public float number;

    void Update()
    {
        StartCoroutine(Talk());
    }

    IEnumerator Talk() {

        for (int i = 0; i < ob.Length; ++i)
        {


            ob[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(number);

        }
    }
}
