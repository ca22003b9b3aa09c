/*
 * Reads the saved level and the saved star values from PlayerPrefs once, when the scene starts,
 * and sets up the stage select screen from them. The stars are totalled and shown in a label. Four
 * stage groups (Forest, Void, Night, Pain) then get their lock, passed and star-requirement UI
 * turned on or off. Each UI object is found by its hierarchy path, so renaming or moving one makes
 * GameObject.Find return null and Start throw.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StageSelectMenu : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this default. GetInt returns 0 for a missing key, so a fresh save gives
    /// level 0.
    /// </summary>
    int level = 1;
    // Start is called before the first frame update
    void Start()
    {
        level = PlayerPrefs.GetInt("level");

        int starCount = 0;
        // Sums the keys Level_1 through Level_40. A missing key adds 0.
        for (int i = 1; i < 41; i++)
        {
            starCount += PlayerPrefs.GetInt("Level_" + i);
        }
        // Stars saved under a separate key are added on top of the per-level values.
        starCount += PlayerPrefs.GetInt("addedStarCount");
        // The label shows a colon before the total, for example ":37".
        GameObject.Find("StageSelectMenu/StarCount").GetComponent<Text>().text = ":" + starCount.ToString();
        //level 31-40
        if (level >= 31 && level <= 40)
        {
            GameObject.Find("Pain/Passed").GetComponent<Image>().enabled = false;
            GameObject.Find("Pain/OpenLock").GetComponent<Image>().enabled = true;
            // The requirement is checked only on a group's first level, with thresholds of 25, 50
            // and 75. For example, level 31 with 70 stars shows the requirement and shifts the
            // open lock to make room for it.
            if (level == 31 && starCount < 75)
            {
                GameObject.Find("Pain/RequiredStar").GetComponent<Text>().enabled = true;
                GameObject.Find("Pain/Star").GetComponent<Image>().enabled = true;
                GameObject.Find("Pain/StaticRequiredText").GetComponent<Text>().enabled = true;
                GameObject.Find("Pain/OpenLock").GetComponent<RectTransform>().anchoredPosition = new Vector3(64.6f, 4.6f, 0);
            }
        }
        //level21-30
        else if (level >= 21 && level <= 30)
        {
            GameObject.Find("Night/OpenLock").GetComponent<Image>().enabled = true;
            GameObject.Find("Night/Passed").GetComponent<Image>().enabled = false;
            if (level == 21 && starCount < 50)
            {
                GameObject.Find("Night/RequiredStar").GetComponent<Text>().enabled = true;
                GameObject.Find("Night/Star").GetComponent<Image>().enabled = true;
                GameObject.Find("Night/StaticRequiredText").GetComponent<Text>().enabled = true;
                GameObject.Find("Night/OpenLock").GetComponent<RectTransform>().anchoredPosition = new Vector3(71f, 4.6f, 0);
            }
        }
        //level11-20
        else if (level >= 11 && level <= 20)
        {
            GameObject.Find("Void/OpenLock").GetComponent<Image>().enabled = true;
            GameObject.Find("Void/Passed").GetComponent<Image>().enabled = false;
            if (level == 11 && starCount < 25)
            {
                GameObject.Find("Void/RequiredStar").GetComponent<Text>().enabled = true;
                GameObject.Find("Void/Star").GetComponent<Image>().enabled = true;
                GameObject.Find("Void/StaticRequiredText").GetComponent<Text>().enabled = true;
                GameObject.Find("Void/OpenLock").GetComponent<RectTransform>().anchoredPosition = new Vector3(64.6f, 4.6f, 0);
            }
        }
        //just level 1- 10
        else if (level <= 10)
        {
            // This branch also covers 0 and negative values, such as an unsaved level.
            GameObject.Find("Forest/OpenLock").GetComponent<Image>().enabled = true;
            GameObject.Find("Forest/Passed").GetComponent<Image>().enabled = false;
        }

        
        // These checks are separate ifs, not else-ifs, so they add up. At level 5, all three run
        // and lock Void, Night and Pain. A level above 40 matches no branch here or above.
        if (level < 31)
        {
            // The requirement UI is shown whatever the star count.
            GameObject.Find("Pain/Locked").GetComponent<Image>().enabled = true;
            GameObject.Find("Pain/Passed").GetComponent<Image>().enabled = false;
            GameObject.Find("Pain/RequiredStar").GetComponent<Text>().enabled = true;
            GameObject.Find("Pain/Star").GetComponent<Image>().enabled = true;
            GameObject.Find("Pain/StaticRequiredText").GetComponent<Text>().enabled = true;

        }
        if (level < 21)
        {
            GameObject.Find("Night/Locked").GetComponent<Image>().enabled = true;
            GameObject.Find("Night/Passed").GetComponent<Image>().enabled = false;
            GameObject.Find("Night/RequiredStar").GetComponent<Text>().enabled = true;
            GameObject.Find("Night/Star").GetComponent<Image>().enabled = true;
            GameObject.Find("Night/StaticRequiredText").GetComponent<Text>().enabled = true;
        }
        if (level < 11)
        {
            GameObject.Find("Void/Locked").GetComponent<Image>().enabled = true;
            GameObject.Find("Void/Passed").GetComponent<Image>().enabled = false;
            GameObject.Find("Void/RequiredStar").GetComponent<Text>().enabled = true;
            GameObject.Find("Void/Star").GetComponent<Image>().enabled = true;
            GameObject.Find("Void/StaticRequiredText").GetComponent<Text>().enabled = true;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
        
}
