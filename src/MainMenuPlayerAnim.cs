using UnityEngine;
using System.Collections;

public class MainMenuPlayerAnim : MonoBehaviour {


	Vector3 target;
	PlayerAnimationController playerAnim;
	bool playerMoving = true;
	
	bool playDarkPanel;
	bool backToTheMainMenuStarted;
	
	UnityEngine.UI.Image darkPanel;
	Color color;

	// Use this for initialization
	void Start () 
	{
		//ayni objeye referans atıyor
		playerAnim = PlayerAnimationController.instance;
		
		//lightcount scriptindeki timescale degistiginden dolayi tekrar 1 yapıyoruz
		Time.timeScale = 1f;
		
		//animasyon hizi 1.3 oldu
		playerAnim.myAnim.speed = 1.3f;
		//player yerde kabul ediliyor
		playerAnim.updateIsGrounded(true);
		//kosma animasyonu icin speed 1 yapiliyor
		playerAnim.updateSpeed(1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playDarkPanel)
		{
			// It fades in about 0.9 s of scaled time, slower in real time after timeScale is set
			// to 0.4.
			color.a += Time.deltaTime;
			darkPanel.color = color;
			
			// The panel keeps fading in, and the way back to MainMenu starts once, when alpha reaches 0.9.
			if(color.a >= 0.9f && !backToTheMainMenuStarted)
			{
				backToTheMainMenuStarted = true;
				StartCoroutine("backToTheMainMenu");
			}
		}
	}
	
	void FixedUpdate () 
	{
		//eger player oynuyorsa main menude
		if(playerMoving)
		{
			//hareket ettiricez mainmenude
			target.x = transform.position.x + 1000f;
			// The target is always 1000 units ahead, so the player keeps running right at 0.05
			// units per physics step.
			transform.position = Vector3.MoveTowards(transform.position, target, 0.05f);
		}
	}
	
	//hareket etmemesini ve yonunu cevirip iddle animasyonunu yaptırıyoruz
	public void startIdleAnim()
	{
		//speed 0 yapilir
		playerAnim.updateSpeed(0f);
		//eger speed 0 ise iddle animasyonuna geciyor...
		playerAnim.updateTurnFace(true);
		//player durdurulur
		playerMoving = false;
	}
	
	//Player speed i 1 e atanıp x pozisyonu degisecek
	public void startIsRunningRightAnim()
	{
		//yonunu saga cevirmek icin false veriliyor
		playerAnim.updateTurnFace(false);
		playerMoving = true;
		//animasyon hizi 1 ‘e esitlennerek idle animation’dan running right animation’a geciliyor
		playerAnim.updateSpeed(1f);
	}
	
	public void playGameFinishedAnim()
	{
		//player duruyor dolayısı ile iddle yapıyor
		playerAnim.updateSpeed(0f);
		playerAnim.updateTurnFace(true);
		//karakter hareket etmeyecek, false deger verdim playerMovinge
		playerMoving = false;
		
		//zaman yavaslatilir ve death anim oynatilir
		Time.timeScale = 0.4f;
		playerAnim.playDeathAnim(true);
			
		//dark panel image'ini ekrana yavaş yavaş çıkartıyor ve eger image tamamen gözükür oldugunda da
		//main menu scenine geçiyor
		
		//dark panel image'ini buluyoruz
		darkPanel = GameObject.Find("DarkPanel").GetComponent<UnityEngine.UI.Image>();
		//daha sonra colorunu aliyoruz image'in
		color = darkPanel.color;
		
		//update kodunda dark panel calistirilir
		playDarkPanel = true;
	}
	
	//2 saniye sonra main menuye donulur
	IEnumerator backToTheMainMenu()
	{
		yield return new WaitForSeconds(2f);
		
		Application.LoadLevel("MainMenu");
		
	}
}
