/*
 * Runs a staged mini-game as a chain of iTween tweens, each naming its next step in "oncomplete"
 * on this object: a wood bundle drops and shakes three times, the controls and hook slide in, the
 * player steers the hook to carry four items one by one onto matching hints, then a truck drive
 * ends the scene. Update does the per-frame work: holding landscape orientation, panning the
 * camera after the hook, detecting an item within 0.6 units of its hint, and driving the truck to
 * the finish. The flags check, cameramove, race and checktruck decide which of those Update steps
 * run.
 */
using UnityEngine;

public class HookSceneController : MonoBehaviour
{       					
	/// <summary>
	/// From a successful placement until the next hukmovein this is true; meanwhile stop() leaves
	/// the hook moving and Update tests no further placements.
	/// </summary>
	bool check;
	/// <summary>
	/// Counts woodDG calls: 1 to 3 pick wooditem1 to wooditem3, and 4 ends the shaking.
	/// </summary>
	int counter;
	/// <summary>
	/// While false, Update pans the camera after the hook; it is false only between hukmovein and
	/// the last item's reset.
	/// </summary>
	bool cameramove;
	/// <summary>
	/// 1-based number of the current item and hint; it passes 4 once the last item is placed.
	/// </summary>
	int hukcounter;
	public GameObject mask;
	public float speed ;
	/// <summary>
	/// While true, Update moves newtruck right by speed units per second.
	/// </summary>
	bool race ;
	/// <summary>
	/// Turns true once the truck reaches the finish, so the end sequence runs a single time.
	/// </summary>
	bool checktruck;
	void Start()
	{                
		checktruck = false;
		race = false;
		speed = 2.0f;

		hukcounter=1;
		// The drop ends by calling woodDG, which starts the rest of the chain.
		iTween.MoveTo(GameObject.Find("woodbundle"), iTween.Hash("y", -1.11743598f ,"time",1f,"easetype",iTween.EaseType.spring,"oncomplete","woodDG","oncompletetarget",this.gameObject));
		check=false;
		cameramove=true;

		// The truck button and road stay dimmed and inert until truckbgtrue shows them.
		GameObject.Find ("truckright").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("truckright").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		GameObject.Find ("road").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
				
		mask.SetActive(false);

		// Steering buttons start disabled; btntrue enables them once the hook is in place.
		btnfalse();
	}

	public void woodDG()
	{
		// Each call is one tween completion: calls 1 to 3 shake a wood item, the 4th sends the
		// bundle away.
		counter++;
		// Random.Range with int bounds excludes the upper one, so this picks random1 to random14.
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		if(counter<=3)
		{
			GameObject.Find ("wooditem"+counter).AddComponent<WeldingDragEffect>();	
			
			// The first call adds jellyeffect; later calls resume the bundle's existing iTween
			// instead of adding a second one.
			if(!GameObject.Find ("woodbundle").GetComponent<jellyeffect>())
			{
				GameObject.Find ("woodbundle").AddComponent<jellyeffect>();	
			}
			else
			{
				iTween.Resume(GameObject.Find("woodbundle"));
			}
		}
		else
		{
			// After the third item the bundle slides down off screen and the chain continues with
			// controllersmove.
			iTween.MoveTo(GameObject.Find("woodbundle"), iTween.Hash("y", -4.22f ,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","controllersmove","oncompletetarget",this.gameObject));
		}
	}

	void controllersmove()
	{                
		iTween.MoveTo(GameObject.Find("layer"), iTween.Hash("y", -2.240549f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","hukmovein","oncompletetarget",this.gameObject));
	}

	void hukmovein()
	{          
		// Arrival calls btntrue. Clearing check re-arms placement detection in Update, and
		// clearing cameramove hands the camera to Update.
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("x" , 8.81f ,"y", 0.11f,"speed",10f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","btntrue","oncompletetarget",this.gameObject));   
		check=false;
		cameramove=false;
	}

	void btntrue()
	{              
		GameObject.Find("left").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("right").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("up").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("down").GetComponent<tk2dButton>().enabled=true;
				
		GameObject.Find("left").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("right").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("up").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("down").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

		// The current item's hint shows at 0.7 alpha; Update raises it to full alpha when the item
		// lands there.
		GameObject.Find ("hint"+hukcounter).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f,0.7f);
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	void btnfalse()
	{        
		// Called on each placement so the hook can't be steered while resethuk1 moves it.
		GameObject.Find("left").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("right").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("up").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("down").GetComponent<tk2dButton>().enabled=false;
		
		GameObject.Find("left").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		GameObject.Find("right").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		GameObject.Find("up").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		GameObject.Find("down").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
	}

	void left()
	{                
		// Each direction tweens the hook toward a fixed local bound at speed 3; the empty
		// oncomplete chains nothing, so motion lasts until stop() or the bound.
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("x" , -7.55f ,"speed",3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));   
	}
	
	void right()
	{      
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("x" , 7.81f ,"speed",3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));   
	}

	void up()
	{     
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("y" , 2.94f ,"speed",3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));   
	}

	void down()
	{    
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("y" , 0.2324605f ,"speed",3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));   	
	}

	void stop()
	{         
		// During a reset (check true) the hook's tween is kept so the reset chain reaches
		// resethuk2.
		if(!check)
		{
			iTween.Stop(GameObject.Find("huk"));
		}
	}
	void resethuk1()
	{               
		iTween.MoveTo(GameObject.Find("huk"), iTween.Hash("x" , 14.36f ,"y",1.58f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","resethuk2","oncompletetarget",this.gameObject));
	}

	void resethuk2()
	{             
		// Example: after item1 lands, hukcounter goes from 1 to 2, item2 is parented to the hook
		// so it travels with it, and hukmovein brings the hook back.
		hukcounter++;
		if(hukcounter<=4)
		{			
			GameObject.Find ("item"+hukcounter).transform.parent= GameObject.Find ("huk").transform ;
			hukmovein();
		}
		else
		{			
			// After the fourth item (hukcounter 5) the hook and layer slide down, the camera
			// returns to x -4.18, and its arrival starts truckbg.
			iTween.MoveTo(GameObject.Find("huk"),iTween.Hash("y", -4.65f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","weldingmovein","oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find("layer"),iTween.Hash("y", -5.34f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));
			GameObject.Find ("random" + Random.Range(1,15)).GetComponent<AudioSource>().Play();

			// Setting cameramove stops Update's hook-following so it does not compete with this
			// camera tween.
			cameramove=true;
			iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x" , -4.18f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","truckbg","oncompletetarget",this.gameObject));

		}

	}

	void truckbg()
	{		
		iTween.MoveTo(GameObject.Find("truckbg"), iTween.Hash("y" , -2.19320011f ,"z",7f,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","truckbgtrue","oncompletetarget",this.gameObject));	
	}

	void truckbgtrue()
	{
		// The drive button, mask and road appear only once the truck background is in place.
		GameObject.Find ("truckright").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find ("truckright").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		mask.SetActive(true);
		GameObject.Find ("road").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find ("random" + Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find("truckbg").AddComponent<ButtonEffect>();
	}

	void truckright()
	{
		race=true;
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();
		for(int i=1;i<=3;i++)
		{	
			iTween.RotateTo(GameObject.Find ("newtyre"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		// With no iTween on the camera yet, a 4 s pan to x 4.75 starts after a 5 s delay;
		// otherwise the pan paused by truckstop resumes.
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
		for(int i=1;i<=3;i++)
		{
			iTween.Stop(GameObject.Find ("newtyre"+i));
		}
		// Pausing rather than stopping keeps the camera's iTween so truckright can resume it.
		iTween.Pause (GameObject.Find ("tk2dCamera"));
		
	}
	public void endscene()
	{	
		// The next arrow's bounce-in ends by adding LeftArrowEffect, which leads to next().
		iTween.MoveTo(GameObject.Find("truckbg"), iTween.Hash("y" , -5.06f ,"z",7f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));	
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
		Application.LoadLevel ("Scene6");
	}
	
	void Update () 
	{
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		
		// Parking the truck at (100,100) keeps its x past 11.5, so checktruck is what keeps this
		// block from running again.
		if(GameObject.Find ("newtruck").transform.localPosition.x >= 11.5f && checktruck==false)
		{
			race=false;
			mask.SetActive(false);
			GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
			GameObject.Find("newtruck").transform.localPosition  = new Vector2(100,100);
			GameObject.Find ("truckright").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find ("truckright").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
			checktruck=true;
			GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();
			iTween.Stop(GameObject.Find("truckbg"));
			
			endscene();
		}
		
		if(race)
			GameObject.Find("newtruck").transform.Translate(Vector3.right * speed * Time.deltaTime);	
		
		
		if(cameramove==false)
		{
			// Local hook x of 0.3 or more pans the camera to 4.75; anything less pans to -4.18.
			if(GameObject.Find ("huk").transform.localPosition.x >= 0.3f)
			{
				iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x" , 4.75f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));
			}
			else
			{
				iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x" , -4.18f ,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));
			}
		}

		for(int i=1;i<=4;i++)
		{
			// Item i must lie inside an open 1.2 by 1.2 world-space box around hint i. Example: a
			// hint at (2, 1) accepts an item at (2.5, 0.5) but not at (2.6, 1).
			if(GameObject.Find ("item"+i)  && check==false)
			{	

				if(GameObject.Find ("item" + i).transform.position.x > GameObject.Find ("hint"+i).transform.position.x-0.6f)
				{
					if(GameObject.Find ("item" + i).transform.position.y > GameObject.Find ("hint"+i).transform.position.y-0.6f)
					{
						if(GameObject.Find ("item" + i).transform.position.x < GameObject.Find ("hint"+i).transform.position.x+0.6f)
						{
							if(GameObject.Find ("item" + i).transform.position.y < GameObject.Find ("hint"+i).transform.position.y+0.6f)
							{
								// The placed item is moved far away rather than destroyed, so Find
								// still returns it but it cannot match again.
								GameObject.Find ("item" + i).transform.localPosition = new Vector2(200,200);
								GameObject.Find ("hint"+i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f,1f);
								// The hint is lifted 0.3 above its resting y, then bounces back
								// to it.
								float hinty = GameObject.Find ("hint" + i).transform.localPosition.y;
								GameObject.Find ("hint"+i).transform.localPosition = new Vector3 (GameObject.Find ("hint"+i).transform.localPosition.x,hinty+0.3f,-1);
								iTween.MoveTo(GameObject.Find("hint"+i),iTween.Hash("y", hinty ,"time",0.5f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
								GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
								btnfalse();
								resethuk1();
								// Once set, later iterations in this frame skip matching; it holds
								// until hukmovein clears it.
								check=true;
							}
						}
					}
				}
			}
		}				
	}
}
