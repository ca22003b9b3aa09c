/*
 * After delayTime seconds, pulses this object's Light intensity every frame, lowering it by
 * changeAmount until it reaches 3 or less, then raising it until it reaches 8 or more, and
 * repeating.
 */
using UnityEngine;
using System.Collections;

public class MainMenuLights : MonoBehaviour 
{
	public float delayTime;
	public float changeAmount;
	
	float lightIntensity;
	/// <summary>
	/// True while intensity is rising, false while falling.
	/// </summary>
	bool buyut;
	
	bool startEffect;
	
	void Start () 
	{
		StartCoroutine(WaitCoroutine());
	}
	void Update () 
	{
		if(startEffect)
		{
			lightIntensity = transform.GetComponent<Light>().intensity;
			
			if(lightIntensity > 3f && !buyut)
			{
				transform.GetComponent<Light>().intensity -= changeAmount;
				
				if(transform.GetComponent<Light>().intensity <= 3f)
				{
					buyut = true;
				}
			}
			else if(buyut)
			{
				transform.GetComponent<Light>().intensity += changeAmount;
				
				if(transform.GetComponent<Light>().intensity >= 8f)
				{
					buyut = false;
				}
			}
		}
	}
	
	IEnumerator WaitCoroutine()
	{
		yield return new WaitForSeconds(delayTime);
		startEffect = true;
	}
}
