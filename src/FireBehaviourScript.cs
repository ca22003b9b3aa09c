using UnityEngine;

public class FireBehaviourScript : MonoBehaviour {

	public float speed;
	GameObject player;
	Vector3 target;

	// Use this for initialization
	void Start () 
	{
		// The fireball's direction comes from the player's facing at spawn, so "sag" sends it 50
		// units to the right and "sol" 50 units to the left on the player's current height.
		player = GameObject.Find("Player");
		
		//Ates dogru yonde ilelerken player da dogru yone bakıyordur bu da sag gozecek yani 50 birim ilerlesin
		if(player.GetComponent<PlayerControlButtons>().yon == "sag")
		{
			target.x = transform.position.x + 50f;
			target.y = player.transform.position.y;
			target.z = 0f;
		}
		
		//Ates dogru yonde ilelerken player da dogru yone bakıyordur bu da sol gozecek yani 50 birim ilerlesin
		if(player.GetComponent<PlayerControlButtons>().yon == "sol")
		{
			target.x = transform.position.x - 50f;
			target.y = player.transform.position.y;
			target.z = 0f;
		}
	}
	
	/// <summary>
	/// Speed is a distance per physics step, so the travel rate follows the fixed timestep, not the
	/// frame rate.
	/// </summary>
	void FixedUpdate () 
	{
		//speed da eger arttrılırsa atesin gidis hizi artmış olur.
		transform.position = Vector3.MoveTowards(transform.position, target, speed);
		
		//Ates sag yonde gidiyorsa ve hedef gerisindeyse ates destroy ediliyor
		if(player.GetComponent<PlayerControlButtons>().yon == "sag")
		{
			// This re-reads the player's facing every step, so if the player turns, the opposite
			// check is used and the fireball may never be destroyed here.
			if(transform.position.x >= target.x)
			{
			       	Destroy(gameObject);
			}
		}
		//Ates sol yonde gidiyorsa ve hedef gerisindeyse ates destroy ediliyor
		if(player.GetComponent<PlayerControlButtons>().yon == "sol")
		{
			if(transform.position.x <= target.x)
			{
				Destroy(gameObject);
			}
		}
			       
	}
}
