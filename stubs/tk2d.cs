// Stand-in for 2D Toolkit (tk2d), the sprite, text and button library (outside code): only the
// members that src/ calls, and a button's wiring that the scene table sets. src/ holds
// tk2dFontChar and tk2dFontKerning.
using System;
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color { get; set; } = new Color(1, 1, 1, 1);
	public int SortingOrder { get; set; }
	public tk2dSpriteCollection Collection { get; set; }
	public int spriteId { get; private set; }

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

/// <summary>
/// A sprite collection: its sprites' names, an id being a name's place.
/// </summary>
public class tk2dSpriteCollection
{
	readonly string[] names;

	public tk2dSpriteCollection(params string[] names)
	{
		this.names = names;
	}

	public int GetSpriteIdByName(string name)
	{
		return Array.IndexOf(names, name);
	}
}

/// <summary>
/// Sends its press message and its release message to the target while it is enabled.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject target;
	public string pressMessage;
	public string releaseMessage;

	void OnMouseDown()
	{
		if (enabled && pressMessage != null)
			target.SendMessage(pressMessage);
	}

	void OnMouseUp()
	{
		if (enabled && releaseMessage != null)
			target.SendMessage(releaseMessage);
	}
}

public class tk2dTextMesh : Component
{
}

public class tk2dSpriteAnimator : Component
{
	string clip;

	public void Play(string clipName)
	{
		clip = clipName;
		Console.WriteLine("animation: " + name + " plays " + clip);
	}
}
