/*
 * Gives the object a squash-and-stretch wobble. First the width squashes to 0.9 in an elastic
 * ping-pong loop, then scaleeffect, the completion callback, starts a height squash to 0.9
 * instead.
 */
using UnityEngine;

public class jellyeffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.9f,"y",1f,"time", 0.3f ,"easetype", iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong,"oncomplete","scaleeffect","oncompletetarget",gameObject));
		
	}
	void scaleeffect()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",1f,"y",0.9f,"time", 0.8f ,"easetype", iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
