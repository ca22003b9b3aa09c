/*
 * Reads touches on on-screen buttons named Sol, Sag, Jump and Fire, found by a point raycast at
 * each touch's world position. It turns them into direct position steps, a jump force, fire
 * projectiles, Animator bools, and pressed or normal button sprites. The yon string holds the last
 * chosen side, "sol" or "sag", which picks the animations and the fire direction. isGrounded,
 * refreshed each physics step, gates jumping and the idle, running and in-air animations.
 */
using UnityEngine;

public class PlayerControlButtons : MonoBehaviour {
	
	/// <summary>
	/// These are static, so they are shared by every instance and are not set per object in the
	/// Inspector.
	/// </summary>
	public static float jumpHeight = 1400f;
	public static float runSpeed = 0.25f;

	public GameObject Fire;

	private GameObject player;

	public string yon;
	private Vector3 target;
	private bool isGrounded;

	public GameObject solTus;
	public GameObject sagTus;
	public GameObject jumpTus;

	public Sprite sol;
	public Sprite sag;
	public Sprite jump;
	public Sprite solPressed;
	public Sprite sagPressed;
	public Sprite jumpPressed;

	private Animator animator;

	private SpriteRenderer solSpriteRenderer;
	private SpriteRenderer sagSpriteRenderer;
	private SpriteRenderer jumpSpriteRenderer;
	private SpriteRenderer fireSpriteRenderer;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		animator = player.GetComponent<Animator>();

		solSpriteRenderer = solTus.GetComponent<SpriteRenderer>();
		sagSpriteRenderer = sagTus.GetComponent<SpriteRenderer>();
		jumpSpriteRenderer = jumpTus.GetComponent<SpriteRenderer>();


	}
	
	// Update is called once per frame
	void Update () {
		if(yon == "sag"){
			// While airborne, and until the level-finished flag is set, the in-air bool for the
			// current side is set every frame.
			if(!isGrounded && !animator.GetBool("isLevelFinished")){
				playRightAnim("havadaSag");
			}
		}else if(yon == "sol"){
			if(!isGrounded && !animator.GetBool("isLevelFinished"))
				playRightAnim("havadaSol");
		}



		foreach(Touch t in Input.touches){
			Vector3 wp = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y));
			// A zero direction turns the ray into a point test that hits a collider containing the
			// touch point.
			RaycastHit2D touchedObject = Physics2D.Raycast(wp, Vector2.zero);

			// Fires only on the first frame of a touch, so one tap spawns one projectile, and
			// never while time is paused.
			if(t.phase.Equals(TouchPhase.Began) && Time.timeScale != 0 && touchedObject && touchedObject.collider != null && touchedObject.collider.name == "Fire"){
				GameObject fireClone = (GameObject)Instantiate(Fire, 
				            new Vector3(player.transform.position.x,player.transform.position.y,1),
				            Quaternion.Euler(0, 0, 0));
				if(yon == "sol"){
					// The 180° turn about z points the projectile left when the last side is
					// "sol".
					fireClone.transform.rotation = Quaternion.Euler(0,0,180);
				}
			}


			if(touchedObject){
				// Any touch that hits a collider resets every button it did not hit to its normal
				// sprite.
				if(touchedObject.collider.name != "Sol"){
					solSpriteRenderer.sprite = sol;
				}
				if(touchedObject.collider.name != "Sag"){
					sagSpriteRenderer.sprite = sag;
				}
				
				if(touchedObject.collider.name != "Jump"){
					jumpSpriteRenderer.sprite = jump;
				}
			}


			if(touchedObject && touchedObject.collider != null){
				if( touchedObject.collider.name == "Sol" && Time.timeScale != 0){
					if(isGrounded){
						playRightAnim("solaKos");
					}
					yon = "sol";
					solSpriteRenderer.sprite = solPressed;
					target = transform.position;
					// Because the target is 1000 units away, MoveTowards steps exactly runSpeed
					// per frame per touch, without time scaling. At 60 fps, holding Sol moves 15
					// units a second.
					target.x = transform.position.x - 1000f;
					transform.position = Vector3.MoveTowards(transform.position, target,
					                                         runSpeed);
				}

			
				if( touchedObject.collider.name == "Sag"  && Time.timeScale != 0){
					if(isGrounded){
						playRightAnim("sagaKos");
					}
					yon = "sag";
					sagSpriteRenderer.sprite = sagPressed;
					target = transform.position;
					target.x = transform.position.x + 1000f;
					transform.position = Vector3.MoveTowards(transform.position, target,
					                                         runSpeed);
				}	
				if( t.phase.Equals(TouchPhase.Began) && Time.timeScale != 0 && touchedObject && touchedObject.collider != null && touchedObject.collider.name == "Jump"  && isGrounded && Time.timeScale != 0){
					if(yon == "sag"){
						playRightAnim("sagaZipla");
					}
					else if(yon == "sol"){
						playRightAnim("solaZipla");
					}
					jumpSpriteRenderer.sprite = jumpPressed;
					// Jump clears isGrounded at once, so a second touch in the same frame cannot
					// add another force before the next ground test.
					Jump();
				}			

			}
		}

		// With no touches, the idle bool for the last side is set and all three buttons return to
		// their normal sprites.
		if(Input.touchCount <= 0){
			if(yon == "sag" && isGrounded && !animator.GetBool("isLevelFinished")){
				playRightAnim("idleSag");
			}

			if(yon == "sol" && isGrounded && !animator.GetBool("isLevelFinished")){
				playRightAnim("idleSol");
			}

			solTus.GetComponent<SpriteRenderer>().sprite = sol;
			sagTus.GetComponent<SpriteRenderer>().sprite = sag;
			jumpTus.GetComponent<SpriteRenderer>().sprite = jump;
		}
	}




	void FixedUpdate () {
		// Grounded when a ray 2 units along the object's own down axis meets a collider on the
		// Ground layer.
		isGrounded = Physics2D.Raycast(transform.position, -transform.up, 2, 1 << LayerMask.NameToLayer("Ground"));
	}

	void Jump () {
		if (!isGrounded)
			return;

		isGrounded = false;

		GetComponent<Rigidbody2D>().AddForce(new Vector3(0, jumpHeight, 0));
	}


	/// <summary>
	/// Maps a key to an Animator bool and only ever sets that bool true. Unknown keys do nothing,
	/// and nothing here sets the bools back to false.
	/// </summary>
	public  void playRightAnim(string rightAnim){
		if(rightAnim == "solaKos"){
			animator.SetBool("isRunningLeft", true);
		}
		if(rightAnim == "sagaKos"){
			Debug.Log("im here");
			animator.SetBool("isRunningRight", true);
		}
		if(rightAnim == "idle"){
			animator.SetBool("isIdle", true);

		}
		if(rightAnim == "Jump"){
			animator.SetBool("isIdle", true);
		}
		if(rightAnim == "finishLevel"){
			animator.SetBool("isLevelFinished",true);
		}
		if(rightAnim == "idleSag"){
			animator.SetBool("isIdleSag", true);
		}
		if(rightAnim == "idleSol"){
			animator.SetBool("isIdleSol", true);
		}
		if(rightAnim == "sagaZipla"){
			animator.SetBool("isJumpSag", true);
		}
		if(rightAnim == "solaZipla"){
			animator.SetBool("isJumpSol", true);
		}
		if(rightAnim == "havadaSag"){
			animator.SetBool("isHavadaSag",true);
		}
		if(rightAnim == "havadaSol"){
			animator.SetBool("isHavadaSol", true);
		}
	}







}
