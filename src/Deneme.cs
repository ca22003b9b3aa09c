using UnityEngine;

public class Deneme : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
        // Logs a message at start and again every frame.
        Debug.Log("Sam");
	}
	
	// Update is called once per frame
	void Update () {
	
        Debug.Log("Roe");
	}
}
