/*
 * Runs a truck scene as a chain of iTween completion callbacks: Start drives the truck in,
 * truckbtntrue unlocks the button, truckbtn scrolls the background, nextrack drives the truck out,
 * outobj drops the base, and endscene brings in the next arrow. Each tween names the next method
 * through "oncomplete" with this object as "oncompletetarget", so renaming a method breaks the
 * chain. The check flag is shared between nextrack and truckstop, and every object is located by
 * its scene name.
 */
using UnityEngine;

public class TruckSceneController : MonoBehaviour
{
    bool check;

    void Start()
    {
        // Starting false lets truckstop halt the scroll until nextrack sets the flag.
        check = false;
		// Pre-tilting each brush by the negative of its ping-pong target makes it sway
		// symmetrically, e.g. brush1 between -5 and +5 degrees and brush2 between -10 and +10.
		GameObject.Find ("brush1").transform.Rotate (new Vector3 (0, 0, -5));
		iTween.RotateTo (GameObject.Find ("brush1"), iTween.Hash (
			"z", 5f,
			"loopType", iTween.LoopType.pingPong,
			"speed", 50f,
			"easeType", iTween.EaseType.linear));
			
		GameObject.Find ("brush2").transform.Rotate (new Vector3 (0, 0, -10));
		iTween.RotateTo (GameObject.Find ("brush2"), iTween.Hash (
			"z", 10f,
			"loopType", iTween.LoopType.pingPong,
			"speed", 50f,
			"easeType", iTween.EaseType.linear));
        // The button stays disabled and half-transparent during the drive-in; truckbtntrue
        // restores both.
        GameObject.Find("truckbtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("base").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.5f);
        GameObject.Find("truckbtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        // With "speed" instead of "time", the drive's duration depends on how far the truck is
        // from x -6.6; arrival triggers truckbtntrue.
        iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash (		
			"x", -6.6f,		
			"speed",3.0f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "truckbtntrue",
			"oncompletetarget", gameObject));
		// The tyres loop without end until iTween.Stop is called on them.
		iTween.RotateTo(GameObject.Find("tyre1"),iTween.Hash(		
			"z", -1080f,
			"loopType",iTween.LoopType.loop,
			"speed",300.0f,
			"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("tyre2"),iTween.Hash(		
			"z", -1080f,
			"loopType",iTween.LoopType.loop,
			"speed",300.0f,
			"easeType",iTween.EaseType.linear));
		GameObject.Find ("trucksound").GetComponent<AudioSource> ().Play ();
	
    }

	void truckbtntrue(){ 
		GameObject.Find("truckbtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("base").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		// The base gets a ButtonEffect only now, once the truck has stopped.
		GameObject.Find("base").AddComponent<ButtonEffect>();
		GameObject.Find("truckbtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		iTween.Stop(GameObject.Find("tyre1"));
		iTween.Stop(GameObject.Find("tyre2"));
        // The int overload of Random.Range excludes its upper bound, so one of random1 through
        // random14 plays.
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		GameObject.Find ("trucksound").GetComponent<AudioSource> ().Stop ();
	}

	/// <summary>
	/// Scrolling the background to x -9.2 is what makes the truck look as if it is driving;
	/// nextrack runs when the scroll ends.
	/// </summary>
	void truckbtn(){
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash(		
			"x",-9.2f,
			"speed",3.0f,
			"easetype",iTween.EaseType.linear,
			"oncomplete","nextrack",
			"oncompletetarget",gameObject));

		iTween.RotateTo(GameObject.Find("tyre1"),iTween.Hash(		
			"z", -1080f,
			"loopType",iTween.LoopType.loop,
			"speed",300.0f,
			"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("tyre2"),iTween.Hash(		
			"z", -1080f,
			"loopType",iTween.LoopType.loop,
			"speed",300.0f,
			"easeType",iTween.EaseType.linear));
     GameObject.Find ("trucksound").GetComponent<AudioSource> ().Play ();
	}	

	/// <summary>
	/// This halts the scroll, tyres and sound only while check is false, so once nextrack has run
	/// it does nothing.
	/// </summary>
	void truckstop(){
		if (check == false) {
			GameObject.Find ("trucksound").GetComponent<AudioSource> ().Stop ();
			iTween.Stop (GameObject.Find ("bg"));
			iTween.Stop (GameObject.Find ("tyre1"));
			iTween.Stop (GameObject.Find ("tyre2"));
		}
	}

	/// <summary>
	/// The truck leaves toward x 3.79 and outobj follows, while the button is locked and dimmed
	/// again so it can't restart the scroll.
	/// </summary>
	void nextrack(){
		GameObject.Find ("trucksound").GetComponent<AudioSource> ().Play ();
			
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash(		
			"x",3.79f,		
			"speed",3.0f,
			"easetype",iTween.EaseType.linear,
			"oncomplete","outobj",
			"oncompletetarget",gameObject));
		GameObject.Find("truckbtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("base").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.5f);
		GameObject.Find("truckbtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
		iTween.Stop(GameObject.Find("base"));
		check = true;
	}

	/// <summary>
	/// The drop uses a fixed one-second duration, then endscene runs; the tyres and engine sound
	/// stop at the same moment.
	/// </summary>
	void outobj(){
		iTween.MoveTo(GameObject.Find("base"), iTween.Hash(		
			"y",-5.36f,		
			"time",1.0f,
			"easetype",iTween.EaseType.linear,
			"oncomplete","endscene",
			"oncompletetarget",gameObject));
		iTween.Stop(GameObject.Find("tyre1"));
		iTween.Stop(GameObject.Find("tyre2"));
        GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
	}

	public void showad(){
		TsAdsManager.ShowAdmobInterstitial();
	}
    /// <summary>
    /// The interstitial is requested first, then the next arrow bounces in and nexteffect gives it
    /// its arrow effect.
    /// </summary>
    public void endscene()
    {
		showad ();
		 iTween.MoveTo(GameObject.Find("next"), iTween.Hash(		
			"x",-1.38f,		
			"y",0.3f,
			"time",1.0f,
			"easetype",iTween.EaseType.easeOutBounce,
			"oncomplete","nexteffect",
			"oncompletetarget",gameObject));
            GameObject.Find("lastpar2").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("task4").GetComponent<AudioSource> ().Play ();
			GameObject.Find("lastpar7").GetComponent<ParticleSystem>().Play();

    }

    void nexteffect()
    {
        GameObject.Find("next").AddComponent<LeftArrowEffect>();
    }

    void next(){
        // Loads Scene2 by name.
        Application.LoadLevel("Scene2");

    }


    // Update is called once per frame
    void Update()
    {
        // Reasserting the orientation every frame keeps the screen in landscape-left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }
}
