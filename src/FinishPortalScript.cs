/*
 * Level-end portal. Update counts elapsed time with scaled deltaTime, so time spent paused at
 * timeScale 0 is not counted. When the Player enters, the on-screen controls are hidden, movement
 * is frozen and the finish animation plays. After one second the time and collected lights pick
 * the win or fail screen. A win saves the stars under Level_<scene name> and raises the unlocked
 * "level" value. Time.timeScale is then left at 0 until a Buttons handler loads a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FinishPortalScript : MonoBehaviour
{
    public GameObject levelFinishScreen;
    public GameObject levelFailScreen;

    public Sprite yellowStar;
    /// <summary>
    /// The one-star thresholds gate both the win and the second star; the two-star thresholds gate
    /// the third star.
    /// </summary>
    public int oneStarLight;
    public int oneStarTime;
    public int twoStarLight;
    public int twoStarTime;

    private GameObject solTus;
    private GameObject sagTus;
    private GameObject jumpTus;
    private GameObject fireTus;
    private PlayerAnimationController myAnim;
    private RectTransform canvasRectTransform;
    private float timeElapsed;
    // Use this for initialization
    void Start()
    {
        timeElapsed = 0;
        solTus = GameObject.Find("Left");
        sagTus = GameObject.Find("Right");
        jumpTus = GameObject.Find("Jump");
        fireTus = GameObject.Find("Fire");
        myAnim = PlayerAnimationController.instance;
        canvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed = timeElapsed + Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player"){
            solTus.SetActive(false);
            sagTus.SetActive(false);
            jumpTus.SetActive(false);
            fireTus.SetActive(false);
            col.gameObject.GetComponent<CharacterControl>().isGameFinished = true;
            myAnim.playFinishLevelAnim();
            StartCoroutine(WaitCoroutine());
        }
    }

    private IEnumerator WaitCoroutine()
    {
        // The time is read on entering the portal, before the wait for the finish animation.
        int elapsedTime = (int)(timeElapsed);
        yield return new WaitForSeconds(1);
        int collectedLightCount = LightcountScript.instance.getCollectedLightCount();
        // Example with oneStarTime 60, oneStarLight 5, twoStarTime 40, twoStarLight 8. 50 s and 3
        // lights wins one star. 35 s and 9 lights wins three. 70 s and 3 lights fails.
        if (elapsedTime <= oneStarTime || collectedLightCount >= oneStarLight)
        {
            AdmobAd.BannerGoster();
            GameObject finishScreen = (GameObject)Instantiate(levelFinishScreen, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1f)), Quaternion.Euler(0f, 0f, 0f));
            finishScreen.name = "levelFinishScreen";
            // These lookups work only after the finish screen above is created, since they find
            // its children by name.
            GameObject star_1 = GameObject.Find("Star_1");
            GameObject star_2 = GameObject.Find("Star_2");
            GameObject star_3 = GameObject.Find("Star_3");
            GameObject elapsedTimeText = GameObject.Find("ElapsedTimeText");
            GameObject lightsCollectedText = GameObject.Find("LightsCollectedText");

            star_1.GetComponent<Image>().overrideSprite = yellowStar;

            // Each win replaces the saved star count for this scene with this run's count.
            PlayerPrefs.SetInt("Level_" + Application.loadedLevelName, 1);
            if (elapsedTime <= oneStarTime && collectedLightCount >= oneStarLight)
            {
                star_2.GetComponent<Image>().overrideSprite = yellowStar;
                PlayerPrefs.SetInt("Level_" + Application.loadedLevelName, 2);
                if (elapsedTime <= twoStarTime && collectedLightCount >= twoStarLight)
                {
                    star_3.GetComponent<Image>().overrideSprite = yellowStar;
                    PlayerPrefs.SetInt("Level_" + Application.loadedLevelName, 3);
                }
                
            }
            elapsedTimeText.GetComponent<Text>().text = elapsedTime.ToString() + " secs";
            lightsCollectedText.GetComponent<Text>().text = collectedLightCount.ToString();
            finishScreen.transform.SetParent(canvasRectTransform, false);

            // Example: winning scene "12" sets "level" to 13 unless it is already 13 or more.
            int nowLevel = int.Parse(Application.loadedLevelName) + 1;
            if (PlayerPrefs.GetInt("level") < nowLevel)
            {
                PlayerPrefs.SetInt("level", int.Parse(Application.loadedLevelName) + 1);
            }
        }
        else
        {
            GameObject failScreen = (GameObject)Instantiate(levelFailScreen, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1f)), Quaternion.Euler(0f, 0f, 0f));
            GameObject elapsedTimeText = GameObject.Find("ElapsedTimeText");
            GameObject lightsCollectedText = GameObject.Find("LightsCollectedText");
            elapsedTimeText.GetComponent<Text>().text = elapsedTime.ToString() + " secs";
            lightsCollectedText.GetComponent<Text>().text = collectedLightCount.ToString();
            failScreen.transform.SetParent(canvasRectTransform, false);
        }
        Time.timeScale = 0;
    }
}
