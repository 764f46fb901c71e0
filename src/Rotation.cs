using UnityEngine;

public class Rotation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
		gameObject.transform.Rotate( new Vector3 (0, 0, 5));
		
		// A single long spin to -15000 degrees with no loop type, so it stops once reached.
		iTween.RotateTo(gameObject, iTween.Hash("z", -15000f, "speed", 20.0f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
