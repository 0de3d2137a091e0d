/*
 * Keeps the song alive across scene loads and saves 1 as randomtitle.og under "og". It then loads
 * "Main" after 3.3 seconds, or at once when a click is released.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class splashscreen : MonoBehaviour
{
    private float timer;
    public AudioSource song;
	
    void Awake()
    {
        DontDestroyOnLoad(song);

        randomtitle.og = 1;

        PlayerPrefs.SetInt("og", randomtitle.og);

        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Timer counts scaled time, so it only advances while Time.timeScale is above zero.
        if (timer > 3.3f)
        {
            SceneManager.LoadScene("Main");
        }
    }

    void OnMouseUp()
    {
        SceneManager.LoadScene("Main");
    }
}
