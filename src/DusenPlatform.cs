using UnityEngine;
using System.Collections;

public class DusenPlatform : MonoBehaviour
{
    public float startFallingIn;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // This matches the object's name, not its tag. Touching anything else destroys the
        // platform at once.
        if (coll.gameObject.name.Equals("Player"))
        {
            StartCoroutine("Wait");

        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    private System.Collections.IEnumerator Wait()
    {
        yield return new WaitForSeconds(startFallingIn);
        // A second landing runs this again; AddComponent gives null for a second Rigidbody2D.
        if (GetComponent<Rigidbody2D>()) yield break;
        Rigidbody2D rigid = gameObject.AddComponent<Rigidbody2D>();
        // The added body falls straight down without turning.
        rigid.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;

    }
}
