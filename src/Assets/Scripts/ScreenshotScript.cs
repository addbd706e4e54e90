using UnityEngine;

public class ScreenshotScript : MonoBehaviour {
	public string Name = "Screenshot";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Each press overwrites the same file, Screenshot/<Name>.png.
		if (Input.GetKeyDown (KeyCode.A)) {
			Application.CaptureScreenshot ("Screenshot/"+Name + ".png");
		}
	
	}
}
