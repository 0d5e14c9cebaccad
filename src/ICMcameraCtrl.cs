/*
 * Eases a camera toward a point fixed once at Start, 0.2 right of and 1.5 above the CAT-tagged
 * object, while easing orthographic size toward 4.
 */
using UnityEngine;

public class ICMcameraCtrl : MonoBehaviour {

    private GameObject Cat;
    private Vector3 Cv;
	private Camera cam;
	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera>();
		Cat = GameObject.FindWithTag("CAT");
		Cv = new Vector3(Cat.transform.position.x+0.2f, Cat.transform.position.y + 1.5f, Cat.transform.position.z);

	}
	
	void LateUpdate ()
    {
		transform.position = Vector3.Lerp(transform.position, Cv, 2 * Time.smoothDeltaTime*10);
		transform.Translate(0,0,-10);
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, 4,  Time.smoothDeltaTime*10);
	}
}
