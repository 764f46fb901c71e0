using UnityEngine;

public class tyrerot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Three full turns per loop at speed 300, repeating.
		iTween.RotateTo(gameObject, iTween.Hash("z", -1080f , "loopType", iTween.LoopType.loop, "speed", 300.0f, "easeType", iTween.EaseType.linear ));

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
