/*
 * Moves the player by touch. A finger held still on the left or right half of the screen walks it
 * at movementSpeed units per second. One tracked finger is tested for swipes, and an upward swipe
 * adds a jump force when the player is grounded. Grounding is refreshed each physics step by a
 * short ray.
 */
using UnityEngine;

public class PlayerControlTouchScreen : MonoBehaviour {
	
	public static float movementSpeed = 5f;
	public static float jumpHeight = 500f;
	
	private Vector2 StartPos;
	private Vector3 target;
	private bool isGrounded = true;
	private int SwipeID = -1;
	private float minMovement = 20f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		foreach (Touch t in Input.touches)
		{
			if(t.phase == TouchPhase.Stationary){

				// Screen.width/2 is integer division, so a width of 1080 gives 540; a touch
				// exactly on the middle moves neither way.
				if(t.position.x < Screen.width/2 ){
					target = transform.position;
					target.x = transform.position.x - 1000f;
					transform.position = Vector3.MoveTowards(transform.position, target,
					                                         movementSpeed * Time.deltaTime);
				}else if(t.position.x > Screen.width/2){
					transform.position += Vector3.right * movementSpeed * Time.deltaTime;
				}
			}


			Vector2 CurrPos = t.position;
			// Only one finger is tracked at a time. Other fingers' Began is ignored until the
			// tracked finger swipes, ends or is cancelled.
			if (t.phase == TouchPhase.Began && SwipeID == -1)
			{
				SwipeID = t.fingerId;
				StartPos = CurrPos;
			}
			else if (t.fingerId == SwipeID)
			{
				Vector2 Delta = CurrPos - StartPos;
				if (t.phase == TouchPhase.Moved && Delta.magnitude > minMovement)
				{
					SwipeID = -1;
					// Delta is in pixels and the larger axis decides the direction. For example,
					// (30, 10) has a length of about 31.6, which is over 20, so it counts as a
					// right swipe.
					if (Mathf.Abs(Delta.x) > Mathf.Abs(Delta.y))
					{
						if (Delta.x > 0)
						{
							//Swipe Right
							Debug.Log("Swipe Right Found");
						}
						else
						{
							Debug.Log("Swipe Left Found");
						}
						
					}
					else
					{
						
						if (Delta.y > 0)
						{
							Debug.Log("Swipe Up Found");
							if(isGrounded){
								GetComponent<Rigidbody2D>().AddForce(new Vector3(0, jumpHeight, 0));
								// Clearing isGrounded here blocks a second jump force until the
								// next physics-step ground test.
								isGrounded = false;
							}
						}
						else
						{
							Debug.Log("Swipe Down Found");
						}
					}
				}
				else if (t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)
				{
					SwipeID = -1;
				}
			}
		}

	}
	
	void FixedUpdate(){
		
		// Grounded means a "Ground" layer hit within 0.5 units below; the mask leaves out the player's own collider.
		if (Physics2D.Raycast(transform.position, -Vector3.up, 0.5f, 1 << LayerMask.NameToLayer("Ground")))
		{
			isGrounded = true;
		}
		
		// This is the same query as above, so together the two checks set isGrounded to the hit
		// result on every physics step.
		if (!Physics2D.Raycast(transform.position, -Vector3.up, 0.5f, 1 << LayerMask.NameToLayer("Ground")))
		{
			isGrounded = false;
		}
		
	}
}
