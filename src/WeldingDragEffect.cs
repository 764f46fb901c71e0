/*
 * Makes a sprite draggable with the mouse and turns it into a drop-onto-target puzzle piece in
 * certain scene indexes. On press it raises the sprite and shows hint sprites. While dragging,
 * coming within 0.5 units of the matching target reveals that target, removes the drag behaviour
 * and collider, and notifies a scene controller. On release the sprite snaps back and the hints
 * are hidden. Start must run before the first press, because it records the home position and
 * sorting order that OnMouseUp restores.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class WeldingDragEffect : MonoBehaviour {
	/// <summary>
	/// This field is never written here, so its z stays 0 and every mouse position is converted to
	/// world space at zero depth.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// The offset is the gap between the grab point and the object's position, so the sprite does
	/// not jump to centre itself on the cursor.
	/// </summary>
	private Vector3 offset;
	public Vector3 myPos;
	public int Sortorder;
	private int flag1= 0;
	private int flag2 = 0;
	private int flagb = 0;
	public Vector3 Pos;
	
	
	// Event delegate
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	
	void Start()
	{
		myPos = transform.localPosition;
		Sortorder =gameObject.GetComponent<tk2dSprite>().SortingOrder;
		}
	
	void OnMouseDown() {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Sorting order 50 draws the dragged sprite above the others, and OnMouseUp restores the
		// order saved in Start.
		gameObject.GetComponent<tk2dSprite>().SortingOrder =50;
		// Any iTween animation on the object stops while it is dragged and resumes in OnMouseUp.
		iTween.Pause(this.gameObject);
		GameObject.Find("btndownsound").GetComponent<AudioSource>().Play();
		
		// In scene 2 the welding tool shows lr1 to lr5 fully opaque while it is held, and
		// OnMouseUp makes them transparent again.
		if(Application.loadedLevel==2 && this.gameObject.transform.name=="welding")
		{
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("lr"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}
		}
		if(Application.loadedLevel==4 )
		{
			for(int i=1;i<=3;i++)
			{
				if(this.gameObject.transform.name=="wooditem"+i)
				{
					// The matching target appears half transparent as a hint for where to drop the
					// piece.
					GameObject.Find("wood"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
				}
			}
		}
		if(Application.loadedLevel==10)
		{
			for(int i=1;i<=6;i++)
			{
				if(this.gameObject.transform.name=="item"+i)
				{
					GameObject.Find("lite"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
				}
			}
		}
		
		
		// On press down.
		if(ActionDownEvent!=null){
			// Listeners are notified only after the built-in handling above has run.
			ActionDownEvent();
		}
		
	}
	
	void OnMouseDrag() {
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is fixed at -1, whatever depth the camera conversion returns.
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,-1);
		// Pos is recorded when flag1 is 0. On any later frame where the object has moved, both
		// flags are cleared, so Pos is recorded again on the next frame.
		if(flag1==0)
		{
			Pos = transform.position;
			flag1=1;
		}
		if(Pos!=transform.position)
		{
			flag1=0;
			flag2=0;
		}
		if(Application.loadedLevel==4)
		{

			for(int i=1;i<=3;i++)
			{
				if(this.gameObject.transform.name=="wooditem"+i)
				{
					
					// The match requires the piece to lie strictly inside a 1 by 1 square centred
					// on its target. For a target at (2, 0), a piece at (2.4, -0.3) matches, but
					// one at (2.5, 0) does not, because x must be below 2.5.
					if(GameObject.Find("wooditem"+i).transform.position.x>GameObject.Find("wood"+i).transform.position.x-0.5f)
					{
						if(GameObject.Find("wooditem"+i).transform.position.y>GameObject.Find("wood"+i).transform.position.y-0.5f)
						{
							if(GameObject.Find("wooditem"+i).transform.position.x<GameObject.Find("wood"+i).transform.position.x+0.5f)
							{
								if(GameObject.Find("wooditem"+i).transform.position.y<GameObject.Find("wood"+i).transform.position.y+0.5f)
								{
									GameObject.Find("wooditem"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									GameObject.Find("wood"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
									// After these components are removed, no further mouse
									// handling runs for this piece, so a match happens only once.
									// The piece also skips the snap-back in OnMouseUp and stays,
									// invisible, where it was dropped.
									Destroy (this.gameObject.GetComponent<WeldingDragEffect>());
									Destroy (this.gameObject.GetComponent<BoxCollider>());
									GameObject.Find("Scene5").GetComponent<HookSceneController>().woodDG();
								}
							}
						}
					}				
				}
				
			}
		}
		if(Application.loadedLevel==10)
		{
			for(int i=1;i<=6;i++)
			{
				if(this.gameObject.transform.name=="item"+i)
				{
					
					if(GameObject.Find("item"+i).transform.position.x>GameObject.Find("lite"+i).transform.position.x-0.5f)
					{
						if(GameObject.Find("item"+i).transform.position.y>GameObject.Find("lite"+i).transform.position.y-0.5f)
						{
							if(GameObject.Find("item"+i).transform.position.x<GameObject.Find("lite"+i).transform.position.x+0.5f)
							{
								if(GameObject.Find("item"+i).transform.position.y<GameObject.Find("lite"+i).transform.position.y+0.5f)
								{
									GameObject.Find("item"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									GameObject.Find("lite"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
									Destroy (this.gameObject.GetComponent<WeldingDragEffect>());
									Destroy (this.gameObject.GetComponent<BoxCollider>());
									// The integer upper bound of Random.Range is exclusive, so one
									// of random1 to random14 plays.
									GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
									GameObject.Find("Scene11").GetComponent<CameraSceneController>().CameraManage();
								}
							}
						}
					}				
				}
				
			}
		}
		
		// On press move.
		if(ActionMoveEvent!=null){
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp() { 
		Cursor.visible=true;
		gameObject.GetComponent<tk2dSprite>().SortingOrder =Sortorder;
		iTween.Resume(this.gameObject);
		// This returns the piece to the local position recorded in Start.
		gameObject.transform.localPosition = myPos; 	
		if(Application.loadedLevel==2 && this.gameObject.transform.name=="welding")
		{
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("lr"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			}
		}
		if(Application.loadedLevel==4 )
		{
			for(int i=1;i<=3;i++)
			{
				if(this.gameObject.transform.name=="wooditem"+i)
				{
					GameObject.Find("wood"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				}
			}
		}
		if(Application.loadedLevel==10)
		{
			for(int i=1;i<=6;i++)
			{
				if(this.gameObject.transform.name=="item"+i)
				{
					GameObject.Find("lite"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				}
			}
		}


		// On press up.
		if(ActionUpEvent!=null){
			ActionUpEvent();
		}
		
	}
}
