/*
 * Shows or hides the two rotate button images from the shared buttonsOn flag, which drag and
 * settings switch. Each button press changes the shared timesHit count, which drag uses as the
 * target angle for layer-8 shapes.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotate : MonoBehaviour
{
    public Image RotateLeft;
    public Image RotateRight;
    public static bool buttonsOn;

    public static bool left, right;
    /// <summary>
    /// Net quarter turns, where left adds and right subtracts; Start does not reset it, so as a
    /// static it keeps its value across scene reloads.
    /// </summary>
    public static float timesHit;
    
	// Use this for initialization
	void Start () {
        buttonsOn = true;
        left = false;
        right = false;
        }
	
	// Update is called once per frame
	void Update () {
		
        if (buttonsOn)
        {
            RotateLeft.enabled = true;
            RotateRight.enabled = true;
        }

        if (!buttonsOn)
        {
            RotateLeft.enabled = false;
            RotateRight.enabled = false;
        }
    }

    public void LeftRotation()
    {
        // timesHit changes once per matching object, so with two layer-8 "Shape" objects one press
        // adds 2 turns, and with none it changes nothing.
        GameObject[] shapes = (GameObject[])FindObjectsOfType(typeof(GameObject));

        foreach (GameObject shape in shapes)
        {
            if (shape.layer == 8 && shape.CompareTag("Shape"))
            {
                left = true;
                timesHit = timesHit + 1;
            }
        }
    }

    public void RightRotation()
    {
        GameObject[] shapes = (GameObject[])FindObjectsOfType(typeof(GameObject));

        foreach (GameObject shape in shapes)
        {
            if (shape.layer == 8 && shape.CompareTag("Shape"))
            {
                right = true;
                timesHit = timesHit - 1;
            }
        }
    }
}
