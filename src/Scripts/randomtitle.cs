/*
 * Builds the title from two word prefabs and gives the title words and the GUI a slight random
 * tilt. Start fills a list with the twenty prefab slots in order, so list index n holds PrefabN+1,
 * and then calls SpawnWords. The saved "og" value selects either a fixed pair or a random pair of
 * words. DestroyWords removes every child of Title, so SpawnWords can build a new title
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class randomtitle : MonoBehaviour
{
    public Transform Title;
    private int prefabIndex;
    private List<GameObject> prefabList = new List<GameObject>();
    public GameObject Prefab1, Prefab2, Prefab3, Prefab4, Prefab5, 
        Prefab6, Prefab7, Prefab8, Prefab9, Prefab10,
        Prefab11, Prefab12, Prefab13, Prefab14, Prefab15,
        Prefab16, Prefab17, Prefab18, Prefab19, Prefab20,
        firstWord, secondWord;
    public Transform guiCanvas;
    /// <summary>
    /// Shared with gameover, which sets it to 1 on quit; its value is also the fallback when "og"
    /// has never been saved.
    /// </summary>
    public static int og = 1;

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
        prefabList.Add(Prefab8);
        prefabList.Add(Prefab9);
        prefabList.Add(Prefab10);
        prefabList.Add(Prefab11);
        prefabList.Add(Prefab12);
        prefabList.Add(Prefab13);
        prefabList.Add(Prefab14);
        prefabList.Add(Prefab15);
        prefabList.Add(Prefab16);
        prefabList.Add(Prefab17);
        prefabList.Add(Prefab18);
        prefabList.Add(Prefab19);
        prefabList.Add(Prefab20);

        SpawnWords();
    }

    public void SpawnWords()
    {
        og = PlayerPrefs.GetInt("og", og);

        // og == 1 always picks list entries 6 and 16, which are Prefab7 and Prefab17.
        if (og == 1)
        {
            GameObject newPrefabWord1 = Instantiate(prefabList[6],
                    firstWord.transform.position, Quaternion.Euler(new Vector3(90f, 0, 0)));

            newPrefabWord1.transform.SetParent(Title);

            GameObject newPrefabWord2 = Instantiate(prefabList[16],
                    secondWord.transform.position, Quaternion.Euler(new Vector3(90f, 0, 0)));

            newPrefabWord2.transform.SetParent(Title);
        }

        // Any og value other than 0 or 1 spawns no words, but the tilting below still runs.
        if (og == 0)
        {
            // The integer Random.Range excludes its maximum, so this picks 0 to 7 (Prefab1 to
            // Prefab8).
            prefabIndex = Random.Range(0, 8);

            GameObject newPrefabWord1 = Instantiate(prefabList[prefabIndex],
                    firstWord.transform.position, Quaternion.Euler(new Vector3(90f, 0, 0)));

            newPrefabWord1.transform.SetParent(Title);

            // This picks 9 to 18 (Prefab10 to Prefab19), so the second word never comes from the
            // first word's range.
            prefabIndex = Random.Range(9, 19);

            GameObject newPrefabWord2 = Instantiate(prefabList[prefabIndex],
                    secondWord.transform.position, Quaternion.Euler(new Vector3(90f, 0, 0)));

            newPrefabWord2.transform.SetParent(Title);
        }


        // Only grandchildren are tilted, meaning the parts inside each word and not the word
        // objects. The integer range gives whole angles from -5 to 4 degrees.
        foreach (Transform child in Title)
        {
            foreach (Transform grandchild in child)
            {
                grandchild.transform.localRotation = Quaternion.Euler(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5));
            }
        }

        foreach (Transform child in guiCanvas)
        {
            child.transform.localRotation = Quaternion.Euler(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5));
        }


    }

    public void DestroyWords()
    {
        foreach (Transform child in Title)
        {
            // Unity's Destroy takes effect at the end of the frame, so the children are still
            // present for the rest of this frame.
            Destroy(child.gameObject);
        }
    }
}
