using UnityEngine;

public class Intro : MonoBehaviour {

	/// <summary>
	/// Being static, this lasts for the whole app session, so the movie plays only on the first
	/// Start after launch.
	/// </summary>
	public static bool isPlayedBefore = false;
	
	// Use this for initialization
	void Start () 
	{
		if(!isPlayedBefore)
		{
			Handheld.PlayFullScreenMovie("intro.mp4",Color.black,FullScreenMovieControlMode.CancelOnInput);
			isPlayedBefore = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
