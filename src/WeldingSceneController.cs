/*
 * Runs a two-phase scene: first the arrow buttons steer the huk so the item it carries reaches its
 * matching hint, up to eight items in turn, and then the welding tool is moved through six
 * positions to be used. Control passes through iTween "oncomplete" callbacks and one Invoke:
 * hukmovein, btntrue, the player's moves, a match found in Update, resethuk1, resethuk2, and back
 * to hukmovein until the items run out. After that, weldingmovein and weldingDg alternate with
 * weldingstart and stoppar until endscene. Update also chooses the camera position from the huk's
 * x and the cameramove flag, and the check flag makes stop and the match test wait while the huk
 * resets.
 */
using UnityEngine;

public class WeldingSceneController : MonoBehaviour
{
    /// <summary>
    /// Index of the current item and hint, from 1 to 8; it reaches 9 when the item phase ends.
    /// </summary>
    int counter;
    /// <summary>
    /// Set true while the huk resets after a match and cleared by hukmovein; while set, stop and
    /// Update's match test do nothing.
    /// </summary>
    bool check;
    /// <summary>
    /// Counts calls to weldingmovein, and each count picks one of the six tool positions.
    /// </summary>
    int weldingcounter;
    /// <summary>
    /// While true, Update holds the camera at the left position.
    /// </summary>
    bool cameramove;


    // Use this for initialization
    void Start()
    {
        cameramove = false;
        weldingcounter = 0;
        check = false;
        counter = 1;
        // The huk moves in while the buttons stay locked; btntrue unlocks them when it arrives.
        hukmovein();
        btnfalse();
    }

    /// <summary>
    /// Brings the huk in to local x 7.63 and clears check, which turns matching and stopping back
    /// on for the new item.
    /// </summary>
    void hukmovein()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
                "x", 7.63f,
                "speed", 10f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "btntrue",
                "oncompletetarget", gameObject));
        check = false;
    }

    void btntrue()
    {
        GameObject.Find("left").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("right").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("up").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("down").GetComponent<tk2dButton>().enabled = true;

        GameObject.Find("left").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("right").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("up").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("down").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        // The target hint for the current item is drawn at half alpha; a match in Update sets it
        // back to full.
        GameObject.Find("hint" + counter).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);

        // The int overload of Random.Range excludes its upper bound, so one of random1 through
        // random14 plays.
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
    }

    void btnfalse()
    {
        GameObject.Find("left").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("right").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("up").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("down").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("left").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("right").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("up").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("down").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
    }

    /// <summary>
    /// The four direction methods each send the huk toward a fixed edge at speed 3, so a move keeps
    /// going until stop halts it or the edge is reached.
    /// </summary>
    void left()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
                "x", -7.55f,
                "speed", 3f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "",
                "oncompletetarget", gameObject));
    }
    void right()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
                "x", 7.06f,
                "speed", 3f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "",
                "oncompletetarget", gameObject));
    }
    void up()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
                "y", 2.94f,
                "speed", 3f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "",
                "oncompletetarget", gameObject));
    }

    void down()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
            "y", 0.2324605f,
            "speed", 3f,
            "islocal", true,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "",
            "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Stopping is ignored while check is set, so the reset tween started by a match can't be cut
    /// short.
    /// </summary>
    void stop()
    {
        if (check == false)
        {
            iTween.Stop(GameObject.Find("huk"));
        }
    }

    /// <summary>
    /// Carries the huk to local (14.36, 1.58) in one second, then resethuk2 picks the next step.
    /// </summary>
    void resethuk1()
    {
        iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
            "x", 14.36f,
            "y", 1.58f,
            "time", 1.0f,
            "islocal", true,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "resethuk2",
            "oncompletetarget", gameObject));
    }

    void resethuk2()
    {
        // With counter 1, this makes 2: item2 is parented to the huk so it travels with it, and
        // the loop repeats; when counter passes 8, the welding phase begins.
        counter++;
        if (counter <= 8)
        {
            GameObject.Find("item" + counter).transform.parent = GameObject.Find("huk").transform;

            hukmovein();
        }
        else {
		    // The huk and layer both slide down out of view, and the huk's arrival starts the
		    // first weldingmovein.
		    iTween.MoveTo(GameObject.Find("huk"), iTween.Hash(
			    "y", -4.65f,		
			    "time", 1.0f,
			    "islocal", true,
			    "easetype", iTween.EaseType.linear,
			    "oncomplete", "weldingmovein",
			    "oncompletetarget", gameObject));
		    iTween.MoveTo(GameObject.Find("layer"), iTween.Hash(
						    "y", -5.34f,		
						    "time", 1.0f,
						    "islocal", true,
						    "easetype", iTween.EaseType.linear,
						    "oncomplete", "",
						    "oncompletetarget", gameObject));
            GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
	    }
    }

    /// <summary>
    /// resethuk2 makes the first call and stoppar makes each later one, so calls 1 and 2 use the
    /// right-hand spot, calls 3 to 5 the left-hand spot, and call 6 moves the tool away and ends
    /// the scene.
    /// </summary>
    void weldingmovein(){
		weldingcounter++;
	    if(weldingcounter <= 2){
		    iTween.MoveTo(GameObject.Find("welding"), iTween.Hash(
			    "x",7.31f,
			    "y",1.24f,
			    "time",1.0f,
			    "islocal",true,
			    "easetype",iTween.EaseType.spring,            
			    "oncomplete","weldingDg",
			    "oncompletetarget",gameObject));
	    }
	    else if(weldingcounter >=3 && weldingcounter <= 5) {
            //camera move
            cameramove = true;
		    // Setting cameramove here makes Update pan the camera left to follow the tool; the
		    // one-second delay lets the spring motion play out before the tool moves.
		    iTween.MoveTo(GameObject.Find("welding"), iTween.Hash(
			    "x",-1.6f,
			    "y",-0.7f,
			    "time",1.0f,
			    "delay",1.0f,
			    "islocal",true,
			    "easetype",iTween.EaseType.spring,            
			    "oncomplete","weldingDg",
			    "oncompletetarget",gameObject));
	    }
	    else if(weldingcounter == 6){
		    iTween.MoveTo(GameObject.Find("welding"), iTween.Hash(		
			    "y",-4.57f,
			    "time",1.0f,
			    "delay",1.0f,
			    "islocal",true,
			    "easetype",iTween.EaseType.spring,            
			    "oncomplete","cameramoveback",
			    "oncompletetarget",gameObject));
	    }

    }

    /// <summary>
    /// Clearing cameramove lets Update return the camera to x 4.75, because the huk still sits at x
    /// 14.36 from resethuk1.
    /// </summary>
    void cameramoveback()
    {
        endscene();
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
        cameramove = false;
    }

    /// <summary>
    /// Readies the tool for dragging and enables weldingobj's collider; the jelly effect is added
    /// on the first call only, and later calls resume the tool's paused tweens.
    /// </summary>
    void weldingDg()
    {
        GameObject.Find("welding").AddComponent<WeldingDragEffect>();
        if (!(GameObject.Find("welding").GetComponent<jellyeffect>()))
        {
            GameObject.Find("welding").AddComponent<jellyeffect>();
        }
        else {
            iTween.Resume(GameObject.Find("welding"));
        }
        GameObject.Find("weldingobj").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// After two seconds stoppar ends the flare and sound and moves the tool to its next position.
    /// </summary>
    public void weldingstart()
    {
        GameObject.Find("Flare").GetComponent<ParticleSystem>().Play();
        GameObject.Find("weldingsound").GetComponent<AudioSource>().Play();
        Invoke("stoppar", 2.0f);
    }

    void stoppar()
    {
        GameObject.Find("Flare").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("weldingsound").GetComponent<AudioSource>().Stop();
        weldingmovein();
        GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// After a one-second delay the next arrow bounces in to local (5.2, 1.18), then nexteffect
    /// plays the completion sounds and particles.
    /// </summary>
    public void endscene()
    { 		
		 iTween.MoveTo(GameObject.Find("next"), iTween.Hash(
			"x",5.2f,
			"y",1.18f,
			"time",1.0f,
			"islocal",true,
			"delay",1.0f,			
			"easetype",iTween.EaseType.easeOutBounce,
			"oncomplete","nexteffect",
			"oncompletetarget",gameObject));
    }

    void nexteffect()
    {
        GameObject.Find("next").AddComponent<LeftArrowEffect>();
        GameObject.Find("task5").GetComponent<AudioSource>().Play();
        GameObject.Find("task4").GetComponent<AudioSource>().Play();
        GameObject.Find("lastpar7").GetComponent<ParticleSystem>().Play();
        GameObject.Find("lastpar2").GetComponent<ParticleSystem>().Play();
        
	}

    void next(){
		// Loads Scene5 by name.
		Application.LoadLevel("Scene5");			
	}

    // Update is called once per frame
    void Update()
    {
        // Reasserting the orientation every frame keeps the screen in landscape-left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

	// The camera tween is issued every frame: it pans right to x 4.75 when the huk is at x 0.3 or
	// beyond and cameramove is false, and otherwise it pans left to -4.18.
	if(GameObject.Find("huk").transform.localPosition.x >= 0.3f && cameramove == false){
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash(		
			"x", 4.75f,		
			"time", 1.0f,
			"islocal", true,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "",
			"oncompletetarget", gameObject));
	}
	else{
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash(
                "x", -4.18f,
                "time", 1.0f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "",
                "oncompletetarget", gameObject));
	}

	// Only item a is tested against hint a, so an item counts only when it reaches its own hint.
	for(int a=1; a <= 8; a++){
		if((GameObject.Find("item"+a)) && check == false){
			// These four tests accept a world position strictly inside a 1.2-unit square around
			// the hint, e.g. a hint at x 2.0 accepts item x values from 1.4 to 2.6, both ends
			// excluded.
			if(GameObject.Find("item"+a).transform.position.x > GameObject.Find("hint"+a).transform.position.x - 0.6f){
				if(GameObject.Find("item"+a).transform.position.y > GameObject.Find("hint"+a).transform.position.y - 0.6f ){
					if(GameObject.Find("item"+a).transform.position.x < GameObject.Find("hint"+a).transform.position.x + 0.6f ){
						if(GameObject.Find("item"+a).transform.position.y < GameObject.Find("hint"+a).transform.position.y + 0.6f ){
							// blast
							GameObject.Find("item"+a).transform.localPosition = new Vector2(200,200);
							GameObject.Find ("hint" + a).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
							GameObject.Find("fixpar").transform.localPosition = new Vector3(GameObject.Find("hint"+a).transform.localPosition.x,GameObject.Find("hint"+a).transform.localPosition.y,-1);
							GameObject.Find("fixpar").GetComponent<ParticleSystem>().Play();

                            // Only items 1 to 4 change a mud sprite, in reverse order (item1
                            // changes mud4, item4 changes mud1).
                            if (GameObject.Find("item"+a).transform.name == "item1")
                            {
                                GameObject.Find("mud4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud4").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud box2"));
                            }
                            if (GameObject.Find("item"+a).transform.name == "item2")
                            {
                                GameObject.Find("mud3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud box2"));
                            }
                            if (GameObject.Find("item"+a).transform.name == "item3")
                            {
                                GameObject.Find("mud2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud box2"));
                            }
                            if (GameObject.Find("item"+a).transform.name == "item4")
                            {
                                GameObject.Find("mud1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud box2"));
                            }

							// The hint is raised 0.5 above its saved y and then bounces back down
							// to that y.
							float hinty = GameObject.Find("hint"+a).transform.localPosition.y;
							GameObject.Find("hint"+a).transform.localPosition = new Vector3(GameObject.Find("hint"+a).transform.localPosition.x,hinty + 0.5f,-1);
							iTween.MoveTo(GameObject.Find("hint"+a), iTween.Hash(		
								"y",hinty,
								"time",0.7f,
								"delay",0.1f,
								"islocal",true,
								"easetype",iTween.EaseType.easeOutBounce));
                            
                            GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
							// The buttons are locked and check is set before the next frame, so
							// the huk can't be steered or stopped, and no new match is tested,
							// until the reset calls hukmovein.
							btnfalse();
							resethuk1();
							check = true;
						}
					}
				}
			}
		}
	}

    }
}
