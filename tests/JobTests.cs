/*
 * Plays each job of the game end to end through the Play helpers. Every test opens a scene from
 * the scene table, which also restarts the capture of printed lines. It then taps, holds or drags
 * named objects and waits in game seconds before checking positions, alphas, button states, counts
 * of printed lines and the scene that loads next. Each wait is sized to let a move or animation
 * finish before the next check, so shortening one can make a later assertion see a half-done
 * state. The last three tests cover the held item, the effect scripts and the game manager
 * surviving a level load.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played from the scene table with the pointer.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartMenuBringsInItsButtonsAndPlayLoadsTheTruckScene()
	{
		Play.Open("Scene1");
		Play.Wait(1.5f);
		Assert.True(Play.Find("name").transform.localScale.x > 0.5f);
		Assert.Equal(new Vector3(0.26f, -1.470283f, 0), Play.At("play"));
		Assert.NotNull(Play.Find("play").GetComponent<jellyeffect>());
		Assert.NotNull(Play.Find("rateus").GetComponent<ButtonEffect>());
		Assert.Equal(1, Play.Count("sound: bgsound"));
		Play.Tap("rateus");
		// Count matches whole lines exactly. It also fails the test if any printed line holds
		// "Exception in ", so the tap must run without a script error.
		Assert.Equal(1, Play.Count("ads: RateUs, no store here"));
		Play.Tap("play");
		Assert.Equal("Scene4", Play.Scene);
	}

	[Fact]
	public void TruckArrivesDrivesWhileHeldAndLeaves()
	{
		Play.Open("Scene4");
		// This hold comes before the truck has arrived, so the background must not move yet.
		Play.Hold("truckbtn", 0.5f);
		Assert.Equal(0f, Play.At("bg").x);
		Play.Wait(2.5f);
		Assert.Equal(-6.6f, Play.At("truck").x);
		Assert.True(Play.Enabled("truckbtn"));
		// A 1 s hold moves the background to between -3.5 and -2.5. Releasing stops it: a second
		// later it has not moved.
		Play.Hold("truckbtn", 1f);
		float driven = Play.At("bg").x;
		Play.Wait(1f);
		Assert.InRange(driven, -3.5f, -2.5f);
		Assert.Equal(driven, Play.At("bg").x);
		// A further 2.5 s hold and 6 s of waiting carry the truck off to x 3.79, disable its
		// button and print one interstitial request.
		Play.Hold("truckbtn", 2.5f);
		Play.Wait(6f);
		Assert.Equal(3.79f, Play.At("truck").x);
		Assert.False(Play.Enabled("truckbtn"));
		Assert.Equal(1, Play.Count("ads: ShowAdmobInterstitial, no ad here"));
		Assert.NotNull(Play.Find("next").GetComponent<LeftArrowEffect>());
		Play.Tap("next");
		Assert.Equal("Scene2", Play.Scene);
	}

	[Fact]
	public void FourPilesAreDugAndFourStonesDrilledThenTheMachineLeaves()
	{
		Play.Open("Scene2");
		for (int dig = 1; dig <= 4; dig++)
		{
			Play.Tap("crainani");
			// Each of the first three digs gets 4.5 s. The fourth gets 9.5 s, so the crane also
			// drives off to x -12.3 before drilling starts.
			Play.Wait(dig < 4 ? 4.5f : 9.5f);
		}
		Assert.Equal(0f, Play.Find("mudshow2").transform.localScale.x);
		Assert.Equal(-12.3f, Play.At("crain").x);
		for (int stone = 1; stone <= 4; stone++)
		{
			Assert.True(Play.Enabled("drillbtn"));
			Play.Tap("drillbtn");
			// The last stone waits 9 s instead of 7, so the machine reaches x 13.62 and the next
			// arrow appears.
			Play.Wait(stone < 4 ? 7f : 9f);
			Assert.Equal(0f, Play.Alpha("stone" + stone));
		}
		Assert.Equal(13.62f, Play.At("machine").x);
		Assert.NotNull(Play.Find("next").GetComponent<LeftArrowEffect>());
		// A fifth dig only plays the crane's animation again.
		Play.Tap("crainani");
		Play.Wait(2f);
		// Five lines means one per dig, the fifth included, while mudshow1 keeps its full scale.
		Assert.Equal(5, Play.Count("animation: crainani plays ani"));
		Assert.Equal(1f, Play.Find("mudshow1").transform.localScale.x);
		Play.Tap("next");
		Assert.Equal("Scene3", Play.Scene);
	}

	[Fact]
	public void EightPartsAreHookedOntoTheirHintsThenWeldedInFivePasses()
	{
		Play.Open("Scene3");
		Play.Wait(1f);
		for (int item = 1; item <= 8; item++)
		{
			// Holding left for (7.63 - hint x) / 3 seconds puts the hook over the hint, as if it
			// travels 3 units a second from 7.63. For example, a hint at 1.63 gives a 2 s hold. A
			// hooked part is parked at local (200, 200, 0).
			Play.Hold("left", (7.63f - Play.At("hint" + item).x) / 3f);
			Play.Hold("down", 1f);
			Assert.Equal(new Vector3(200, 200, 0), Play.Find("item" + item).transform.localPosition);
			Play.Wait(2f);
		}
		Play.Wait(2f);
		for (int pass = 1; pass <= 5; pass++)
		{
			Play.Tap("weldingobj");
			// The fifth pass waits 6.5 s instead of 4.5. Afterwards there must be eight fixpar
			// lines and five Flare lines.
			Play.Wait(pass < 5 ? 4.5f : 6.5f);
		}
		Assert.Equal(8, Play.Count("particles: fixpar"));
		Assert.Equal(5, Play.Count("particles: Flare"));
		Assert.NotNull(Play.Find("next").GetComponent<LeftArrowEffect>());
		Play.Tap("next");
		Assert.Equal("Scene5", Play.Scene);
	}

	[Fact]
	public void WoodIsLaidItemsAreHookedAndTheTruckDrivenToTheFinish()
	{
		Play.Open("Scene5");
		Play.Wait(1.2f);
		for (int wood = 1; wood <= 3; wood++)
			Play.Drag("wooditem" + wood, Play.At("wood" + wood).x, Play.At("wood" + wood).y);
		Play.Wait(4f);
		for (int item = 1; item <= 4; item++)
		{
			// The hold time follows the same rule as in Scene3 but is measured from 8.81. No down
			// press is needed before the item is parked.
			Play.Hold("left", (8.81f - Play.At("hint" + item).x) / 3f);
			Assert.Equal(new Vector3(200, 200, 0), Play.Find("item" + item).transform.localPosition);
			Play.Wait(2f);
		}
		Play.Wait(3.5f);
		Assert.NotNull(Play.Find("mask"));
		Assert.True(Play.Enabled("truckright"));
		// 10.5 s of driving plus 1.5 s of waiting bring newtruck to x 100, disable the button and
		// remove the mask.
		Play.Hold("truckright", 10.5f);
		Play.Wait(1.5f);
		Assert.Equal(100f, Play.At("newtruck").x);
		Assert.False(Play.Enabled("truckright"));
		Assert.Null(Play.Find("mask"));
		Assert.NotNull(Play.Find("next").GetComponent<LeftArrowEffect>());
		Assert.Equal(1, Play.Count("SendMessage weldingmovein has no receiver on Scene5"));
		Play.Tap("next");
		Assert.Equal("Scene6", Play.Scene);
	}

	[Fact]
	public void EachRaceIsDrivenToTheFinishWithAPause()
	{
		Play.Open("Scene6");
		foreach (string following in new[] { "Scene7", "Scene8", "Scene9", "Scene10" })
		{
			// After 6.5 s of driving, releasing must freeze the camera pan for the next second.
			Play.Hold("truckright", 6.5f);
			float camera = Play.At("tk2dCamera").x;
			Play.Wait(1f);
			Assert.Equal(camera, Play.At("tk2dCamera").x);
			// The paused pan goes on at once: started again, it would wait its 5 s delay anew.
			Play.Hold("truckright", 4.5f);
			Assert.True(Play.At("tk2dCamera").x > camera + 1f);
			Play.Wait(1.5f);
			Assert.Equal(100f, Play.At("newtruck").x);
			Assert.NotNull(Play.Find("next").GetComponent<LeftArrowEffect>());
			Play.Tap("next");
			Assert.Equal(following, Play.Scene);
		}
		// Across the four races, a single Unity ad request is printed.
		Assert.Equal(1, Play.Count("ads: ShowUnityAd, no ad here"));
	}

	[Fact]
	public void SixItemsOnTheirLitesBringInTheNextArrow()
	{
		Play.Open("Scene11");
		for (int item = 1; item <= 6; item++)
		{
			// The next arrow stays at the origin until all six items sit on their lites. 1.5 s
			// after the sixth, it is at (8.91, -1.14).
			Assert.Equal(Vector3.zero, Play.At("next"));
			Play.Drag("item" + item, Play.At("lite" + item).x, Play.At("lite" + item).y);
		}
		Play.Wait(1.5f);
		Assert.Equal(new Vector3(8.91f, -1.14f, 0), Play.At("next"));
		Assert.Equal(1, Play.Count("sound: task4"));
		Assert.Equal(1, Play.Count("sound: task5"));
	}

	[Fact]
	public void HeldItemFollowsThePointerGoesHomeOnReleaseAndStaysOnceDropped()
	{
		Play.Open("Scene11");
		Play.Wait(0.1f);
		Assert.True(Engine.Press("item1"));
		// While held, the item follows the pointer at z -1 and its lite shows at half alpha.
		Engine.Drag(0.5f, -1f);
		Assert.Equal(new Vector3(0.5f, -1f, -1f), Play.At("item1"));
		Assert.Equal(0.5f, Play.Alpha("lite1"));
		// Releasing away from the lite sends the item back to (-5, -3, 0) and hides the lite.
		Engine.Release();
		Assert.Equal(new Vector3(-5f, -3f, 0), Play.At("item1"));
		Assert.Equal(0f, Play.Alpha("lite1"));
		Play.Drag("item1", Play.At("lite1").x, Play.At("lite1").y);
		Assert.Equal(0f, Play.Alpha("item1"));
		Assert.Equal(1f, Play.Alpha("lite1"));
		// Once dropped on its lite, the item is hidden and can no longer be pressed.
		Assert.False(Engine.Press("item1"));
	}

	[Fact]
	public void EffectScriptsChangeTheirObjectsOverTime()
	{
		Play.Open("Scene10");
		System.Type[] scripts = { typeof(LeftArrowEffect), typeof(rightarrow), typeof(arrowneweffect), typeof(jellyeffect), typeof(scale2), typeof(ScaleBtnEffect), typeof(LoopRotate), typeof(Rotation), typeof(tyrerot), typeof(ButtonEffect), typeof(ScrollScript) };
		foreach (System.Type script in scripts)
			new GameObject(script.Name).AddComponent(script);
		foreach (string particles in new[] { "collision", "partical1" })
		{
			new GameObject(particles).AddComponent<ParticleSystem>();
			Play.Find(particles).AddComponent<Renderer>();
		}
		GameObject sky = new GameObject("sky");
		Material material = sky.AddComponent<Renderer>().sharedMaterial;
		sky.AddComponent<bgScrollling>().speed = 0.1f;
		float least = 0, most = 0;
		// Forty frames are sampled. Because least and most start at 0, ButtonEffect's z angle must
		// actually reach both -5 and 5.
		for (int frame = 0; frame < 40; frame++)
		{
			Play.Wait(Engine.frameTime);
			float z = Play.Find("ButtonEffect").transform.localRotation.eulerAngles.z;
			least = System.Math.Min(least, z);
			most = System.Math.Max(most, z);
		}
		Assert.Equal(-5f, least);
		Assert.Equal(5f, most);
		Assert.True(Play.At("LeftArrowEffect").x > 0);
		Assert.True(Play.At("rightarrow").x < 0);
		Assert.True(Play.At("arrowneweffect").x < 0 && Play.At("arrowneweffect").y < 0);
		Assert.True(Play.Find("jellyeffect").transform.localScale.y < 1);
		Assert.True(Play.Find("scale2").transform.localScale.y < 1);
		Assert.True(Play.Find("ScaleBtnEffect").transform.localScale.x > 1);
		Assert.True(Play.Find("LoopRotate").transform.localRotation.eulerAngles.z < 0);
		Assert.True(Play.Find("Rotation").transform.localRotation.eulerAngles.z < -10);
		Assert.True(Play.Find("tyrerot").transform.localRotation.eulerAngles.z < -200);
		Assert.InRange(Play.At("ScrollScript").x, -4.05f, -3.95f);
		Assert.NotEqual(0f, material.GetTextureOffset("_MainTex").x);
		Assert.Equal(50, Play.Find("collision").GetComponent<Renderer>().sortingOrder);
		Assert.Equal(1, Play.Count("particles: partical1"));
		// Reopening the scene resets the scrolling texture offset on the material captured above.
		Play.Open("Scene10");
		Assert.Equal(0f, material.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void GameManagerKeepsItsStateAcrossALevelLoad()
	{
		Play.Open("Scene1");
		// A field set before the load is still 4 on the very same instance afterwards.
		GameManager manager = GameManager.Instance;
		manager.i_TruckNo = 4;
		Play.Wait(1.5f);
		Play.Tap("play");
		Assert.Equal("Scene4", Play.Scene);
		Assert.Same(manager, GameManager.Instance);
		Assert.Equal(4, GameManager.Instance.i_TruckNo);
	}
}
