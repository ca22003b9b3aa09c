/*
 * Patrols between start x minus and plus walkingDistance, turning 180° about y at each end. A
 * "Fire" trigger destroys the projectile and starts the dying animation, and the object is
 * destroyed 0.5 s later; a "Player" trigger damages the player by 1.
 */
using UnityEngine;
using System.Collections;

public class Monster_4Script : MonoBehaviour {
	
	public float walkSpeed;
	public float walkingDistance;

	private float walkingDirection = 1;
	private Vector3 firstPos; 
	private Vector3 walkAmount;

	private float targetPosx;
	private bool solaYuru;
	private bool sagaYuru;
	private GameObject player;
	private PlayerDamaged p;

	private SpriteRenderer spriteRendComp;

	void Start ()
	{
		firstPos = transform.position;
		targetPosx = firstPos.x - walkingDistance;
		solaYuru = true;
		sagaYuru = false;
		player = GameObject.Find("Player");
		p = player.GetComponent<PlayerDamaged>();
		spriteRendComp = gameObject.GetComponent<SpriteRenderer>();
	}
	
	
	void Update () {
		// walkingDirection stays -1 after the first frame, so Translate's default self space lets
		// the y rotation decide world direction.
		walkAmount.x = (walkingDirection * walkSpeed * Time.deltaTime);
		
		if(solaYuru)
		{
			walkingDirection = -1;
			if(transform.position.x < targetPosx)
			{
				solaYuru = false;
				sagaYuru = true;
				targetPosx = firstPos.x + walkingDistance;
				transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			}
		}
		
		if(sagaYuru)
		{
			walkingDirection = -1;
			// For example, with start 5 and distance 2 the right turn comes once x exceeds 7, and
			// the next target is 3.
			if(transform.position.x > targetPosx)
			{
				solaYuru = true;
				sagaYuru = false;
				targetPosx = firstPos.x - walkingDistance;
				transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
		}
		
		transform.Translate(walkAmount);
	}
	
	
	void OnTriggerEnter2D(Collider2D col){
		
		if(col.transform.tag == "Fire"){
			Destroy(col.gameObject);
			float colorAlpha = transform.GetComponent<Renderer>().material.color.a;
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
