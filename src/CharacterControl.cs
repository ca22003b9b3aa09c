/*
 * Side-scrolling player control driven by externally called input methods. StartMoving stores the
 * horizontal input and FixedUpdate applies it on every physics step. Before that it refreshes the
 * grounded and wall-contact flags by linecasting against playerMask to child probe objects. Jump
 * needs the grounded flag. Fire spends light through the LightcountScript on the same object, and
 * touching a Sun adds light. Once isGameFinished is set, later input no longer changes the
 * velocity.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    public GameObject FireObject;
    /// <summary>
    /// Set to true by FinishPortalScript when the player reaches the portal.
    /// </summary>
    [HideInInspector]
    public bool isGameFinished;
    /// <summary>
    /// Layers that count as ground and walls for every linecast here.
    /// </summary>
    public LayerMask playerMask;
    public float speed = 20f;
    public float jumpVelocity = 5f;

    private Transform myTransform;
    private Transform tagGround_1;
    private Transform tagGround_2;
    private Transform tagRightSideTop;
    private Transform tagRightSideBottom;
    private Transform tagLeftSideTop;
    private Transform tagLeftSideBottom;
    private Rigidbody2D myBody;
    private bool isGrounded;
    private bool isStuckRightSide;
    private bool isStuckLeftSide;
    private float hInput;
    private bool isLookingRight = true; //Sprite'ları flip etmeye gerek kalmasın diye belirledim
    private PlayerAnimationController myAnim;
    private LightcountScript lightCountScript;


    // Use this for initialization
    void Start()
    {
        myBody = GetComponent<Rigidbody2D>();
        myTransform = GetComponent<Transform>();
        myAnim = PlayerAnimationController.instance;


        // Probes are found by path under this object's name, so that name must match the scene
        // hierarchy and the child probes must exist.
        tagGround_1 = GameObject.Find(this.gameObject.name + "/tag_ground_1").transform;
        tagGround_2 = GameObject.Find(this.gameObject.name + "/tag_ground_2").transform;

        tagRightSideTop = GameObject.Find(this.gameObject.name + "/tag_rightSideTop").transform;
        tagRightSideBottom = GameObject.Find(this.gameObject.name + "/tag_rightSideBottom").transform;

        tagLeftSideTop = GameObject.Find(this.gameObject.name + "/tag_leftSideTop").transform;
        tagLeftSideBottom = GameObject.Find(this.gameObject.name + "/tag_leftSideBottom").transform;

        // Fire and the Sun pickup both use this component, so the player object must have one.
        lightCountScript = GetComponent<LightcountScript>();

    }

    void FixedUpdate()
    {
        // Grounded if either ray from the body centre to a ground probe hits the mask, so standing
        // on a ledge edge still counts.
        bool grounded1 = Physics2D.Linecast(myTransform.position, tagGround_1.position, playerMask);
        bool grounded2 = Physics2D.Linecast(myTransform.position, tagGround_2.position, playerMask);
        if (grounded1 || grounded2)
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }
        myAnim.updateIsGrounded(isGrounded);

        // Each side flag tests the segment between that side's top and bottom probes.
        isStuckRightSide = Physics2D.Linecast(tagRightSideTop.position, tagRightSideBottom.position, playerMask);
        isStuckLeftSide = Physics2D.Linecast(tagLeftSideTop.position, tagLeftSideBottom.position, playerMask);
        Move(hInput);
    }

    public void Move(float horizontalInput)
    {
        if (!isGameFinished)
        {
            // Zero input always applies, so releasing the control sets x velocity to 0. Input
            // toward a side with a wall is skipped, leaving the current x velocity unchanged.
            // Example: input 1 at speed 20 gives x velocity 20.
            if (horizontalInput == 0 || (horizontalInput > 0 && !isStuckRightSide) || (horizontalInput < 0 && !isStuckLeftSide))
            {
                Vector2 myVelocity = myBody.velocity;
                myVelocity.x = horizontalInput * speed;
                myBody.velocity = myVelocity;
            }
        }

    }

    public void Jump()
    {
        myAnim.playJumpSound();
        // The sound plays on every press, but upward velocity is added only when grounded, on top
        // of the current vertical velocity.
        if (isGrounded)
        {
            myBody.velocity += jumpVelocity * Vector2.up;
        }
    }

    public void StartMoving(float horizantalInput)
    {
        if (!isGameFinished)
        {
            // The value is kept until the next call and applied by every FixedUpdate.
            hInput = horizantalInput;
            // Zero input keeps the last facing, so Fire still shoots the way the player last
            // moved.
            if (horizantalInput > 0)
            {
                isLookingRight = true;
            }
            else if (horizantalInput < 0)
            {
                isLookingRight = false;
            }
            myAnim.updateSpeed(hInput);
        }
    }

    public void Fire()
    {
        // A count of 1 is rejected as well as lower counts.
        if (lightCountScript.getLightCount() > 1)
        { //son ışığı kullanamaz.
            myAnim.triggerFireAnim();
            // z is set to 1 for the projectile.
            GameObject fireGun = (GameObject)Instantiate(FireObject, new Vector3(myTransform.position.x, myTransform.position.y, 1f), Quaternion.Euler(0f, 0f, 0f));

            Rigidbody2D fireGunBody = fireGun.GetComponent<Rigidbody2D>();
            Vector2 fireGunBodyVelocity = fireGunBody.velocity;
            if (!isLookingRight)
            {
                fireGun.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                // Projectile speed is three times the run speed: 60 at the default speed of 20,
                // and negated with the sprite turned 180 degrees when facing left.
                fireGunBodyVelocity.x = -1 * speed * 3;
                fireGunBody.velocity = fireGunBodyVelocity;
            }
            else if (isLookingRight)
            {
                fireGunBodyVelocity.x = 1 * speed * 3;
                fireGunBody.velocity = fireGunBodyVelocity;
            }
            lightCountScript.updateLightCountByFiring();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Pickups count only on the object tagged Player, and the Sun object is destroyed on
        // pickup.
        if (this.gameObject.tag == "Player")
        {
            if (col.transform.tag == "Sun")
            { //sadece ışık objesine girince artır.
                Debug.Log("günese carptı");
                lightCountScript.updateLightCount(1);
                Destroy(col.gameObject);
            }
        }
    }
}
