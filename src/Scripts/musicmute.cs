/*
 * Loads the saved music mute flag into settings.muted, then each frame turns the song off at 1 and
 * on at 0.
 */
using UnityEngine;

public class musicmute : MonoBehaviour
{
    public AudioSource song;

    void Awake()
    {
        settings.muted = PlayerPrefs.GetInt("muted", settings.muted);
    }


    void Update()
    {
        if (settings.muted == 1)
        {
            song.enabled = false;
        }
        if (settings.muted == 0)
        {
            song.enabled = true;
        }
    }
}
