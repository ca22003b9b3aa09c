using UnityEngine;

public class GUI_CamScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Nothing stops a second copy from appearing if the scene holding this object is loaded
		// again.
		DontDestroyOnLoad(gameObject); 
		//bır baska menuye gecistede bu obje destroy edilmeyecek
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
