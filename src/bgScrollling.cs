/*
 * Scrolls the main texture horizontally over time and puts the original offset back when disabled.
 * It also draws two named particle systems at sorting order 50 and starts them.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;
	private UnityEngine.Vector2 savedOffset;
	
	void Start() {
		// The shared material is changed, which affects every renderer using it, so the starting
		// offset is saved for OnDisable.
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
		GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("collision").GetComponent<ParticleSystem>().Play();
		GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
	}
	
	void Update() {
		
		
		// Repeat keeps the offset in [0, 1), so with speed 0.1 at 12 s the offset is 0.2.
		float y = Mathf.Repeat (Time.time * speed, 1);
		Debug.Log("X1 :"+y);
		UnityEngine.Vector2 offset = new UnityEngine.Vector2 (y,0);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}
	
	void OnDisable() {
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}

}
