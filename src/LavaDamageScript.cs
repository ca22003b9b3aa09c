using UnityEngine;

public class LavaDamageScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	//player ile lavin karsilastığını kontrol ediyor, eger lav player'ın siluetine denk gelirse 1 lightcount kaybedilir
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.tag == "Player")
		{
	     		// Each trigger entry costs 1 light, so staying inside the lava does no further
	     		// damage.
	     		LightcountScript.instance.updateLightCount(-1);
		}
	}
}
