using UnityEngine;
using System.Collections;

/// <summary>
/// This is a repeating cycle: wait fireSpan, start the animation, spawn lava after 0.3 s, stop the
/// animation after fireSpan/5, and start again.
/// </summary>
public class LavDeniziScript : MonoBehaviour 
{
	//lavanın kac secondda bir atesleneceği
	public float fireSpan;
	//lavanin hareket etme miktari
	public float fireDistance;
	//instantiate edicek nesne 
	public GameObject lava;
	//instantiate edilmis nesneyi tutan obje
	GameObject lavaClone;
	
	//lavanin fışkırdığı (firladigi) noktadaki kordinatlar
	Vector3 whereLavaIns;
	//lavanin gidecegi hedef kordinatlar
	Vector3 target;
	Vector3 lavaFirstPos;
	

	// Use this for initialization
	void Start () 
	{
		lavaFirstPos = transform.position;
		whereLavaIns = transform.position;
		
		StartCoroutine(WaitCoroutine());
	}

	void FixedUpdate () 
	{
		
			
		//eger lava instantiate edilmis ise; object.destroy ile null olmadıgini kontrol edebiliyoruz
		//eger destroy ediliysa bu obje null oluyor
		if(lavaClone != null)
		{
			//eger lavanin pos suanki target positiona esit değil ise bu pozisyona gelmek icin hareket etiriliyor
			if(lavaClone.transform.position != target)
			{
				// The lava moves 0.4 units per physics step, up to fireDistance above the spawn
				// point and then back down.
				lavaClone.transform.position = Vector3.MoveTowards(lavaClone.transform.position, target, 0.4f);
			}
			//eeger cloneun (instantiatede edilen objee) pozisyonu suanki target noktasina ulastiysa
			else
			{
				//eger target lavanin baslangic pozisyonu ise yani lava geri dondu ise
				if(target ==  lavaFirstPos)
				{
					//object.destroy ile objemiz destroy edilir
					Destroy(lavaClone);
				}
				//eger lava tepeye ulastiysa 
				else
				{
					//geri donus icin lavaclonun rotation u 180 dereceye arttırılır
					lavaClone.transform.rotation = Quaternion.Euler(0, 0, 180);
				}
				
				//hedef pozisyonu olarak lavaFirstPos belirlenir
				target = lavaFirstPos;
			}
		}
	}
	
	IEnumerator WaitCoroutine()
	{
		
		//firespanda belirtilen zaman kadar bekler
		yield return new WaitForSeconds(fireSpan);
		
		//sonrasında lavanin animasyonu calismaya baslar
		transform.GetComponent<Animator>().SetBool("fireLava", true);
		
		// Both coroutines run side by side. With fireSpan below 1.5, fireSpan/5 is under 0.3 s, so
		// the animation stops before the lava appears.
		StartCoroutine(WaitASecond());
		
		StartCoroutine(Wait2Coroutine());
		
	}
	
	IEnumerator Wait2Coroutine()
	{
		yield return new WaitForSeconds(fireSpan/5);
		transform.GetComponent<Animator>().SetBool("fireLava", false);
		StartCoroutine(WaitCoroutine());
	}
	
	IEnumerator WaitASecond()
	{
		yield return new WaitForSeconds(0.3f);
		// This replaces the previous clone reference. An older clone still moving is then no
		// longer moved or destroyed by this script.
		lavaClone = Instantiate(lava, whereLavaIns, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		target = lavaClone.transform.position;
		target.y = lavaClone.transform.position.y + fireDistance;
		
	}
}
