/*
 * Draws the static coins count as an IMGUI label. The GUI matrix scales a 1280x800 layout to the
 * screen: on 1920x1200 the scale is 1.5, so the label at x 1140 lands at 1710. The font is loaded
 * from Resources on every OnGUI call.
 */
using UnityEngine;

public class CoinSystemScript : MonoBehaviour {
    public static int coins = 0;
    public GUIStyle style;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
        float screenWidth = 1280.0f;
        float screenHeight = 800.0f;
        float resourceWidthRatio = Screen.width / screenWidth;
        float resourceHeightRatio = Screen.height / screenHeight;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(resourceWidthRatio, resourceHeightRatio, 1));
        style.font = Resources.Load("CarterOne", typeof(Font)) as Font;
        style.normal.textColor = Color.white;
        GUI.Label(new Rect(1140, 24, 115, 20), "" + coins, style);
    }
}
