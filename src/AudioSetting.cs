using UnityEngine;
using UnityEngine.UI;

public class AudioSetting : MonoBehaviour
{
    public Slider SoundSlid;

    // Use this for initialization
    void Awake()
    {
        // Volume is reset to full on every load, so the stored "CUR" value is never read back
        // here.
        AudioListener.volume = 1;
        SoundSlid.value = AudioListener.volume;

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, so the slider value always wins over other volume changes.
        SetVolume();
    }
    public void SetVolume()
    {
        AudioListener.volume = SoundSlid.value;

        // Writes to PlayerPrefs every frame while this component is enabled.
        PlayerPrefs.SetFloat("CUR", AudioListener.volume);
    }
}
