using UnityEngine;

public class FPS : MonoBehaviour {

	public UILabel label;
	int frames = 0;
	float time = 0;

	// Use this for initialization
	void Start () {
		if (label == null)
		{
			label = GetComponent<UILabel>();
		}
		 time = Time.time;
		 label.text = "fps: " + 30.ToString();
	}
	
	// Update is called once per frame
	void Update () {

		// Shows the frames counted over each window of at least one second; the first second shows
		// a fixed 30.
		if (Time.time - time >= 1.0f)
		{
			label.text = "fps: " + frames.ToString();
			time = Time.time;
			frames = 0;
		}
		frames ++;
	}
}
