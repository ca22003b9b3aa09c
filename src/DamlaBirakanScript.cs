/*
 * Repeats a timed cycle of coroutines. It sets the Animator's dropTear flag after dropSpan seconds
 * and spawns a damla clone 0.5 units below 0.3 s later. It clears the flag after dropSpan/1.5
 * seconds more and starts again. Example: with dropSpan 3, the flag rises at 3 s, the drop spawns
 * at 3.3 s, the flag clears at 5 s and rises again at 8 s.
 */
using UnityEngine;
using System.Collections;

public class DamlaBirakanScript : MonoBehaviour {
    public float dropSpan;
    public GameObject damla;
    GameObject damlaClone;
    Vector3 whereDamlaIns;
	// Use this for initialization
	void Start () {
        whereDamlaIns = this.transform.position;
        whereDamlaIns.y -= 0.5f;
        StartCoroutine(WaitCoroutine());
	}
	
	void FixedUpdate () {
	
	}

    System.Collections.IEnumerator WaitCoroutine()
    {
        yield return new WaitForSeconds(dropSpan);
        transform.GetComponent<Animator>().SetBool("dropTear", true);
        StartCoroutine(WaitASecond());
        StartCoroutine(Wait2Coroutine());
    }

    System.Collections.IEnumerator Wait2Coroutine()
    {
        yield return new WaitForSeconds(dropSpan / 1.5f);
        transform.GetComponent<Animator>().SetBool("dropTear", false);
        StartCoroutine(WaitCoroutine());
    }

    System.Collections.IEnumerator WaitASecond()
    {
        yield return new WaitForSeconds(0.3f);
        damlaClone = (GameObject)Instantiate(damla, whereDamlaIns, Quaternion.Euler(0f, 0f, 0f));
    }
    
}
