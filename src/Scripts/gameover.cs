/*
 * Runs the game-over flow and the interstitial ad schedule. A 2D trigger with a "Destroy"-tagged
 * collider sets the static over flag, and Update then freezes input and spawning every frame. When
 * ads are on, the game-over count is raised once per game over and saved under the "over" key. An
 * interstitial is shown once the count reaches 3, which resets the count to 0. For example, a
 * saved count of 2 becomes 3 on the next game over and triggers the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class gameover : MonoBehaviour
{

    public static bool over;
    public static bool counterAdded;
    bool adIsShown;
    public bool adsOn, testing;
    InterstitialAd interstitial;
    public int overCounter;
    public GameObject adFreeButton;

    // Use this for initialization
    void Start()
    {
        // over is static, so it must be cleared here or a finished round would carry over into the
        // next scene load.
        over = false;
        if (adsOn)
        {
            adIsShown = false;
            counterAdded = false;

            // The current Inspector value is the fallback when no count has been saved yet.
            overCounter = PlayerPrefs.GetInt("over", overCounter);

            adFreeButton.SetActive(true);

            RequestInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (over)
        {
            // These are cleared every frame while over is true, so nothing can switch them back on
            // during the game-over state.
            rotate.buttonsOn = false;
            spawn.trigger = false;

            if (adsOn)
            {
                if (overCounter == 0)
                {
                    adIsShown = false;
                }

                // counterAdded stops the count from rising on every frame of the same game over;
                // Start clears it for the next round.
                if (!counterAdded)
                {
                    overCounter++;

                    PlayerPrefs.SetInt("over", overCounter);

                    PlayerPrefs.Save();

                    counterAdded = true;
                }

                // If the ad has not finished loading, this retries on each later frame until it is
                // loaded.
                if (adIsShown == false && overCounter >= 3)
                {
                    ShowInterstitial();
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Destroy")
        {
            over = true;
        }
    }


    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);


        // The two branches are mutually exclusive: test-device requests while testing,
        // child-directed requests otherwise.
        if (testing)
        {
            AdRequest request = new AdRequest.Builder()
               .AddTestDevice("SIMULATOR")
               .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();

            interstitial.LoadAd(request);
        }

        if (!testing)
        {
            AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();

            interstitial.LoadAd(request);

        }

    }

    void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

            adIsShown = true;

            // Resetting the count starts the next three game overs before another ad, and it is
            // persisted so a restart keeps it.
            overCounter = 0;

            PlayerPrefs.SetInt("over", overCounter);

            PlayerPrefs.Save();
        }
    }

    void OnApplicationQuit()
    {
        // Saving 1 under "og" makes the next SpawnWords call show the fixed title pair.
        randomtitle.og = 1;

        PlayerPrefs.SetInt("og", randomtitle.og);

        PlayerPrefs.Save();
    }

}
