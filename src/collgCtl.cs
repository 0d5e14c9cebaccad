/*
 * Creates a short-lived marker that clears GM.isCollg as soon as it starts and destroys itself 0.3
 * s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collgCtl : MonoBehaviour
{
    void Start()
    {
        // Resets the flag the cats set on every collision.
        GM.isCollg = false;
        StartCoroutine(DestroyCollg());
    }

    void Update()
    {
        
    }
    IEnumerator DestroyCollg()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(gameObject);
    }
}
