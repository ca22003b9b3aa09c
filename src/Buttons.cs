/*
 * Handlers for the main-menu and in-level UI buttons. Each menu step destroys the current panel,
 * instantiates the next prefab, renames the clone and parents it to the Canvas. Later handlers
 * find panels by those names (StageSelectMenu, ForestLevelSelectMenu, VoidLevelSelectMenu,
 * NightLevelSelectMenu, PainLevelSelectMenu, WatchVideoOffer), so the names are the only record of
 * which menu is open. Handlers that load a scene also set Time.timeScale back to 1, because
 * pausing and finishing a level leave it at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned by pauseGame; the clone is renamed PauseScreen.
    /// </summary>
    public GameObject pauseScreen;
    public GameObject stageSelectMenu;
    public GameObject levelSelectMenu;
    /// <summary>
    /// Hidden by StartNewGame. StageSelectCancel re-enables the objects named Start, Quit and
    /// GameName by lookup, not through these fields.
    /// </summary>
    public GameObject mainNewGameButton;
    public GameObject mainQuitGameButton;
    public GameObject gameNameText;
    public GameObject WatchVideoOffer;
    private GameObject player;
    private PlayerAnimationController playerAnim;
    /// <summary>
    /// Parent for every menu panel created here; set in Start, so the handlers need Start to have
    /// run.
    /// </summary>
    private RectTransform canvasRectTransform;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so on first run the unlocked level becomes 1.
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
        }
        player = GameObject.FindGameObjectWithTag("Player");
        playerAnim = PlayerAnimationController.instance;
        canvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartNewGame()
    {//Start
        mainNewGameButton.GetComponent<Image>().enabled = false;
        mainNewGameButton.GetComponent<Button>().enabled = false;

        mainQuitGameButton.GetComponent<Image>().enabled = false;
        mainQuitGameButton.GetComponent<Button>().enabled = false;

        gameNameText.GetComponent<SpriteRenderer>().enabled = false;

        // ScreenToViewportPoint of (width/1.6, height/1.7) is about (0.625, 0.588, 10) at any
        // resolution.
        GameObject stageSelectMenusu = (GameObject)Instantiate(stageSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
        stageSelectMenusu.name = "StageSelectMenu";
        // With worldPositionStays false, those values are kept as the local position under the
        // Canvas.
        stageSelectMenusu.transform.SetParent(canvasRectTransform, false);
        player.GetComponent<MainMenuPlayerAnim>().startIdleAnim();
    }


    public void QuitGame()
    {//Quit
        Application.Quit();
    }

    public void StageSelectForest()
    {
        // Relies on the StageSelectMenu name given when that panel was created.
        Destroy(GameObject.Find("StageSelectMenu"));
        GameObject levelSelectMenusu = (GameObject)Instantiate(levelSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
        levelSelectMenusu.name = "ForestLevelSelectMenu";
        levelSelectMenusu.transform.SetParent(canvasRectTransform, false);
    }

    public void StageSelectVoid()
    {
        // A stage whose Locked image is shown does nothing. An unlocked stage opens its level list
        // unless its Star image is shown, in which case the video offer opens instead.
        if (!GameObject.Find("Void/Locked").GetComponent<Image>().enabled)
        {
            if (!GameObject.Find("Void/Star").GetComponent<Image>().enabled)
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject levelSelectMenusu = (GameObject)Instantiate(levelSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                levelSelectMenusu.name = "VoidLevelSelectMenu";
                levelSelectMenusu.transform.SetParent(canvasRectTransform, false);
            }
            else
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject watchVideoOffer = (GameObject)Instantiate(WatchVideoOffer, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                watchVideoOffer.name = "WatchVideoOffer";
                watchVideoOffer.transform.SetParent(canvasRectTransform, false);
            }
        }
    }

    public void StageSelectNight()
    {
        Debug.Log("nightebastım");
        if (!GameObject.Find("Night/Locked").GetComponent<Image>().enabled)
        {
            if (!GameObject.Find("Night/Star").GetComponent<Image>().enabled)
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject levelSelectMenusu = (GameObject)Instantiate(levelSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                levelSelectMenusu.name = "NightLevelSelectMenu";
                levelSelectMenusu.transform.SetParent(canvasRectTransform, false);
            }
            else
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject watchVideoOffer = (GameObject)Instantiate(WatchVideoOffer, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                watchVideoOffer.name = "WatchVideoOffer";
                watchVideoOffer.transform.SetParent(canvasRectTransform, false);
            }
        }
    }

    public void StageSelectPain()
    {
        if (!GameObject.Find("Pain/Locked").GetComponent<Image>().enabled)
        {
            if (!GameObject.Find("Pain/Star").GetComponent<Image>().enabled)
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject levelSelectMenusu = (GameObject)Instantiate(levelSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                levelSelectMenusu.name = "PainLevelSelectMenu";
                levelSelectMenusu.transform.SetParent(canvasRectTransform, false);
            }
            else
            {
                Destroy(GameObject.Find("StageSelectMenu"));
                GameObject watchVideoOffer = (GameObject)Instantiate(WatchVideoOffer, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
                watchVideoOffer.name = "WatchVideoOffer";
                watchVideoOffer.transform.SetParent(canvasRectTransform, false);
            }
        }
    }

    /// <summary>
    /// Goes back from stage select to the title buttons and sets the player's running animation
    /// again.
    /// </summary>
    public void StageSelectCancel()
    {
        Destroy(GameObject.Find("StageSelectMenu"));
        GameObject newGame = GameObject.Find("Start");
        GameObject quit = GameObject.Find("Quit");
        GameObject gameName = GameObject.Find("GameName");
        newGame.GetComponent<Image>().enabled = true;
        newGame.GetComponent<Button>().enabled = true;

        quit.GetComponent<Image>().enabled = true;
        quit.GetComponent<Button>().enabled = true;

        gameName.GetComponent<SpriteRenderer>().enabled = true;
        player.GetComponent<MainMenuPlayerAnim>().startIsRunningRightAnim();
    }

    public void LevelSelectCancel()
    {
        // Level-select prefabs must carry the LevelSelectMenusu tag, because they are found by
        // tag, not by name.
        Destroy(GameObject.FindGameObjectWithTag("LevelSelectMenusu"));
        GameObject stageSelectMenusu = (GameObject)Instantiate(stageSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
        stageSelectMenusu.name = "StageSelectMenu";
        stageSelectMenusu.transform.SetParent(canvasRectTransform, false);
    }

    /// <summary>
    /// levelNumber is both the child path used in the lookup and the level index within the stage.
    /// Example: "3" while NightLevelSelectMenu exists gives 3 + 20 = 23 and loads scene "23"; with
    /// no Pain, Night or Void panel (the forest list) it loads "3".
    /// </summary>
    public void LevelSelectButtons(string levelNumber)
    {
        // Only levels whose Passed image is enabled can be opened.
        if (GameObject.Find(levelNumber + "/Passed").GetComponent<Image>().enabled)
        {
            int newLevel = int.Parse(levelNumber);
            // The stage offset comes from which named panel exists, checked in the order Pain,
            // Night, Void.
            if (GameObject.Find("PainLevelSelectMenu"))
            {
                newLevel = newLevel + 30;
            }
            else if (GameObject.Find("NightLevelSelectMenu"))
            {
                newLevel = newLevel + 20;
            }
            else if (GameObject.Find("VoidLevelSelectMenu"))
            {
                newLevel = newLevel + 10;
            }
            Application.LoadLevel(newLevel.ToString());
            Time.timeScale = 1;
        }
    }

    public void RestartLevel()
    {
        Debug.Log("restarta bastık");
        AdmobAd.BannerGizle();
        Application.LoadLevel(Application.loadedLevelName);
        // Resets the light count to 1 for the reloaded level.
        LightcountScript.instance.setLightCount(1);
        Time.timeScale = 1;

    }

    public void goNextLevel()
    {
        AdmobAd.BannerGizle();
        // The loaded scene name must be a plain integer; otherwise int.Parse throws.
        int newLevel = int.Parse(Application.loadedLevelName) + 1;
        // Example: leaving scene "40" gives 41 and shows FinalScene. Leaving "10", "20" or "30"
        // returns to MainMenu. Leaving "15" loads "16".
        if (newLevel == 41)
        { //Oyun Bitti; teşekkür sahnesi
            Application.LoadLevel("FinalScene");
        }
        else if (newLevel == 11 || newLevel == 21 || newLevel == 31)
        { //Stage seçim ekranını açabilirsin. 
            Application.LoadLevel("MainMenu");
        }
        else
        {
            Application.LoadLevel(newLevel.ToString());
        }
        Time.timeScale = 1;
    }

    public void pauseGame()
    {
        // A timeScale of 0 means the game is already paused, so a second press adds no second
        // pause screen.
        if (Time.timeScale != 0)
        {
            Instantiate(pauseScreen, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1f)), Quaternion.Euler(0f, 0f, 0f));
            // Instantiate names the copy with a "(Clone)" suffix; the rename lets other code find
            // it as PauseScreen.
            GameObject.Find("PauseScreen(Clone)").name = "PauseScreen";
            Time.timeScale = 0;
        }
    }

    public void goMainMenu()
    {
        AdmobAd.BannerGizle();
        Application.LoadLevel("MainMenu");
        Time.timeScale = 1;
    }

    public void watchVideo()
    {
        // If no video is ready, the offer panel's OfferText shows a retry message and the panel
        // stays open.
        if (GameObject.Find("AdObject").GetComponent<AdmobAd>().isVideoReady())
        {
            GameObject.Find("AdObject").GetComponent<AdmobAd>().ShowRewardBasedVideo();
        }
        else
        {
            GameObject.Find("OfferText").GetComponent<Text>().text = "Video is not ready. Try again later.";
        }
    }

    public void WatchVideoOfferCancel()
    {
        Destroy(GameObject.Find("WatchVideoOffer"));

        // Cancelling the offer rebuilds the stage-select panel the same way StartNewGame does.
        GameObject stageSelectMenusu = (GameObject)Instantiate(stageSelectMenu, Camera.main.ScreenToViewportPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10f)), Quaternion.Euler(0f, 0f, 0f));
        stageSelectMenusu.name = "StageSelectMenu";
        stageSelectMenusu.transform.SetParent(canvasRectTransform, false);
    }
}
