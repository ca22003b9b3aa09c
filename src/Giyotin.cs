using UnityEngine;

/// <summary>
/// The animator's speed is scaled by the speed value, so 2 plays the guillotine cycle twice as
/// fast.
/// </summary>
public class Giyotin : MonoBehaviour 
{
	public float speed;
	
	// Use this for initialization
	void Start () 
	{
		//animatorun speed i ayarlanarak giyotinin animasyon hizi belirleniyor
		GetComponent<Animator>().speed = speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
