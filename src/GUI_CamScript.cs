using UnityEngine;

public class GUI_CamScript : MonoBehaviour {

	static GUI_CamScript instance;

	// Use this for initialization
	void Start () 
	{
		// The kept copy stays; the one that a new load of its scene brings is removed.
		if(instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject); 
		//bır baska menuye gecistede bu obje destroy edilmeyecek
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
