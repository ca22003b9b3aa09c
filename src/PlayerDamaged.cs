/*
 * Handles a hit on the player. It subtracts from the light count, then for 3 seconds ignores
 * further hits and turns off collisions between layers 9 and 11. During that time the "art" sprite
 * pulses between black and white until WaitASecond restores everything.
 */
using UnityEngine;
using System.Collections;

public class PlayerDamaged : MonoBehaviour {

	private SpriteRenderer spriteRendComp;
	private LightcountScript lightCountScript;
	[HideInInspector]
	public bool fadeBasla;
	private bool siyahaGecis;
	private bool siyahlasmaEvresi;
	private bool isDamageble;
	// Use this for initialization
	void Start () {
		lightCountScript = GetComponent<LightcountScript>();
		spriteRendComp = GameObject.Find("art").GetComponent<SpriteRenderer>();

		isDamageble = true;
	}

	void Update(){
		if(fadeBasla)
			fadeCharacter();
	}

	public void damaged(int damage){
		// Calls made during the 3-second window change nothing.
		if(isDamageble){
			lightCountScript.updateLightCount(-damage);	
			siyahlasmaEvresi = true;
			fadeBasla = true;
			isDamageble = false;
			Physics2D.IgnoreLayerCollision(9,11,true);
			StartCoroutine(WaitASecond());


		}
	}

	void fadeCharacter(){
		if(siyahlasmaEvresi){
			spriteRendComp.color = Color.Lerp(
				spriteRendComp.color,Color.black,0.55f);
			// Unity compares colours with a small tolerance, so the repeated 55% steps (red 1,
			// 0.45, 0.20, 0.09 and so on) do reach black and flip the phase.
			if(spriteRendComp.color == Color.black){
				siyahlasmaEvresi = false;
			}
		}
		if(!siyahlasmaEvresi){
			spriteRendComp.color = Color.Lerp(
				spriteRendComp.color,Color.white,0.55f);
			if(spriteRendComp.color == Color.white){
				siyahlasmaEvresi = true;
			}
		}

	}



	
	/// <summary>
	/// Waits 3 seconds, then ends the pulse, resets the sprite to white and turns damage and the
	/// layer collisions back on.
	/// </summary>
	IEnumerator WaitASecond(){
		yield return new WaitForSeconds(3f);
		fadeBasla = false;
		spriteRendComp.color = Color.white;
		isDamageble = true;
		Physics2D.IgnoreLayerCollision(9,11,false);
	}
}
