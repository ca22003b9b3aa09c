/*
 * Scrolls the Scrollbar on this object down by itself, starting 3 seconds after Start and dropping
 * 0.02 per second. From 1 it reaches 0.1 in 45 seconds. From then on PlayerAnaMenu's game-finished
 * animation is started again every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FinalSceneTextBehaviour : MonoBehaviour {
    Scrollbar scrollbar;
    float scrollbarValue;
    PlayerAnimationController myAnim;
    bool isTextUpdateable;
	// Use this for initialization
	void Start () {
        isTextUpdateable = false;

        scrollbar = GetComponent<Scrollbar>();
        scrollbarValue = scrollbar.value;
        StartCoroutine("startUpdatingText");
        myAnim = PlayerAnimationController.instance;
       
	}
	
	// Update is called once per frame
	void Update () {
        if (isTextUpdateable)
        {
            updateScrollbarValue();   
            if(scrollbar.value <= 0.1)
            {
                GameObject.Find("PlayerAnaMenu").GetComponent<MainMenuPlayerAnim>().playGameFinishedAnim();
            }
        }
	}

    private void updateScrollbarValue()
    {
        scrollbar.value -= (Time.deltaTime) * 0.02f;
    }

    private IEnumerator startUpdatingText()
    {
        yield return new WaitForSeconds(3);
        isTextUpdateable = true;
    }
}
