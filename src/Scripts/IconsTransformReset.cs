/*
 * Records the world positions of the first six icons at scene start and, when ResetTransforms is
 * called, moves them back and restores a fixed pattern of visible icons. It also writes 0 to the
 * shared randomtitle.og value and saves it under "og". It shows one more icon if the gameover
 * component on this object has adsOn set.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconsTransformReset : MonoBehaviour
{
    public GameObject[] icons;
    private Vector3 iconStart1, iconStart2, iconStart3, iconStart4, iconStart5, iconStart6, iconStart7;


    void Start()
    {
        // Start must run before ResetTransforms, or the stored positions are still Vector3.zero
        // and every icon would jump to the origin.
        iconStart1 = icons[0].transform.position;
        iconStart2 = icons[1].transform.position;
        iconStart3 = icons[2].transform.position;
        iconStart4 = icons[3].transform.position;
        iconStart5 = icons[4].transform.position;
        iconStart6 = icons[5].transform.position;
    }

    public void ResetTransforms()
    {
        icons[0].transform.position = iconStart1;
        icons[1].transform.position = iconStart2;
        icons[2].transform.position = iconStart3;
        icons[3].transform.position = iconStart4;
        icons[4].transform.position = iconStart5;
        icons[5].transform.position = iconStart6;

        // Afterwards only icons 0, 1 and 7 are shown (plus icon 6 when ads are on), so the icons
        // array needs at least eight entries.
        icons[0].SetActive(true);
        icons[1].SetActive(true);
        icons[2].SetActive(false);
        icons[3].SetActive(false);
        icons[4].SetActive(false);
        icons[5].SetActive(false);
        icons[7].SetActive(true);

        randomtitle.og = 0;

        PlayerPrefs.SetInt("og", randomtitle.og);

        PlayerPrefs.Save();

        // Needs a gameover component on this same GameObject; icon 6 is only ever turned on here,
        // never turned off.
        if (this.GetComponent<gameover>().adsOn)
        {
            icons[6].SetActive(true);
        }
    }
}
