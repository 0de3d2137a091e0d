/*
 * Drives the settings menu, pause, the Escape popup and the game-over screen. The music and sfx
 * buttons flip mute flags and save them as 0/1 preferences. Every frame Update redraws their icons
 * grey (100) or white from those ints and publishes the static muted, sfxMute and paused read by
 * musicmute, drag and sfxtoggle. Pausing and the popup freeze time with Time.timeScale 0 and hide
 * the rotate buttons. OnStayClick then restores either the running game or the pause menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class settings : MonoBehaviour
{
    /// <summary>
    /// popped marks the Escape popup as open so the game-over canvas is not shown again beneath it.
    /// </summary>
    private bool click, mute, popped;
    public Rigidbody music, sfx, credits, priv;
    public Image musicColor, musicColor2, sfxColor, sfxColor2;
    public GameObject bars, bars2;
    public static bool sfxMute;
    public static bool paused;
    public Image pause;
    public GameObject pauseCanvas, overCanvas;
    public Image filter;
    public GameObject popup;
    public static int muted;
    private int sfxMuted;
    
    void Start()
    {
        click = false;
        paused = false;
        popped = false;
        pauseCanvas.SetActive(false);
        // The second argument is used only when the key is absent, so the current static value
        // serves as the default.
        muted = PlayerPrefs.GetInt("muted", muted);
        sfxMuted = PlayerPrefs.GetInt("sfxMuted", sfxMuted);
    }

    void Update()
    {
        // Once settings is clicked, the four menu bodies fall under physics; click is never
        // cleared in this class.
        if (click)
        {
            music.isKinematic = false;
            sfx.isKinematic = false;
            credits.isKinematic = false;
            priv.isKinematic = false;
        }

        // Only exactly 0 or 1 are handled; any other stored value leaves the flags and colours as
        // they were.
        if (muted == 1)
        {
            mute = true;
            musicColor.color = new Color32(100, 100, 100, 255);
            musicColor2.color = new Color32(100, 100, 100, 255);
        }

        if (muted == 0)
        {
            mute = false;
            musicColor.color = new Color32(255, 255, 255, 255);
            musicColor2.color = new Color32(255, 255, 255, 255);
        }

        if (sfxMuted == 1)
        {
            sfxMute = true;
            sfxColor.color = new Color32(100, 100, 100, 255);
            sfxColor2.color = new Color32(100, 100, 100, 255);
            bars.SetActive(false);
            bars2.SetActive(false);
           
        }

        if (sfxMuted == 0)
        {
            sfxMute = false;
            sfxColor.color = new Color32(255, 255, 255, 255);
            sfxColor2.color = new Color32(255, 255, 255, 255);
            bars.SetActive(true);
            bars2.SetActive(true);
        }

        // Runs every frame after game over, so the game-over canvas comes back as soon as the
        // popup closes.
        if (gameover.over && !popped)
        {
            filter.enabled = true;
            pause.enabled = false;
            overCanvas.SetActive(true);
          
        }

        // Escape always opens the popup and freezes time, even when already paused, and hides the
        // pause or game-over canvas so it does not sit over the popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            popup.SetActive(true);
            Time.timeScale = 0;
            filter.enabled = true;
            pause.enabled = false;
            rotate.buttonsOn = false;
            popped = true;

            if (paused)
            {
                pauseCanvas.SetActive(false);
            }

            if (gameover.over)
            {
                overCanvas.SetActive(false);
            }

        }
    }

    public void OnSettingsClick()
    {
        click = true;
    }
    public void BackToMenu()
    {
        // LoadScene finishes on a later frame, so the lines below still run in the current scene.
        SceneManager.LoadScene("Main");

        randomtitle.og = 0;

        PlayerPrefs.SetInt("og", randomtitle.og);

        PlayerPrefs.Save();

    }
    public void OnCreditsClick()
    {
        SceneManager.LoadScene("Credits");
    }
    public void OnMusicClick()
    {
        // Update rewrites mute from muted each frame, so this toggle always flips the current
        // saved state.
        mute = !mute;

        if (mute)
        {
            muted = 1;
            PlayerPrefs.SetInt("muted", muted);
            PlayerPrefs.Save();
        }

        if (!mute)
        {
            muted = 0;
            PlayerPrefs.SetInt("muted", muted);
            PlayerPrefs.Save();
        }
    }
    public void OnSfxClick()
    {
        // sfxMute is static and Update also rewrites it from sfxMuted each frame, so the saved int
        // is what lasts.
        sfxMute = !sfxMute;

        if (sfxMute)
        {
            sfxMuted = 1;
            PlayerPrefs.SetInt("sfxMuted", sfxMuted);
            PlayerPrefs.Save();
        }

        if (!sfxMute)
        {
            sfxMuted = 0;
            PlayerPrefs.SetInt("sfxMuted", sfxMuted);
            PlayerPrefs.Save();
        }

    }

    public void OnPauseClick()
    {
        // With timeScale 0, deltaTime-based timers and physics stop, and hiding the rotate buttons
        // prevents turning shapes while paused.
        Time.timeScale = 0;
        paused = true;
        pauseCanvas.SetActive(true);
        pause.enabled = false;
        filter.enabled = true;
        rotate.buttonsOn = false;
    }

    public void OnPlayClick()
    {
        paused = false;
        pauseCanvas.SetActive(false);
        pause.enabled = true;
        Time.timeScale = 1;
        filter.enabled = false;
        rotate.buttonsOn = true;
    }

    public void OnExitClick()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closing the popup resumes play only if not paused; otherwise it returns to the pause menu
    /// with time still frozen.
    /// </summary>
    public void OnStayClick()
    {
        popup.SetActive(false);
        popped = false;

        if (!paused)
        {
            Time.timeScale = 1;
            filter.enabled = false;
            pause.enabled = true;
            rotate.buttonsOn = true;
        }

        if (paused)
        {
            pauseCanvas.SetActive(true);
        }
    }

    public void OnPrivClick()
    {
        Application.OpenURL("https://bralafen.com/privacy/");
    }
    public void OnPaidClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.BralaFen.ShapeStack&hl=en");
    }
}
