/*
 * Makes a physics shape follow the mouse until it is released, then lets it fall. On its first
 * contact after release it scores once and plays a random slap sound, plus a one-time sizzle on a
 * "Base" contact. Static flags shared with rotate, spawn, settings, gameover and score tie the
 * game together. A press on a shape that has not yet been dragged asks spawn to start its timer.
 * The rotate buttons hide while dragging, and a shape leaving a "Destroy" trigger ends the game.
 * Layer 8 is what rotate turns and game over removes, dragging sets 9, and half a second after
 * scoring the shape gets 10.
 */
using System.Collections.Generic;
using UnityEngine;

public class drag : MonoBehaviour
{
    private bool onClick, control, sizzled, timerOn;
    public bool scoreAdd;
    /// <summary>
    /// Static, so every shape shares them: spawner carries a press to the next Update, and
    /// controlForSpawn gates dragging for all instances.
    /// </summary>
    public static bool spawner, controlForSpawn;
    /// <summary>
    /// distance is the depth given to ScreenToWorldPoint, and offset lifts the shape one world unit
    /// above the pointer.
    /// </summary>
    private float distance = 8f;
    private float offset = 1f;
    private float timer;
    public Rigidbody2D rb;

    public AudioClip slap1, slap2, slap3, slap4, slap5, slap6, slap7, slap8, slap9, slap10, sizzle;

    private List<AudioClip> sfxList = new List<AudioClip>();
    private int sfxIndex;


    // Use this for initialization
    void Start()
    {
        onClick = false;
        control = false;
        controlForSpawn = false;
        scoreAdd = false;
        sizzled = false;
        timerOn = false;
        spawner = false;
        rb = GetComponent<Rigidbody2D>();
        sfxList.Add(slap1);
        sfxList.Add(slap2);
        sfxList.Add(slap3);
        sfxList.Add(slap4);
        sfxList.Add(slap5);
        sfxList.Add(slap6);
        sfxList.Add(slap7);
        sfxList.Add(slap8);
        sfxList.Add(slap9);
        sfxList.Add(slap10);
    }

    // Update is called once per frame
    void Update()
    {
       
            // Before the first drag this re-arms both flags every frame, which also undoes a Base
            // trigger clearing control. onClick never clears, so once released this instance's
            // control stays false.
            if (!onClick)
            {
                control = true;
                controlForSpawn = true;
            }

            // After game over every shape is handed to physics and dragging stops; shapes still on
            // layer 8 are removed.
            if (gameover.over)
            {
                rb.isKinematic = false;
                control = false;
                controlForSpawn = false;
            if (gameObject.layer == 8)
            {
                Destroy(gameObject);
            }
            }

            // Both branches ease toward the same target of timesHit quarter turns, e.g. timesHit 3
            // gives 270 degrees; the factor deltaTime*10 makes it settle over several frames.
            if (rotate.left && gameObject.layer == 8)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, rotate.timesHit * 90f), Time.deltaTime * 10f);
            }

            if (rotate.right && gameObject.layer == 8)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, rotate.timesHit * 90f), Time.deltaTime * 10f);
            }

            // Started when a point is scored: after 0.5 s the shape moves to layer 10, and at 0.7
            // s the timer stops and resets.
            if (timerOn)
            {
                timer += Time.deltaTime;
            if (timer > 0.5f)
            {
                gameObject.layer = 10;
            }
            if (timer > .7f)
            {
                timer = 0f;
                timerOn = false;
            }
            }
           
            // spawner is static, so whichever shape's Update runs first forwards the press to
            // spawn and clears it.
            if (spawner)
            {
                spawn.timerOn = true;
                spawner = false;
            }
    }

    // Make the object draggable
    void OnMouseDrag()
    {
        // Requires this shape to be controllable, any shape's controlForSpawn, and no pause; the
        // layer change to 9 puts it out of reach of rotation and game-over removal.
        if (control && controlForSpawn && !settings.paused)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance));

            rb.MovePosition(new Vector3(mousePos.x, mousePos.y + offset));

            gameObject.layer = 9;

            onClick = true;

            rotate.buttonsOn = false;
        }
    }

    void OnMouseUp()
    {
        if (!settings.paused)
        {

            control = false;
            controlForSpawn = false;

            // Release hands the body to physics; nothing in this class makes it kinematic again.
            rb.isKinematic = false;

            rotate.buttonsOn = true;

        }
    }

    void OnMouseDown()
    {
        if (!onClick && !settings.paused)
        {
            spawner = true;
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {
       

        // Only a released body scores: scoreAdd limits scoring and the slap sound to once per
        // shape, and sizzled limits the sizzle to once.
        if (!rb.isKinematic)
        {
            if (col.gameObject.tag == "Base" && !settings.sfxMute && !sizzled)
            {
                AudioSource.PlayClipAtPoint(sizzle, Camera.main.transform.position);
                sizzled = true;
            }

            if (!scoreAdd)
            {
                scoreAdd = true;

                if (!settings.sfxMute)
                {
                    // The integer Random.Range excludes its upper bound, so the index runs from 0
                    // to Count-1.
                    sfxIndex = Random.Range(0, sfxList.Count);
                    AudioSource.PlayClipAtPoint(sfxList[sfxIndex], Camera.main.transform.position);
                }
            
                // After game over a contact still uses up scoreAdd and may play a sound, but adds
                // no point.
                if (gameover.over == false)
                {
                score.scoreCounter += 1;
                timerOn = true;
                }
            }

        }
        

        // While this shape is still controllable, any settled (layer 10) shape it touches is put
        // back on layer 9.
        if (control)
        {
            if (col.gameObject.layer == 10)
            {
                col.gameObject.layer = 9;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Base")
        {
            control = false;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Destroy takes effect at the end of the frame, so the next line still runs and ends the
        // game for every script reading gameover.over.
        if (other.tag == "Destroy")
        {
            Destroy(gameObject);

            gameover.over = true;
        }
    }
}
