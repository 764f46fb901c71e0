/*
 * Checks the edge cases the job tests rely on: how near a drop must be to count, that a race's
 * finish effects run once, and that menu music already playing is left alone.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void DropsCountOnlyStrictlyInsideTheirWindow()
	{
		// Dragged wood: strictly inside 0.5 of its target.
		Play.Open("Scene5");
		Play.Wait(1.2f);
		Vector3 wood = Play.At("wood1");
		// A drop exactly 0.5 off is rejected: the wood returns to (-3, -1.1, 0) and stays opaque.
		// A drop 0.45 off is taken, which hides the wood and removes its WeldingDragEffect.
		Play.Drag("wooditem1", wood.x + 0.5f, wood.y);
		Assert.Equal(new Vector3(-3f, -1.1f, 0), Play.At("wooditem1"));
		Assert.Equal(1f, Play.Alpha("wooditem1"));
		Play.Drag("wooditem1", wood.x + 0.45f, wood.y);
		Assert.Equal(0f, Play.Alpha("wooditem1"));
		Assert.Null(Play.Find("wooditem1").GetComponent<WeldingDragEffect>());

		// A part on the hook: inside 0.6 of its hint.
		Play.Open("Scene3");
		Play.Wait(1f);
		Vector3 hint = Play.At("hint1");
		// With the hook 0.65 right of the hint, item1 stays at local (0, -1, 0). At 0.55 right, it
		// is parked at (200, 200, 0).
		Play.Find("huk").transform.position = hint + new Vector3(0.65f, 1f, 0);
		Play.Wait(0.1f);
		Assert.Equal(new Vector3(0, -1f, 0), Play.Find("item1").transform.localPosition);
		Play.Find("huk").transform.position = hint + new Vector3(0.55f, 1f, 0);
		Play.Wait(0.1f);
		Assert.Equal(new Vector3(200, 200, 0), Play.Find("item1").transform.localPosition);
	}

	[Fact]
	public void RaceFinishRunsOnce()
	{
		Play.Open("Scene9");
		Play.Hold("truckright", 10.5f);
		Play.Wait(2f);
		Assert.Equal(100f, Play.At("newtruck").x);
		Assert.Equal(1, Play.Count("sound: task4"));
		Assert.Equal(1, Play.Count("particles: lastpar2"));
	}

	[Fact]
	public void MenuMusicAlreadyPlayingIsNotRestarted()
	{
		Play.Open("Scene1");
		Play.Find("bgsound").GetComponent<AudioSource>().Play();
		Play.Wait(0.5f);
		Assert.Equal(1, Play.Count("sound: bgsound"));
	}
}
