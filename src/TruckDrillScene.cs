/*
 * Runs a two-stage scene. First a crane truck carries four mud loads away, one per press. Then a
 * drilling machine breaks four stones, and a "next" arrow leads to Scene3. Almost every step is an
 * iTween tween whose oncomplete string names the next method on this object, so the order of play
 * is a chain of callbacks rather than a state machine. rightcounter and drillcounter pick each
 * step's targets, and the callback names in those strings must match the method names exactly.
 * Scene objects are found by name on every use, and GameObject.Find returns null for a renamed or
 * inactive object, which makes that step throw.
 */
using UnityEngine;

public class TruckDrillScene : MonoBehaviour 
{
	/// <summary>
	/// These static fields keep their values across scene loads and are shared by every instance,
	/// which is why Start sets all three back to zero.
	/// </summary>
	public static int leftcounter;
	/// <summary>
	/// Counts mud loads, 1 to 4, and is raised in rightdown. It chooses the mud pile and the
	/// crane's destination, and at 4 it hands control to the drill stage instead of resetcrain.
	/// </summary>
	public static int rightcounter;
	public static int counter;
	/// <summary>
	/// Latch for the one-time camera pan in Update, so the pan starts at most once per scene load.
	/// </summary>
	bool check;
	/// <summary>
	/// Number of drill rounds begun. drillbtnfalse raises it before the machine moves, so it reads
	/// 1 during the first cut and 4 during the last one.
	/// </summary>
	int drillcounter;

	/// <summary>
	/// Sets the opening state: the aright, right and drill buttons are disabled, the two arrows are
	/// dimmed to half alpha, and dr1 is fully opaque.
	/// </summary>
	void Start () 
	{
		drillcounter = 0;
		check = false;
		counter=0;
		leftcounter=0;
		rightcounter=0;
		GameObject.Find("aright").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("aright").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);

		GameObject.Find("right").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("right").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);

		GameObject.Find("dr1").GetComponent<tk2dSprite>().color= new Color (1f,1f,1f,1f);

		GameObject.Find("drillbtn").GetComponent<tk2dButton>().enabled=false;
		// With int arguments Random.Range excludes the upper bound, so this plays one of random1
		// through random14. The same pattern recurs at later steps.
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();

		TsAdsManager.InitializeAdmobInterstitial();
	}

	/// <summary>
	/// Handles one crane unload. It plays crainani's "ani" clip, disables and dims the right
	/// button, hides dr2 and picks the pile from rightcounter: press 1 uses mud4/mudshow4 and press
	/// 4 uses mud1/mudshow1. Only the mudshow spring tween carries an oncomplete, so crainmoveback
	/// fires once, about 1.1 s after the call (0.6 s delay plus 0.5 s). Once rightcounter passes 4,
	/// no branch matches and no tween starts.
	/// </summary>
	void rightdown()
	{
	
		GameObject.Find ("crainani").GetComponent<tk2dSpriteAnimator>().Play("ani");
		GameObject.Find("right").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("right").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);

		GameObject.Find("dr2").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0f);
		// The increment comes before the checks, so the first call matches rightcounter==1.
		rightcounter++;
		if(rightcounter==1){
		// Squashes mud4 to 0.4 and then scales it back to 1. Neither of these two tweens has a
		// callback.
		iTween.ScaleTo(GameObject.Find ("mud4"),iTween.Hash("x",0.4f,"y",0.4f,"time",0.1f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
		iTween.ScaleTo(GameObject.Find ("mud4"),iTween.Hash("x",1f,"y",1f,"time",0.25f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
		iTween.ScaleTo(GameObject.Find ("mudshow4"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.spring,"oncomplete","crainmoveback","oncompletetarget",this.gameObject));
		}
		if(rightcounter==2){
			iTween.ScaleTo(GameObject.Find ("mud3"),iTween.Hash("x",0.4f,"y",0.4f,"time",0.1f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mud3"),iTween.Hash("x",1f,"y",1f,"time",0.25f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mudshow3"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.spring,"oncomplete","crainmoveback","oncompletetarget",this.gameObject));
		}
		if(rightcounter==3){
			iTween.ScaleTo(GameObject.Find ("mud2"),iTween.Hash("x",0.4f,"y",0.4f,"time",0.1f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mud2"),iTween.Hash("x",1f,"y",1f,"time",0.25f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mudshow2"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.spring,"oncomplete","crainmoveback","oncompletetarget",this.gameObject));
		}
		if(rightcounter==4){
			iTween.ScaleTo(GameObject.Find ("mud1"),iTween.Hash("x",0.4f,"y",0.4f,"time",0.1f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mud1"),iTween.Hash("x",1f,"y",1f,"time",0.25f,"delay",0.3f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo(GameObject.Find ("mudshow1"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.spring,"oncomplete","crainmoveback","oncompletetarget",this.gameObject));
		}


	}
	/// <summary>
	/// Sends the crane to the unload spot for the current load, with wheels t1 and t2 spinning.
	/// Loads 1 and 2 go to x 13.44 and load 3 goes to x 4.81, and each of these ends in resetcrain.
	/// Load 4 reverses the wheel direction and drives to x -12.3, ending in drillscenario instead.
	/// </summary>
	void crainmoveback()
	{
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();
		if(rightcounter<=2){
				

		// The move is set by speed rather than time, so its duration grows with distance. For
		// example, a 4.29-unit trip from 9.15 to 13.44 takes about 1.43 s at speed 3.
		iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",13.44f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","resetcrain"
			,"oncompletetarget",this.gameObject));
		
		for(int i=1;i<=2;i++)
		{
			// A looping RotateTo never completes on its own, so the wheels turn until iTween.Stop
			// is called on them. Negative z targets turn them one way and positive targets the
			// other way.
			iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}}
		if(rightcounter==3){
			iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",4.81f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","resetcrain"
				,"oncompletetarget",this.gameObject));
			
			for(int i=1;i<=2;i++)
			{
				iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
			}}
		if(rightcounter==4)
		{
			for(int i=1;i<=2;i++)
			{
				iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
			}
			iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",-12.3f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","drillscenario"
				,"oncompletetarget",this.gameObject));
		}

	}
	/// <summary>
	/// Runs when the crane reaches the unload spot. It halts the move and wheel tweens, swaps
	/// crainani to the hd3 sprite and hides the delivered mudshow pile. It then drives back with
	/// the wheels reversed, to x 9.15 after loads 1 and 2 or to x -0.28 after load 3, and ends in
	/// btntrue. Load 4 routes to drillscenario and never arrives here, so there is no branch for
	/// it.
	/// </summary>
	void resetcrain()
	{
		// Stopping first ends the looping wheel spin before the opposite spin is started below.
		iTween.Stop(GameObject.Find ("crain"));
		for(int i=1;i<=2;i++)
		{
			iTween.Stop(GameObject.Find ("t"+i));
		}
		GameObject.Find ("crainani").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("crainani").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("hd3"));
		for(int i=1;i<=2;i++)
		{
			iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		if(rightcounter==1)
			{
			// Assigning a Vector2 to localScale also sets z to 0, which collapses the pile
			// completely.
			GameObject.Find("mudshow4").transform.localScale=new Vector2 (0f,0f);
			iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",9.15f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","btntrue"
				,"oncompletetarget",this.gameObject));
			}
		if(rightcounter==2)
		{
			GameObject.Find("mudshow3").transform.localScale=new Vector2 (0f,0f);
			iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",9.15f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","btntrue"
				,"oncompletetarget",this.gameObject));
		}
		if(rightcounter==3)
		{
			GameObject.Find("mudshow2").transform.localScale=new Vector2 (0f,0f);
			iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",-0.28f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","btntrue"
				,"oncompletetarget",this.gameObject));
		}
	}

	/// <summary>
	/// Ends a crane round. It stops the crane and wheels, enables and brightens aleft, restores
	/// dr1, turns crainani's BoxCollider back on, silences the truck and plays a random clip.
	/// </summary>
	void btntrue(){
		
		GameObject.Find("dr1").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,1f);
		GameObject.Find("aleft").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("aleft").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,1f);
		iTween.Stop(GameObject.Find ("crain"));
		for(int i=1;i<=2;i++)
		{
			iTween.Stop(GameObject.Find ("t"+i));
		}
		GameObject.Find("crainani").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("trucksound").GetComponent<AudioSource>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Drives the crane to x 7.55 with the wheels turning. On arrival tyrestop stops only the
	/// wheels. Unlike left, this method starts no truck sound.
	/// </summary>
	void right()
	{

		for(int i=1;i<=2;i++)
		{
			iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		
		
		iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",7.55f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","tyrestop"
			,"oncompletetarget",this.gameObject));

	}
	/// <summary>
	/// Mirrors right: it drives toward x -4.2 with the wheels turning the opposite way, and it also
	/// starts the truck sound.
	/// </summary>
	void left()
	{

		
		for(int i=1;i<=2;i++)
		{
			iTween.RotateTo(GameObject.Find ("t"+i),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		
		
		iTween.MoveTo(GameObject.Find ("crain"),iTween.Hash("x",-4.2f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","tyrestop"
			,"oncompletetarget",this.gameObject));
		
		
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Halts the crane wherever it is, together with the wheel spin and the truck sound.
	/// </summary>
	void stop()
	{

		iTween.Stop(GameObject.Find ("crain"));
		for(int i=1;i<=2;i++)
		{
			iTween.Stop(GameObject.Find ("t"+i));
		}

		GameObject.Find ("trucksound").GetComponent<AudioSource>().Stop();
	}
	/// <summary>
	/// Stops only the wheel spins, because by this point the crane's MoveTo has already reached its
	/// target.
	/// </summary>
	void tyrestop()
	{
		for(int i=1;i<=2;i++)
		{
			iTween.Stop(GameObject.Find ("t"+i));
		}
	}
	/// <summary>
	/// Disables both arrow buttons, aleft and aright, and dims them to half alpha.
	/// </summary>
	void secondbtnfalse()
	{
		GameObject.Find("aleft").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("aleft").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);
		GameObject.Find("aright").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("aright").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);
	}
	/// <summary>
	/// Starts the drill stage after the fourth load. bg (2) is placed under Scene2 and then pulled
	/// down to y -5 with easeInBack. This MoveTo is not islocal, so the target is a world position
	/// whatever the new parent is. dillbtnmovein runs when the move ends.
	/// </summary>
	void drillscenario()
	{
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("bg (2)").transform.parent=GameObject.Find ("Scene2").transform;
		iTween.MoveTo(GameObject.Find ("bg (2)"),iTween.Hash("y",-5f,"time",1f,"easetype",iTween.EaseType.easeInBack,"oncomplete","dillbtnmovein","oncompletetarget",this.gameObject));

	}
	void dillbtnmovein()
	{
		// Brings the drill button in to y 0.7616 with an easeOutBack overshoot, then starts round
		// one through drillbtnfalse.
		iTween.MoveTo(GameObject.Find ("drillbtn"),iTween.Hash("y",0.7615973f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","drillbtnfalse","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Starts each drill round. It dims the drill button, raises drillcounter and drives the
	/// machine with wheels dtyre1 and dtyre2 spinning. The targets are x -9.18, -6.23, 0.8 and 4.3
	/// for rounds 1 to 4, and each round ends in drillbtntrue. Only the button's colour changes
	/// here, because the button is already disabled by Start or drillstart.
	/// </summary>
	void drillbtnfalse()
	{
		GameObject.Find("drillbtn").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);
		drillcounter++;
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();
		for(int i=1;i<=2;i++)
		{
			iTween.RotateTo(GameObject.Find ("dtyre"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		if(drillcounter==1)
		{
			iTween.MoveTo(GameObject.Find ("machine"),iTween.Hash("x",-9.18f,"speed",3f,"easetype",iTween.EaseType.linear,
				"oncomplete","drillbtntrue","oncompletetarget",this.gameObject));
		}
		if(drillcounter==2)
		{
			iTween.MoveTo(GameObject.Find ("machine"),iTween.Hash("x",-6.23f,"speed",3f,"easetype",iTween.EaseType.linear,
				"oncomplete","drillbtntrue","oncompletetarget",this.gameObject));
		}
		// In round 3 the machine move has no callback. drillbtntrue waits instead for the camera
		// pan to x 3.8, which ends 2.5 s after the call (0.5 s delay plus 2 s). A 7.03-unit
		// machine trip from x -6.23 takes about 2.34 s at speed 3, so the pan is the later of the
		// two and gates the button.
		if(drillcounter==3)
		{
			iTween.MoveTo(GameObject.Find ("machine"),iTween.Hash("x",0.8f,"speed",3f,"easetype",iTween.EaseType.linear,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash("x",3.8f,"time",2f,"delay",0.5f,"easetype",iTween.EaseType.linear,
				"oncomplete","drillbtntrue","oncompletetarget",this.gameObject));
		}
		if(drillcounter==4)
		{
			iTween.MoveTo(GameObject.Find ("machine"),iTween.Hash("x",4.3f,"speed",3f,"easetype",iTween.EaseType.linear,
				"oncomplete","drillbtntrue","oncompletetarget",this.gameObject));
		}
		}
	/// <summary>
	/// Runs when the machine arrives. It silences the truck, stops the wheel spin, brightens and
	/// enables the drill button and plays a random clip. AddComponent attaches a new ButtonEffect
	/// every round.
	/// </summary>
	void drillbtntrue(){
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Stop();
		GameObject.Find("drillbtn").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,1f);
		GameObject.Find("drillbtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("drillbtn").AddComponent<ButtonEffect>();
		for(int i=1;i<=2;i++)
		{
			  iTween.Stop(GameObject.Find ("dtyre"+i));
		}
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Runs one three-second cut. It stops tweens on the drill button and zeroes its rotation, then
	/// dims and disables the button until drillbtntrue. It plays cutpar and the machine sound and
	/// shakes drillpoint by looping a 0.1 s local move to y -1.96.
	/// </summary>
	void drillstart()
	{
		iTween.Stop(GameObject.Find ("drillbtn"));
		GameObject.Find("drillbtn").transform.localRotation=Quaternion.Euler(0f,0f,0f);
		GameObject.Find("cutpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("drillbtn").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0.5f);
		GameObject.Find("drillbtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("drillpoint"),iTween.Hash("y",-1.96f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find("drillpoint").AddComponent<ButtonEffect>();
		GameObject.Find ("machinesound").GetComponent<AudioSource>().Play();
		// Invoke finds the method by its name string, so renaming drillstop also means updating
		// this string.
		Invoke("drillstop",3f);
	}
	/// <summary>
	/// Ends the cut. It stops the particles, the machine sound and the drillpoint shaking, and
	/// returns drillpoint to its local rest pose at (-0.111, -1.838), with z set to 0 by the
	/// Vector2. It then hides the stone for the current drillcounter and bounces six fragments to
	/// fixed local spots over 1 s. Only the sixth fragment's tween has a callback, so the next step
	/// fires once.
	/// </summary>
	void drillstop(){
		GameObject.Find("cutpar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		iTween.Stop(GameObject.Find ("drillpoint"));
		GameObject.Find("drillpoint").transform.localRotation=Quaternion.Euler(0f,0f,0f);
		GameObject.Find("drillpoint").transform.localPosition=new Vector2 (-0.1112394f,-1.838f);
		GameObject.Find ("machinesound").GetComponent<AudioSource>().Stop();
		// Fragments a1–a6, b1–b6, c1–c6 and d1–d6 belong to rounds 1 to 4. Rounds 1 to 3 chain
		// back to drillbtnfalse for the next stone.
		if(drillcounter==1)
		{
			GameObject.Find("stone1").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0f);
			iTween.MoveTo(GameObject.Find ("a1"),iTween.Hash("x",-0.8152823f,"y",-0.06559753f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("a2"),iTween.Hash("x",-0.7370834f,"y",-0.3926121f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("a3"),iTween.Hash("x",0.1302161f,"y",-0.6769725f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("a4"),iTween.Hash("x",-0.4242864f,"y",-0.5703374f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("a5"),iTween.Hash("x",0.6989374f,"y",-0.4637023f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("a6"),iTween.Hash("x",0.8837719f,"y",-0.0229435f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete","drillbtnfalse","oncompletetarget",this.gameObject));
		}
		if(drillcounter==2)
		{
			iTween.MoveTo(GameObject.Find ("b1"),iTween.Hash("x",-0.8299999f,"y",-0.06559753f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("b2"),iTween.Hash("x",-0.7499998f,"y",-0.3926121f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("b3"),iTween.Hash("x",0.1200004f,"y",-0.6769725f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("b4"),iTween.Hash("x",-0.4399998f,"y",-0.5703374f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("b5"),iTween.Hash("x",0.6800003f,"y",-0.4637023f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("b6"),iTween.Hash("x",0.8700004f,"y",-0.0229435f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete","drillbtnfalse","oncompletetarget",this.gameObject));
			GameObject.Find("stone2").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0f);

		}
		if(drillcounter==3)
		{
			iTween.MoveTo(GameObject.Find ("c1"),iTween.Hash("x",-0.81f,"y",-0.06559753f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("c2"),iTween.Hash("x",-0.73f,"y",-0.3926121f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("c3"),iTween.Hash("x",0.14f,"y",-0.6769725f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("c4"),iTween.Hash("x",-0.42f,"y",-0.5703374f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("c5"),iTween.Hash("x",0.7f,"y",-0.4637023f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("c6"),iTween.Hash("x",0.89f,"y",-0.0229435f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete","drillbtnfalse","oncompletetarget",this.gameObject));
			GameObject.Find("stone3").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0f);
		}
		if(drillcounter==4)
		{
			iTween.MoveTo(GameObject.Find ("d1"),iTween.Hash("x",-0.91f,"y",-0.06559753f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("d2"),iTween.Hash("x",-0.83f,"y",-0.3926121f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("d3"),iTween.Hash("x",0.04f,"y",-0.6769725f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("d4"),iTween.Hash("x",-0.52f,"y",-0.5703374f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find ("d5"),iTween.Hash("x",0.6f,"y",-0.4637023f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
			// For the last stone, the sixth fragment hands off to outmachine instead of starting
			// another round.
			iTween.MoveTo(GameObject.Find ("d6"),iTween.Hash("x",0.79f,"y",-0.0229435f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,
				"oncomplete","outmachine","oncompletetarget",this.gameObject));
			GameObject.Find("stone4").GetComponent<tk2dSprite>().color=new Color (1f,1f,1f,0f);
		}
	}
	/// <summary>
	/// Drives the machine off to x 13.62 with its wheels spinning and the truck sound on, while the
	/// drill button slides down to y -5.39. endscene fires when the machine arrives.
	/// </summary>
	void outmachine()
	{

		
		for(int i=1;i<=2;i++)
		{
			iTween.RotateTo(GameObject.Find ("dtyre"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		}
		
		
		iTween.MoveTo(GameObject.Find ("machine"),iTween.Hash("x",13.62f,"speed",3f,"easetype",iTween.EaseType.linear,"oncomplete","endscene"
			,"oncompletetarget",this.gameObject));
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Play();

		iTween.MoveTo(GameObject.Find ("drillbtn"),iTween.Hash("y",-5.39f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));

	}
	/// <summary>
	/// Bounces the next arrow to (5.37, -1.23), plays lastpar2 and lastpar7 and the task4 and task5
	/// sounds, and silences the truck. nexteffect runs once the arrow lands.
	/// </summary>
	public void endscene(){
		iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("x",5.368329f,"y",-1.230028f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",this.gameObject));
		GameObject.Find("lastpar2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("lastpar7").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
		GameObject.Find ("trucksound").GetComponent<AudioSource>().Stop();
	}
	void nexteffect(){
		// Adds a LeftArrowEffect to the next arrow.
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		// Loads Scene3 by name, so that scene has to be included in the build settings.
		Application.LoadLevel ("Scene3");
	}

	/// <summary>
	/// Sets landscape-left orientation again every frame. Until check is set, it watches the
	/// crane's local x, and the first time x is 2 or less it pans the camera to x -4.42 over 2 s.
	/// </summary>
	void Update () 
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(!check){ if(GameObject.Find("crain").transform.localPosition.x<=2){
			iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash("x",-4.42f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",this.gameObject));
		   // Setting check right away keeps a fresh MoveTo from starting on every frame while the
		   // crane stays left of 2.
		   check=true;
		}}
	}
}
