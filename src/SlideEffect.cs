using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
	
	/// <summary>
	/// Shared by every instance. It is cleared when a slide starts and set again by rotateDone.
	/// </summary>
	public static bool isSlideEffectDone = true;
	float angle = 0;
	float time = 0;
	float speed = 0;
	string axis = "";
	
	public SlideEffect(float angle, float time, float speed, string axis)
	{
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

	// Use this for initialization
	void Start () {
	
	}

	IEnumerator slideEffect (float angle, float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.RotateTo(this.gameObject, iTween.Hash(axis, angle,"time",time,"speed",speed,"onComplete","rotateDone"
		                                             ,"onCompleteTarget",this.gameObject));
		
		// Lets the tween run for the given time, and on until rotateDone, as a given speed overrides
		// the time, before this component removes itself.
		yield return new WaitForSeconds(time);
		while(!isSlideEffectDone)
			yield return null;

		Destroy(gameObject.GetComponent<SlideEffect>());
	}
	
	public static void  rotateDone()
	{
		isSlideEffectDone = true;
	}

	~SlideEffect()
	{
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
