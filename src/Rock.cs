/*
 * Moves a rock horizontally once it is grounded. Each frame a probe object is placed 3.2 units
 * below it, and a linecast against rockMask decides grounding, which starts the animation at
 * animSpeed and the movement at moveSpeed. A "TasDurdur" collision cracks the rock and destroys
 * its parent 0.5 s later; touching the player cracks it and takes 9999 from the light count.
 */
using UnityEngine;
using System.Collections;

public class Rock : MonoBehaviour {

	public float animSpeed;
	public float moveSpeed;
	public LayerMask rockMask;
	public GameObject rockGround;
	public bool isRight;
	public bool isGrounded;

	private Transform myTrans;
	private Vector3 pos;
	private Animator myAnim;

	void Start () {

		myAnim = GetComponent<Animator>();
		myAnim.speed = 0f;
		myTrans = GetComponent<Transform>();

		// Facing left is done by turning the parent 180° about y, while the movement below uses
		// world left or right.
		if(!isRight)
			myTrans.parent.Rotate(new Vector3(0, 180, 0));
	}
	void Update () {
		pos = myTrans.position;
		pos.y -= 3.2f;
		rockGround.transform.position = pos;

		 
		 isGrounded = Physics2D.Linecast(myTrans.position, 
		                  rockGround.transform.position,
		                  rockMask);
		
		if(isGrounded == true)
		{
			// Once set, the animation speed stays at animSpeed even if a later frame is not
			// grounded.
			GetComponent<Animator>().speed = animSpeed;
			if(isRight)
				myTrans.position += Vector3.right * Time.deltaTime * moveSpeed;
			else
				myTrans.position += Vector3.left * Time.deltaTime * moveSpeed;

		}
	}


	void OnCollisionEnter2D(Collision2D col){
		if(col.transform.name.Equals("TasDurdur")){
			myAnim.SetBool("Cracked",true);
			StartCoroutine("destroyRock");
			
		}

		if(col.transform.tag == "Player"){
			myAnim.SetBool("Cracked",true);
			LightcountScript.instance.updateLightCount(-9999);
		}
	}

	IEnumerator destroyRock(){
		yield return new WaitForSeconds(0.5f);
		Destroy(myTrans.parent.gameObject);
	}
}
