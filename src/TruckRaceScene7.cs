/*
 * Runs a level's drive-to-the-finish step: truckright starts the truck, its sound, two spinning
 * tyres and a delayed camera pan, and truckstop halts them and pauses the pan. Update moves the
 * truck while race is set; once its local x reaches 13, it stops the race, parks and dims
 * everything and calls endscene a single time under checktruck. The finish plays sounds, particles
 * and a bouncing next arrow, and next loads Scene8.
 */
using UnityEngine;

public class TruckRaceScene7 : MonoBehaviour
{
	public float speed ;
	bool race ;
	/// <summary>
	/// Not set in Start; as a bool field it starts false, which arms the finish check in Update.
	/// </summary>
	bool checktruck;
	void Start()
	{                
		GameObject.Find ("random" + Random.Range(1,15)).GetComponent<AudioSource>().Play();
		speed = 2.0f;
	}
	
	void truckright()
	{
		race=true;
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();
		for(int i=1;i<=2;i++)
		{	
			iTween.RotateTo(GameObject.Find ("newtyre"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		// The first press starts a 4 s camera pan to x 4.75 after a 5 s delay; later presses
		// resume the pan that truckstop paused.
		if(!GameObject.Find("tk2dCamera").GetComponent<iTween>())
		{
			iTween.MoveTo(GameObject.Find ("tk2dCamera"), iTween.Hash("x", 4.75f ,"time",4f, "delay",5f, "islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));
		}
		else
		{
			iTween.Resume (GameObject.Find ("tk2dCamera"));
		}
	}
	
	void truckstop()
	{
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Stop();
		race=false;
		for(int i=1;i<=2;i++)
		{
			iTween.Stop(GameObject.Find ("newtyre"+i));
		}
		// Pausing keeps the camera's iTween so truckright finds it and resumes.
		iTween.Pause (GameObject.Find ("tk2dCamera"));
		
	}
	public void endscene()
	{	
		iTween.MoveTo(GameObject.Find("truckbg"), iTween.Hash("y" , -5.06f ,"z",7f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","truckbgtrue","oncompletetarget",this.gameObject));	
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 5.33660603f,"y", -1.80386698f,"time",1f, "easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",this.gameObject));
		
		GameObject.Find("lastpar2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("task5").GetComponent<AudioSource>().Play();
		GameObject.Find ("task4").GetComponent<AudioSource>().Play();
		GameObject.Find("lastpar7").GetComponent<ParticleSystem>().Play();
	}
	
	void nexteffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next()
	{                
		Application.LoadLevel ("Scene8");
	}
	
	void Update () 
	{
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		
		// Parking the truck at (100,100) keeps its x past 13, so checktruck alone stops this block
		// from repeating.
		if(GameObject.Find ("newtruck").transform.localPosition.x >= 13f && checktruck==false)
		{
			race=false;
			GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
			GameObject.Find("newtruck").transform.localPosition  = new Vector2(100,100);
			GameObject.Find ("truckright").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find ("truckright").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
			checktruck=true;
			GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();
			iTween.Stop(GameObject.Find("truckbg"));
			endscene();
		}
		
		
		// At speed 2 the truck covers 2 units per second in its own x direction, scaled by frame
		// time.
		if(race)
			GameObject.Find("newtruck").transform.Translate(Vector3.right * speed * Time.deltaTime);	
	}
}
