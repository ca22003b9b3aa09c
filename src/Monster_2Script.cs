/*
 * Walks the object back and forth within walkingDistance of its start x and turns it 180° about y
 * at each end. A "Fire" trigger destroys the projectile, darkens the sprite, plays the dying
 * animation and destroys this object 0.5 s later; a "Player" trigger damages the player by 1.
 */
using UnityEngine;
using System.Collections;

public class Monster_2Script : MonoBehaviour {
	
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
		// The step uses the direction from the previous frame, and both states keep it at -1, so
		// Translate moves along local -x and the y rotation decides world left or right.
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
			// A single 55% blend toward black. For example, white becomes grey 0.45, and an alpha
			// of 1 stays 1.
			spriteRendComp.color = Color.Lerp(
				spriteRendComp.color, 
				Color.black,  
				0.55f);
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
