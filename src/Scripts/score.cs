/*
 * Shows the current and best scores on two pairs of texts and raises the best whenever the shared
 * scoreCounter passes it. The best is saved under "High Score" every frame, and the first
 * current-score text is hidden once the game is over.
 */
using UnityEngine.UI;
using UnityEngine;

public class score : MonoBehaviour
{
    public Text scoreText, highScoreText, scoreText2, highScoreText2;
    public static float scoreCounter;
    public float highScore;

    // Use this for initialization
    void Start()
    {
        scoreCounter = 0f;
        highScore = PlayerPrefs.GetFloat("High Score", 0f);
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "" + (scoreCounter);
        highScoreText.text = "" + (highScore);

        scoreText2.text = "" + (scoreCounter);
        highScoreText2.text = "" + (highScore);

        if (scoreCounter > highScore)
        {
            // Saving every frame means a new best is already stored even if the run is quit part
            // way.
            highScore = scoreCounter;
        }

        PlayerPrefs.SetFloat("High Score", highScore);

        PlayerPrefs.Save();

        if (gameover.over)
        {
            scoreText.enabled = false;
        }
    }
}
