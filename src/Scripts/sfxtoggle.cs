/*
 * Plays one of ten slap AudioSources at random when OnSfxClick is called and sound effects are not
 * muted. The click picks an index from 0 to 9 and raises slapped. The next Update plays the
 * matching source and clears the flag, so one click gives one sound.
 */
using UnityEngine;

public class sfxtoggle : MonoBehaviour
{
    public AudioSource slap1, slap2, slap3, slap4, slap5, slap6, slap7, slap8, slap9, slap10;
    public int sfxIndex;
    bool slapped;


    // Use this for initialization
    void Start()
    {
        slapped = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Each branch tests both the index and slapped, so once one source plays and clears the
        // flag, the later branches skip in that frame.
        if (sfxIndex == 0 && slapped == true)
        {
            slap1.Play();
            slapped = false;
        }
        if (sfxIndex == 1 && slapped == true)
        {
            slap2.Play();
            slapped = false;
        }
        if (sfxIndex == 2 && slapped == true)
        {
            slap3.Play();
            slapped = false;
        }
        if (sfxIndex == 3 && slapped == true)
        {
            slap4.Play();
            slapped = false;
        }
        if (sfxIndex == 4 && slapped == true)
        {
            slap5.Play();
            slapped = false;
        }
        if (sfxIndex == 5 && slapped == true)
        {
            slap6.Play();
            slapped = false;
        }
        if (sfxIndex == 6 && slapped == true)
        {
            slap7.Play();
            slapped = false;
        }
        if (sfxIndex == 7 && slapped == true)
        {
            slap8.Play();
            slapped = false;
        }
        if (sfxIndex == 8 && slapped == true)
        {
            slap9.Play();
            slapped = false;
        }
        if (sfxIndex == 9 && slapped == true)
        {
            slap10.Play();
            slapped = false;
        }
    }
    public void OnSfxClick()
    {
        if (settings.sfxMute == false)
        {
            // The integer Random.Range excludes 10, giving 0 to 9, one per source; two clicks
            // before an Update just replace the index and give one sound.
            sfxIndex = Random.Range(0, 10);
            slapped = true;
        }
    }
}
