using UnityEngine;

public class LightcountScript : MonoBehaviour 
{
	/// <summary>
	/// The player starts with 2 lights. Death comes only below zero, so 0 lights is still alive.
	/// </summary>
	int lightCount = 2;
	public GameObject deathMenu;
	
	public GUIStyle style;
	
	public UnityEngine.UI.Text score;
	public static LightcountScript instance;
	RectTransform canvasRectTransform;
	
	int collectedSunCount;
	
	// Use this for initialization
	void Start () 
	{
		// This is set in Start, so other scripts must not call instance before this Start has run.
		instance = this;
		score.text = ": " + lightCount;
		canvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
		collectedSunCount = 0;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	//bu metoda diger scriptlerden LightcountScript.instance uzerinden ulasiliyor
	//mesela LightcountScript.instance.updateLightCount(-1); seklinde kullanılıyor
	public void updateLightCount(int change)
	{
		//eğer lightcount azalırsa playerin hasar sesi calınır
		if(change < 0)
		{
			PlayerAnimationController.instance.playGotDamagedSound();
		}
		//artarsa toplanan gunes sayisi artar
		else
		{
			// Any change of zero or more counts as one collected sun, whatever its size.
			collectedSunCount++;
		}
		
		lightCount += change;
		
		//lightcount 0'in altina duserse ve oyun durmamissa death anim oynatilir
		if(lightCount < 0 && Time.timeScale != 0f)
		{
			// When death triggers, the score text is not updated, so it keeps the last
			// non-negative value.
			PlayerAnimationController.instance.playDeathAnim(true);
		}
		else
		{
			score.text = ": " + lightCount;
		}
	}
	
	//bazı scriptlerde lightcounta ulasmak icin kullanılacak
	public int getLightCount()
	{
		return lightCount;
	}
	
	public void setLightCount(int newValue)
	{
		lightCount = newValue;
	}
	
	//baska classlardan kullanilabilsin diye public yaptım
	public void setScore(string newValue)
	{
		score.text = newValue;
	}

	public RectTransform getRectTransform()
	{
		return canvasRectTransform;
	}
	
	public int getCollectedLightCount()
	{
		return collectedSunCount;
	}
	
	//ates edildiginde lightcountu 1 azaltan kod
	public void updateLightCountByFiring()
	{
		lightCount--;
		
		// A timeScale of 0 is treated as play being stopped, so no second death animation starts.
		if(lightCount < 0 && Time.timeScale != 0f)
		{
			PlayerAnimationController.instance.playDeathAnim(true);
		}
		else
		{
			score.text = ": " + lightCount;
		}
		
	}
	


}
