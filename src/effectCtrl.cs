using UnityEngine;

public class effectCtrl : MonoBehaviour
{
    float r;
    private GameObject cat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        cat = GameObject.FindGameObjectWithTag("CAT");

        if(cat == null)
        {
            // No CAT-tagged object means scale 0.
            r = 0f;
        }
        else
        {
            // Scale shrinks as the cat rises. Example: y -3.4 gives 1, y -1.4 gives 0.6, and y 1.6
            // gives 0.
            r = 1f + (-3.4f - cat.transform.position.y) * 0.2f;
            
         }

        transform.localScale = new Vector3(r, r, r);
    }
}
