/*
 * Spawns one random piece out of seven prefabs at Spawnpoint when the static trigger is set. The
 * trigger is set here by a timer that fires 0.5 s after timerOn is raised, and gameover clears it
 * while the game is over. Each spawn is parented under Spawn2 and resets rotate.timesHit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class spawn : MonoBehaviour
{
    public static bool trigger;
    public float timer;
    public static bool timerOn;
    public Transform Spawn2;

    private int prefabIndex;
    private List<GameObject> prefabList = new List<GameObject>();
    public GameObject Prefab1, Prefab2, Prefab3, Prefab4, Prefab5, Prefab6, Prefab7, Spawnpoint, fire;

    // Use this for initialization
    void Start()
    {
        prefabList.Add(Prefab1);
        prefabList.Add(Prefab2);
        prefabList.Add(Prefab3);
        prefabList.Add(Prefab4);
        prefabList.Add(Prefab5);
        prefabList.Add(Prefab6);
        prefabList.Add(Prefab7);
        trigger = false;
        // Time.timeScale is global across scenes, so it is restored here in case a previous scene
        // left it changed.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (timerOn)
        {
            timer += Time.deltaTime;
        }

        // The timer stops and resets as it fires, so each raising of timerOn produces exactly one
        // trigger.
        if (timer > 0.5f)
        {
            trigger = true;
            timerOn = false;
            timer = 0f;
        }

        if (trigger && !gameover.over)
        {
            // The range 0 to 6 covers all seven list entries, because the maximum is excluded.
            prefabIndex = Random.Range(0, 7);

            GameObject newPrefab =
                Instantiate(prefabList[prefabIndex], Spawnpoint.transform.position, Quaternion.identity);

            newPrefab.transform.SetParent(Spawn2);

            trigger = false;

            rotate.timesHit = 0f;
        }

        // While drag.spawner is true, every frame releases all pieces under Spawn2 to the scene
        // root.
        if (drag.spawner)
        {
            Spawn2.transform.DetachChildren();
        }

    }

    public void SpawnStart()
    {
        prefabIndex = Random.Range(0, 7);

        // This spawn is not parented under Spawn2 and does not touch trigger or rotate.timesHit.
        Instantiate(prefabList[prefabIndex], Spawnpoint.transform.position, Quaternion.identity);
    }

    public void MoveFire()
    {
        // Translate defaults to local space, so the move follows the fire object's own axes.
        fire.transform.Translate(0, 6f, 2.5f);
    }
}
