using UnityEngine;

public class scale2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Stretches to 0.85 wide and back every 0.8 s with a spring ease, looping.
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.85f,"y",1f,"time", 0.8f ,"easetype", iTween.EaseType.spring,"loopType",iTween.LoopType.pingPong,"oncomplete","scaleeffect","oncompletetarget",gameObject));
		
	}
	void scaleeffect()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",1f,"y",0.85f,"time", 0.8f ,"easetype", iTween.EaseType.spring,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
