/*
 * Patrols between firstPosition.x minus and plus targetValue in fixed 0.05-unit steps per physics
 * tick, setting the Animator's facing bool. A "Fire" trigger destroys the projectile, stops the
 * patrol, plays the dying animation and removes the object 0.5 s later; a "Player" trigger damages
 * the player by 1.
 */
using UnityEngine;
using System.Collections;

public class Monster_1Script : MonoBehaviour {

	private Vector3 firstPosition;
	private Vector3 target;
	private PlayerDamaged p;
	private bool died;
	public int targetValue;
	// Use this for initialization
	void Start () {
		firstPosition = transform.position;
		// target is copied from firstPosition, so MoveTowards also pulls y and z back to their
		// start values.
		target = firstPosition;
		target.x = firstPosition.x - targetValue;
		p = GameObject.Find("Player").GetComponent<PlayerDamaged>();
	}

	void FixedUpdate(){
		if(transform.position.x > target.x && !died){

			transform.GetComponent<Animator>().SetBool("isSagaYuruyor", false);
			transform.position = Vector3.MoveTowards(transform.position, target,
			                                         0.05f);
			// Turns around within 0.1 of the end. For example, with start x 10 and targetValue 3
			// it heads for 7, then 13, then 7 again.
			if((transform.position.x - target.x) < 0.1f){
				target.x = firstPosition.x + targetValue;
			}
		}else if(transform.position.x < target.x && !died){


			transform.GetComponent<Animator>().SetBool("isSagaYuruyor", true);
			transform.position = Vector3.MoveTowards(transform.position, target,
			                                         0.05f);
			if((target.x - transform.position.x) < 0.1f){
				target.x = firstPosition.x - targetValue;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){

		if(col.transform.tag == "Fire"){
			Destroy(col.gameObject);

			// While died is set, neither patrol branch runs during the 0.5 s before destruction.
			died = true;

			transform.GetComponent<Animator>().SetBool("isDying", true);
			StartCoroutine(WaitCoroutine());
		}else if(col.transform.tag == "Player"){
			p.damaged(1);
		}
	}

	IEnumerator WaitCoroutine(){
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
}
