/*
 * Runs the start menu. It animates the title and the play and rate buttons into place, starts the
 * background music, and forces landscape orientation on every frame. Completion callbacks chain
 * the animations: the title then pulses, and both buttons get their looping effects.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Screen.fullScreen = false;
		StartMenuObjects();
		// The track only starts when it is not already playing, so an audio source that is already
		// running is not restarted from the beginning.
		if(!GameObject.Find("bgsound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("bgsound").GetComponent<AudioSource>().Play();
		}
	}

	public void StartMenuObjects()
	{
		// When this bounce-in finishes, nameefect runs and starts the title's looping pulse, which
		// begins after a one-second delay.
		iTween.ScaleTo(GameObject.Find("name"), iTween.Hash("x",1f,"y",1f,"time", 0.5f ,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","nameefect","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash("x",0.26f,"y",-1.470283f,"time", 1.0f ,"islocal",true,"easetype", iTween.EaseType.easeOutBack));
		// This tween starts 0.1 s after play's and finishes at 1.1 s, after play lands at 1.0 s.
		// Its completion callback, btneffect, therefore adds the looping button effects only once
		// both buttons are in place.
		iTween.MoveTo(GameObject.Find("rateus"), iTween.Hash("x",-1.27016f,"y",-2.295849f,"time", 1.0f ,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","btneffect","oncompletetarget",gameObject));
	}

	void nameefect()
	{
		iTween.ScaleTo(GameObject.Find("name"), iTween.Hash("x",0.6f,"y",0.6f,"time", 0.5f ,"delay",1.0f,"loopType",iTween.LoopType.pingPong,"easetype", iTween.EaseType.easeInBounce,"oncomplete", "","oncompletetarget",gameObject));
	}

	void btneffect()
	{
		GameObject.Find("play").AddComponent<jellyeffect>();
		GameObject.Find("rateus").AddComponent<ButtonEffect>();
	}

	void play()
	{
		Application.LoadLevel("Scene4");
	}
	
	void rateus()
	{
		TsAdsManager.RateUs();
	}
	 
	// Update is called once per frame
	void Update () {

		// Setting the orientation here means it is applied again on every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;

	}
}
