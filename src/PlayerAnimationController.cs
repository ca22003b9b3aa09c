/*
 * Passes the player's state to Animator parameters, plays each player sound through one shared
 * AudioSource, and mirrors the art through localScale.x. On death it shows the death menu, zeroes
 * the light count, shows an interstitial and pauses time. Awake publishes the component through
 * the static instance, so other code can reach it only after Awake has run. Because every sound
 * uses the same clip slot, starting one sound replaces whatever was playing.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimationController : MonoBehaviour {

	public static PlayerAnimationController instance;
	public AudioClip walkingSound;
	public AudioClip firingSound;
	public AudioClip jumpingSound;
	public AudioClip gotDamageSound; 
	private AudioSource playerAudioSource;
	private Transform myTrans;
	public Animator myAnim;

	private Vector3 artScaleCache;
	private bool isWalking;
	
	void Awake(){
		myTrans = transform;
		myAnim = gameObject.GetComponent<Animator>();
		instance = this;
		playerAudioSource = GetComponent<AudioSource>();
		artScaleCache = myTrans.localScale;
		isWalking = false;
	}

	void Update(){
	}
	
	private void flipArt(float currentSpeed){
		// Flips only when the sign of the speed disagrees with a cached x of exactly 1 or -1. For
		// example, speed -2 with x 1 gives x -1. Zero speed keeps the current facing, and any
		// other starting scale never flips.
		if((currentSpeed < 0 && artScaleCache.x == 1) 
		   || (currentSpeed > 0 && artScaleCache.x == -1)){
			artScaleCache.x *= -1;
			myTrans.localScale = artScaleCache;
		}
	}
	
	public void updateSpeed(float currentSpeed){
		myAnim.SetFloat("Speed",currentSpeed);
		flipArt(currentSpeed);
	}
	
	public void updateIsGrounded(bool isGrounded){
		myAnim.SetBool("isGrounded", isGrounded);
	}

	public void updateTurnFace(bool turnFace){
		myAnim.SetBool("turnFaceToScreen",turnFace);
	}

	public void playFinishLevelAnim(){
		myAnim.SetTrigger("isLevelFinished");
	}
	
	public void playDeathAnim(bool dieVal){
		myAnim.SetBool("die",dieVal);
	}

	public void triggerDeath(){
		if (Application.loadedLevelName != "FinalScene") {
			LightcountScript lightCountComp = GameObject.Find("Player").GetComponent<LightcountScript>();
			
			GameObject prefab = lightCountComp.deathMenu;
			RectTransform parent = lightCountComp.getRectTransform();
			GameObject clone;
			clone = (GameObject)Instantiate(prefab, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height /2, 1)) , Quaternion.Euler(0, 0, 0)); 
			// With worldPositionStays false, the computed world point is kept as the menu's local
			// position under parent.
			clone.transform.SetParent(parent, false); // assign it the correct parent
			
			lightCountComp.setLightCount (0);
			lightCountComp.setScore(": "+lightCountComp.getLightCount ());
			AdmobAd.InsterstitialGoster();
			// A time scale of 0 halts time-scaled motion, and PlayerControlButtons ignores button
			// touches while it is 0.
			Time.timeScale = 0;
		}
	}

	public void triggerFireAnim(){
		playerAudioSource.clip = firingSound;
		playerAudioSource.Play();
		myAnim.SetBool("fire",true);
	}

	public void firingAnimEnded(){
		myAnim.SetBool ("fire", false);
	}

	//STATE REQUIRED SOUNDS
	public void playWalkingSound(){
		if(Application.loadedLevelName != "MainMenu" && Application.loadedLevelName != "FinalScene")
		if(playerAudioSource.clip != walkingSound || (playerAudioSource.clip == walkingSound && !playerAudioSource.isPlaying)){
				playerAudioSource.clip = walkingSound;
				playerAudioSource.Play();
			}
	}

	public IEnumerator playIdleSound(){
		if (Application.loadedLevelName != "MainMenu"&& Application.loadedLevelName != "FinalScene") {
			yield return new WaitForSeconds(1f);
			// Clearing the clip lets the next walking or jump call start its sound again; a firing
			// clip is left in place.
			if (playerAudioSource.clip != firingSound) {
				playerAudioSource.clip = null;
			}
		}
	}

	public void playJumpSound(){
		// The jump sound does not replay while the jump clip is still assigned.
		if(playerAudioSource.clip != jumpingSound){
			playerAudioSource.clip = jumpingSound;
			playerAudioSource.Play();
		}
	}

	public void playGotDamagedSound(){
		playerAudioSource.clip = gotDamageSound;
		playerAudioSource.Play();
	} 

	public Animator getAnimator(){
		return myAnim;
	}


}
