/*
 * Each frame, after Update, moves this object Shindo of the way from PosObj toward
 * CanvasCameraObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovePosScript : MonoBehaviour {
	public GameObject PosObj;
	public GameObject CanvasCameraObj;
	public float Shindo=0.2f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		Vector3 p = transform.position;
		// Example: with PosObj x at 0, camera x at 10 and Shindo 0.2, x becomes 2; Mathf.Lerp
		// clamps Shindo to 0..1.
		p.x = Mathf.Lerp (PosObj.transform.position.x, CanvasCameraObj.transform.position.x,Shindo);
		p.y = Mathf.Lerp (PosObj.transform.position.y, CanvasCameraObj.transform.position.y,Shindo);
		p.z = Mathf.Lerp (PosObj.transform.position.z, CanvasCameraObj.transform.position.z,Shindo);

		transform.position = p;


	}
}
