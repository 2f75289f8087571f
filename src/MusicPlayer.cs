/*
 * Keeps one background music source alive across scene loads and swaps its clip according to the
 * build index of each newly loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicPlayer : MonoBehaviour
{
    /// <summary>
    /// Static, so the first player to start keeps itself. Every later copy, such as one placed
    /// again in a reloaded scene, destroys its own object.
    /// </summary>
    static bool instanceExists = false;

    private AudioSource myMusic;

    public AudioClip A;
    public AudioClip B;
    public AudioClip C;
    public AudioClip D;
    public AudioClip E;


    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {


        if (instanceExists)
            Destroy(gameObject);
        else
        {
            instanceExists = true;
            DontDestroyOnLoad(this.gameObject);
            myMusic = GetComponent<AudioSource>();
            DontDestroyOnLoad(myMusic);
            myMusic.clip = A;
            myMusic.Play();
            myMusic.loop = false;
        }
    }

    /// <summary>
    /// Build index 0 plays A once, and 1 loops B. The listed indices loop C or D, and 17 plays E
    /// once. Any other index leaves the current clip running. A matching index always restarts its
    /// clip, so going from scene 7 to scene 8 starts C over.
    /// </summary>
    void OnLevelWasLoaded(int Level)
    {
        myMusic = GetComponent<AudioSource>();
        if (Level == 0)
        {
            myMusic.clip = A;
            myMusic.Play();
            myMusic.loop = false;
        }
        if (Level == 1)
        {
            myMusic.clip = B;
            myMusic.Play();
            myMusic.loop = true;
        }

        if (Level == 7 || Level == 8 || Level == 9 || Level == 10 || Level == 11 || Level == 19 || Level == 20 || Level == 21 || Level == 22 || Level == 23 || Level == 29 || Level == 30 || Level == 31 || Level == 32 || Level == 33 || Level == 39 || Level == 40 || Level == 41 || Level == 42)
        {
            myMusic.clip = C;
            myMusic.Play();
            myMusic.loop = true;
        }

        if (Level == 12 || Level == 13 || Level == 14 || Level == 15 || Level == 16 || Level == 4 || Level == 24 || Level == 25 || Level == 26 || Level == 27 || Level == 28 || Level == 34 || Level == 35 || Level == 36 || Level == 37 || Level == 38)
        {
            myMusic.clip = D;
            myMusic.Play();
            myMusic.loop = true;
        }

        if (Level == 17)
        {
            myMusic.clip = E;
            myMusic.Play();
            myMusic.loop = false;
        }

    }


}
