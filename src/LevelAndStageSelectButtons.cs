using UnityEngine;

public class LevelAndStageSelectButtons : MonoBehaviour 
{
	//Level ve stage menuleri
	public GameObject stageSelectMenu;
	public GameObject levelSelectMenu;
	
	//Bu scrip stage select ya da level select icin kullaniliyor, collider isminden level numarasi sadece level select butonlarinda okunuyor
	public bool isLevelSelectButtons;
	
	/// <summary>
	/// Set only by level-select buttons. It keeps its last value between touches, so a touch on a
	/// non-numeric collider still loads the level read earlier.
	/// </summary>
	int colliderName;
	GameObject player;
	
	//En son oynada kalmamızı saglayacak kod
	public int[] forestCompleted;
	public int[] voidCompleted;
	public int[] nightCompleted;
	public int[] painCompleted;
	
	// Use this for initialization
	void Start () 
	{
		// Progress starts from fixed values every time this runs, with the first three forest
		// levels unlocked. Nothing here saves it.
		forestCompleted = new int[10];
		voidCompleted = new int[10];
		nightCompleted = new int[10];
		painCompleted = new int[10];
		
		//tum completed leri 0 yapiyorum
		for(int z = 0; z < 10; z++)
		{
			forestCompleted[z] = 0;
			voidCompleted[z] = 0;
			nightCompleted[z] = 0;
			painCompleted[z] = 0;
		}
		
		forestCompleted[0] = 1;
		forestCompleted[1] = 1;
		forestCompleted[2] = 1;
		
		
		
		
		GameObject level = GameObject.FindGameObjectWithTag("LevelSelectMenusu");
		if(level != null)
		{
			if(level.name == "ForestLevelSelectMenu")
			{
				for(int z = 0; z < 10; z++)
				{
					//eger completed ise actif yapılır
					if(forestCompleted[z] == 1 || forestCompleted[z] == 2)
					{
						//bu completed yes durumu
						level.transform.GetChild(z).GetComponent<SpriteRenderer>().enabled = true;
						//bu completed no durumu
						level.transform.GetChild(z + 10).GetComponent<SpriteRenderer>().enabled = false;
					}
				}
			}
			
		}
		
		player = GameObject.FindGameObjectWithTag("Player");
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach(Touch myTouch in Input.touches)
		{
			//main camrenin 2 boyutlu versiyonu sayilan raydan cast ediliyor, bu rayin carptigi yerler sayilacak
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(myTouch.position);
			// A zero-direction raycast returns the collider under the touch point.
			RaycastHit2D hitInfo = Physics2D.Raycast (touchPos, Vector2.zero);
			
			if(myTouch.phase.Equals(TouchPhase.Began))
			{
				if(hitInfo && hitInfo.collider != null && isLevelSelectButtons)
				{
					int.TryParse(hitInfo.collider.name, out colliderName);
				}
				
				//level numarasina basilirsa
				if(hitInfo && hitInfo.collider != null && colliderName >= 1 && colliderName <= 10)
				{	
					//Forestte ise bu sekilde scene degisiyor
					Application.LoadLevel(colliderName);
					// Play may be paused with timeScale 0, so it is set back to 1 for the loaded
					// scene.
					Time.timeScale = 1f;
				}
				//lvel select canceli
				else if(hitInfo && hitInfo.collider != null && hitInfo.collider.name == "LevelSelectCancel")
				{
					
					Destroy(GameObject.FindGameObjectWithTag("LevelSelectMenusu"));
					
					// The menu is placed at the same screen fraction as the forest menu, 10 units
					// in front of the camera.
					GameObject obj = Instantiate(stageSelectMenu,
							  	Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10)),
							 	 Quaternion.Euler(0,0,0)) as GameObject;
					// Renamed so later Find("StageSelectMenu") calls match instead of the
					// "(Clone)" name.
					obj.name = "StageSelectMenu";
				}
				//stage select cancel'a basılırsa
				else if(hitInfo && hitInfo.collider != null && hitInfo.collider.name == "StageSelectCancel")
				{
					//asagida artik tek by tag kullanamayacagim sahnede ona bulasacak nesneler oldu, onlari 
					//yeni obje isimleriyle aliyorum artik sıkıntı cıkmıyor
					//en yukardaki stage select menu objesini destroy ediyorum
					Destroy(GameObject.Find("StageSelectMenu"));
					//alttan start ve quit butonlarini alip aktivleri acıyorum
					GameObject start = GameObject.Find("Start");
					GameObject quit = GameObject.Find("Quit");
			
					(start.GetComponent<UnityEngine.UI.Image>()).enabled = true;
					(start.GetComponent<UnityEngine.UI.Button>()).enabled = true;
					(quit.GetComponent<UnityEngine.UI.Image>()).enabled = true;
					(quit.GetComponent<UnityEngine.UI.Button>()).enabled = true;
					
					//ana menuye donulurken isRunningRight animation calisir
					player.GetComponent<MainMenuPlayerAnim>().startIsRunningRightAnim();
				}
				//eger the forest'a basılırsa
				else if(hitInfo && hitInfo.collider != null && hitInfo.collider.name == "TheForest")
				{
					Debug.Log("here");
					Destroy(GameObject.Find("StageSelectMenu"));
					GameObject obj = Instantiate(levelSelectMenu,
							  	Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 1.6f, Screen.height / 1.7f, 10)),
							 	 Quaternion.Euler(0,0,0)) as GameObject;
					obj.name = "ForestLevelSelectMenu";
				}
				
			}
		}
	}
}
