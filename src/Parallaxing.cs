using UnityEngine;

/// <summary>
/// Moves each background by a share of the camera's horizontal motion, based on its depth.
/// </summary>
public class Parallaxing : MonoBehaviour {

	public Transform[] backgrounds;
	public float smoothing = 1f;
	private float[] parallaxScales;
	private float[] backgroundTargetPosXs;

	private Transform cam;
	private Vector3 previousCamPos;



	void Awake () {
		cam = Camera.main.transform;
	}

	void Start () {
		previousCamPos = cam.position;
		parallaxScales = new float[backgrounds.Length];
		backgroundTargetPosXs = new float[backgrounds.Length];

		for(int i = 0; i < backgrounds.Length;i++){
			// Depth becomes the scale, so a layer at z of -2 moves twice the camera delta, and one
			// at z of 0 stays still.
			parallaxScales[i] = (backgrounds[i].position.z * (-1f));
			backgroundTargetPosXs[i] = backgrounds[i].position.x;
		}
	}


	void Update () {

		for(int i = 0;i < backgrounds.Length;i++){
			// For example, if the camera moves +1 and the scale is 0.5, the layer's target shifts
			// by -0.5. The target is kept, so the part of it not yet reached is not lost.
			float difParallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
			float backgroundTargetPosX = backgroundTargetPosXs[i] += difParallax;
			Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX,backgrounds[i].position.y,backgrounds[i].position.z);
			// The Lerp factor smoothing * deltaTime eases the layer toward its target instead of
			// snapping it there.
			backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos,smoothing * Time.deltaTime);
		}
		// Must come after the loop, so every layer uses the same camera delta this frame.
		previousCamPos = cam.position;
	}
}
