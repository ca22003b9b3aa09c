using UnityEngine;

public class DamlaScript : MonoBehaviour {
	
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collision uses up the drip; only hitting the player costs a light.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            LightcountScript.instance.updateLightCount(-1);
        }
        Destroy(this.gameObject);
    }
}
