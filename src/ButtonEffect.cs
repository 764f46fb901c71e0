using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Tilted to one side first, so it rocks evenly between -5 and 5 degrees, forever.
		gameObject.transform.Rotate (new Vector3 (0, 0, -5));
		iTween.RotateTo(gameObject, iTween.Hash("z", 5f, "loopType", iTween.LoopType.pingPong, "speed", 20f, "easeType", iTween.EaseType.linear));
	}
}
