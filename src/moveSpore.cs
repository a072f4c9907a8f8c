using UnityEngine;
using System.Collections;

/// <summary>
/// A spore lives for 10 seconds, then spawns a flash, halves its size, and shrinks away.
/// </summary>
public class moveSpore : MonoBehaviour {

    public GameObject flash;

    public bool hasCollided;
    public Vector3 scaleVector;

    private void Start()
    {
        StartCoroutine(Death(10f)); //waits for 10 seconds and calls death, #10 is how long the spore is alive
        scaleVector = transform.localScale;
    }

    IEnumerator Death(float duration) //death animation
    {
        yield return new WaitForSeconds(duration);
        // The flash field ends up holding the spawned copy instead of the original prefab.
        this.flash = (GameObject)Instantiate(flash, gameObject.transform.position, Quaternion.Euler(90, 0, 0)); //instantiate flash that pops
        scaleVector = 0.5f * transform.localScale; //change localscale
        hasCollided = true;
    }

    private void Update()
    {
        if (hasCollided) //functions as death
        {
            // Each axis shrinks by 1 unit per second. A spore halved to 0.5 is gone after about
            // 0.49 s.
            scaleVector.x -= 1f * Time.deltaTime;
            scaleVector.y -= 1f * Time.deltaTime;
            scaleVector.z -= 1f * Time.deltaTime;
            transform.localScale = scaleVector; //shrink the spore

            // Only x is checked. If the axes started unequal, y or z can go negative before the
            // spore is destroyed.
            if (transform.localScale.x < 0.01f) //after it has shrunk and exploded, it is destroyed
            {
                Destroy(gameObject);
            }
        }
    }
}
