/*
 * Walks the object back and forth within walkingDistance of its start x, turning it 180° about y
 * at each end, and damages the player by 1 whenever a collision with a "Player"-tagged object
 * begins.
 */
using UnityEngine;

public class MonsterWalk : MonoBehaviour {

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

	void Start ()
	{
		firstPos = transform.position;
		targetPosx = firstPos.x - walkingDistance;
		solaYuru = true;
		sagaYuru = false;
		player = GameObject.Find("Player");
		p = player.GetComponent<PlayerDamaged>();
	}
	
	
	void Update () {
		// Uses the walkingDirection from the previous frame. From then on both states keep it at
		// -1, so Translate always moves along local -x, and the current y rotation decides whether
		// that is world left or right.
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

	void OnCollisionEnter2D(Collision2D col){
		if(col.transform.tag == "Player"){
			
			p.damaged(1);
		}
	}
}
