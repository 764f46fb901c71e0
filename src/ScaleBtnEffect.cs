/*
 * Pulses the object's scale between its current size and 1.1 in an endless spring ping-pong loop.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",1.1f,"y",1.1f,"time", 0.7f ,"easetype", iTween.EaseType.spring,"loopType",iTween.LoopType.pingPong));
	
	}
}
