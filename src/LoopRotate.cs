using UnityEngine;

public class LoopRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate( new Vector3 (0, 0, 0));
		// Turns to -1080 degrees (three full turns) at speed 45, then restarts.
		iTween.RotateTo(gameObject, iTween.Hash("z", -1080f , "loopType", iTween.LoopType.loop, "speed", 45.0f, "easeType", iTween.EaseType.linear ));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
