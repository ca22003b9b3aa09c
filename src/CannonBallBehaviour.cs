using UnityEngine;

public class CannonBallBehaviour : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Cannonballs remove themselves once no camera renders them. Until first drawn, isVisible
        // is also false.
        if (!GetComponent<Renderer>().isVisible)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Hitting the player costs one light, and the ball is used up.
        if (col.transform.tag == "Player") {
            LightcountScript.instance.updateLightCount(-1);
            Destroy(this.gameObject);
        }
    }
}
