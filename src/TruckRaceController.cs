/*
 * Moves a truck sprite to the right each frame while a race flag is set, and ends the scene once
 * it passes a fixed x position. truckright sets the flag and starts the sound, tyre spin and
 * camera pan. truckstop clears the flag and pauses those effects, so the two calls alternate.
 * Update runs the end sequence only once, guarded by checktruck, and endscene chains through
 * iTween callbacks to nexteffect.
 */
using UnityEngine;

public class TruckRaceController : MonoBehaviour
{
	public float speed;
	private bool race, checktruck;

	void Start ()
	{
		speed = 2.0f;
	}
		
	void truckright ()
	{
		race = true;
		GameObject.Find("trucksound").GetComponent<AudioSource>().Play();

		for(int i=1;i<=2;i++)
			iTween.RotateTo (GameObject.Find("newtyre"+i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 500f, "easeType", iTween.EaseType.linear));

		// The camera tween is created only the first time. Later calls resume the tween that
		// truckstop paused, so the pan continues instead of restarting with its 5 second delay.
		if(!GameObject.Find ("tk2dCamera").GetComponent<iTween>())
		{
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 4.75f, "time", 4f, "delay", 5f, "islocal", true, "easetype",  iTween.EaseType.linear, "oncomplete", "", "oncompletetarget",this.gameObject));
		}
		else
		{
		  iTween.Resume (GameObject.Find ("tk2dCamera"));
		}
	}
		
	void truckstop ()
	{
		GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();
		race = false;
		for(int i=1;i<=2;i++)
			iTween.Stop (GameObject.Find("newtyre"+i));
		// Pausing rather than stopping keeps the camera tween component alive for truckright to
		// resume.
		iTween.Pause (GameObject.Find ("tk2dCamera"));
	}

	public void endscene ()
	{
		iTween.MoveTo(GameObject.Find ("truckbg"), iTween.Hash("y", -5.06f,"z", 7f,"time",1f,"islocal",true,"easetype", iTween.EaseType.linear, "oncomplete", "truckbgtrue", "oncompletetarget", this.gameObject));

		// After this 1 second move finishes, iTween calls nexteffect on this object.
		iTween.MoveTo(GameObject.Find ("next"), iTween.Hash("x", 5.336606f,"y", -1.803867f,"time",1f,"easetype", iTween.EaseType.easeInCubic, "oncomplete", "nexteffect", "oncompletetarget", this.gameObject));

		GameObject.Find("lastpar2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
		GameObject.Find("lastpar7").GetComponent<ParticleSystem>().Play();
	}
	void nexteffect ()
	{
		GameObject.Find ("next").AddComponent <LeftArrowEffect> ();
	}

	void next ()
	{
		Application.LoadLevel("Scene10");
	}


	/// <summary>
	/// Update this instance.
	/// </summary>

	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// checktruck makes this branch run once, since the truck stays past x 12.
		if(GameObject.Find ("newtruck").transform.localPosition.x >= 12.00f && !checktruck)
		{
			race = false;
			// The integer overload excludes the upper bound, so this picks random1 to random14.
			GameObject.Find ("random"+Random.Range (1,15)).GetComponent<AudioSource>().Play();
			// Moving the truck far away hides it off-screen.
			GameObject.Find("newtruck").transform.localPosition = new Vector2(100.00f,100.00f);
			GameObject.Find ("truckright").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("truckright").GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,0.5f);
			checktruck = true;
			GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();

			iTween.Stop (GameObject.Find ("truckbg"));
			endscene ();
		}
		if(race)
		{
			// Scaling by deltaTime makes speed units per second, regardless of frame rate.
			GameObject.Find ("newtruck").transform.Translate (Vector3.right * speed * Time.deltaTime);
		}
	}
}
