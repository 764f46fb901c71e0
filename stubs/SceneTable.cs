// The scene table: the engine stand-in's data in place of the Unity scenes, which are not written.
// One entry a scene, as plain data: every object that the scene's scripts find by name, with the
// components that they get from it, and positions only where a flow needs them. A button sends
// its press message, and its release message where there is one, to the scene's controller, which
// sits on the object named after the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneTable
{
	/// <summary>
	/// The build list: Scene1 to Scene11 are levels 0 to 10.
	/// </summary>
	public static readonly string[] buildList = { "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8", "Scene9", "Scene10", "Scene11" };

	static readonly Type Sound = typeof(AudioSource), Particles = typeof(ParticleSystem), Sprite = typeof(tk2dSprite);

	static readonly Dictionary<string, Obj[]> scenes = new Dictionary<string, Obj[]>
	{
		{ "Scene1", Scene(
			O("Scene1", typeof(StartMenu)), O("bgsound", Sound), O("name", Sprite).Scale(0, 0),
			Button("play", "play").At(0.26f, -6f), Button("rateus", "rateus").At(-1.27f, -6f)) },
		{ "Scene4", Scene(
			O("Scene4", typeof(TruckSceneController)), O("brush1"), O("brush2"), O("base", Sprite),
			Button("truckbtn", "truckbtn", "truckstop"), O("truck").At(-15f, 0), O("tyre1"), O("tyre2"), O("bg"),
			O("trucksound", Sound), Randoms(), Finish()) },
		{ "Scene2", Scene(
			O("Scene2", typeof(TruckDrillScene)), Button("aleft", "left", "stop"), Button("aright", "right", "stop"),
			Button("right", "rightdown"), Button("crainani", "rightdown").With(typeof(tk2dSpriteAnimator)).Sprites("hd3"),
			Button("drillbtn", "drillstart"), O("dr1", Sprite), O("dr2", Sprite),
			Many("mud", 1, 4), Many("mudshow", 1, 4).Select(o => o.Scale(0, 0)),
			O("crain").At(9.15f, 0), O("t1"), O("t2"), O("bg (2)"), O("tk2dCamera", typeof(Camera)),
			O("machine").At(-14f, 0), O("dtyre1"), O("dtyre2"), O("drillpoint"), O("cutpar", Particles),
			Many("stone", 1, 4, Sprite), Many("a", 1, 6), Many("b", 1, 6), Many("c", 1, 6), Many("d", 1, 6),
			O("trucksound", Sound), O("machinesound", Sound), Randoms(), Finish()) },
		{ "Scene3", Scene(
			O("Scene3", typeof(WeldingSceneController)), Arrows(), O("layer"),
			O("huk").At(14.36f, 1.58f), O("item1").In("huk").At(0, -1f), Many("item", 2, 8).Select(o => o.At(14.36f, 0.58f)),
			O("hint1", Sprite).At(6.5f, -0.7f), O("hint2", Sprite).At(5f, -0.7f), O("hint3", Sprite).At(3.5f, -0.7f),
			O("hint4", Sprite).At(2f, -0.7f), O("hint5", Sprite).At(0.5f, -0.7f), O("hint6", Sprite).At(-1f, -0.7f),
			O("hint7", Sprite).At(-2.5f, -0.7f), O("hint8", Sprite).At(-4f, -0.7f),
			Many("mud", 1, 4, Sprite).Select(o => o.Sprites("mud box2")), O("fixpar", Particles),
			O("welding", Sprite), Button("weldingobj", "weldingstart").Off(), O("Flare", Particles), Many("lr", 1, 5, Sprite),
			O("tk2dCamera", typeof(Camera)), O("weldingsound", Sound), O("btndownsound", Sound), Randoms(), Finish()) },
		{ "Scene5", Scene(
			O("Scene5", typeof(HookSceneController)).Link("mask"), O("mask"), O("woodbundle").At(0, 6f),
			O("wooditem1", Sprite).At(-3f, -1.1f), O("wooditem2", Sprite).At(-2.5f, -1.1f), O("wooditem3", Sprite).At(-2f, -1.1f),
			O("wood1", Sprite).At(2f, 0.5f), O("wood2", Sprite).At(3.5f, 0.5f), O("wood3", Sprite).At(5f, 0.5f),
			Arrows(), O("layer"), O("huk").At(14.36f, 1.58f), O("item1").In("huk").At(0, -1f),
			Many("item", 2, 4).Select(o => o.At(14.36f, 0.58f)),
			O("hint1", Sprite).At(7f, -0.89f), O("hint2", Sprite).At(5f, -0.89f), O("hint3", Sprite).At(3f, -0.89f),
			O("hint4", Sprite).At(1f, -0.89f),
			Button("truckright", "truckright", "truckstop"), O("road", Sprite), O("truckbg"), Many("newtyre", 1, 3),
			O("newtruck").At(-8f, 0), O("tk2dCamera", typeof(Camera)), O("trucksound", Sound), O("btndownsound", Sound),
			Randoms(), Finish()) },
		{ "Scene6", Race("Scene6", typeof(TruckRaceScene6)) },
		{ "Scene7", Race("Scene7", typeof(TruckRaceScene7)) },
		{ "Scene8", Race("Scene8", typeof(TruckRaceScene8)) },
		{ "Scene9", Race("Scene9", typeof(TruckRaceController)) },
		{ "Scene10", Scene() },
		{ "Scene11", Scene(
			O("Scene11", typeof(CameraSceneController), typeof(scenefinish)),
			O("item1", Sprite, typeof(WeldingDragEffect)).At(-5f, -3f), O("item2", Sprite, typeof(WeldingDragEffect)).At(-3f, -3f),
			O("item3", Sprite, typeof(WeldingDragEffect)).At(-1f, -3f), O("item4", Sprite, typeof(WeldingDragEffect)).At(1f, -3f),
			O("item5", Sprite, typeof(WeldingDragEffect)).At(3f, -3f), O("item6", Sprite, typeof(WeldingDragEffect)).At(5f, -3f),
			O("lite1", Sprite).At(4f, 1f), O("lite2", Sprite).At(-4f, 1f), O("lite3", Sprite).At(2f, 1f),
			O("lite4", Sprite).At(-2f, 1f), O("lite5", Sprite).At(0, 1f), O("lite6", Sprite).At(6f, 1f),
			O("tk2dCamera", typeof(Camera)), Button("next", "next"), O("task4", Sound), O("task5", Sound),
			O("btndownsound", Sound), Randoms()) },
	};

	static Obj[] Race(string scene, Type controller)
	{
		return Scene(
			O(scene, controller), Button("truckright", "truckright", "truckstop"), O("newtruck").At(-8f, 0),
			Many("newtyre", 1, 2), O("truckbg"), O("tk2dCamera", typeof(Camera)), O("trucksound", Sound), Randoms(), Finish());
	}

	static IEnumerable<Obj> Arrows()
	{
		return new[] { "left", "right", "up", "down" }.Select(name => Button(name, name, "stop"));
	}

	static IEnumerable<Obj> Randoms()
	{
		return Many("random", 1, 14, Sound);
	}

	/// <summary>
	/// What each controller's endscene uses: the next arrow, the particles and the task sounds.
	/// </summary>
	static IEnumerable<Obj> Finish()
	{
		return new[] { Button("next", "next"), O("lastpar2", Particles), O("lastpar7", Particles), O("task4", Sound), O("task5", Sound) };
	}

	class Obj
	{
		public string name;
		public Type[] types;
		public Vector3 at;
		public string parent;
		public Vector3? scale;
		public string press, release;
		public string[] sprites;
		public bool colliderOff;
		public string link;

		public Obj At(float x, float y)
		{
			at = new Vector3(x, y, 0);
			return this;
		}

		public Obj In(string parentName)
		{
			parent = parentName;
			return this;
		}

		public Obj Scale(float x, float y)
		{
			scale = new Vector3(x, y, 1);
			return this;
		}

		public Obj With(Type type)
		{
			types = types.Append(type).ToArray();
			return this;
		}

		/// <summary>
		/// The sprite collection's names.
		/// </summary>
		public Obj Sprites(params string[] names)
		{
			sprites = names;
			return this;
		}

		/// <summary>
		/// The collider is off until the controller turns it on.
		/// </summary>
		public Obj Off()
		{
			colliderOff = true;
			return this;
		}

		/// <summary>
		/// The controller's field of that name holds the object of that name.
		/// </summary>
		public Obj Link(string field)
		{
			link = field;
			return this;
		}
	}

	static Obj O(string name, params Type[] types)
	{
		return new Obj { name = name, types = types };
	}

	static Obj Button(string name, string press, string release = null)
	{
		return new Obj { name = name, types = new[] { Sprite, typeof(BoxCollider), typeof(tk2dButton) }, press = press, release = release };
	}

	static IEnumerable<Obj> Many(string prefix, int first, int last, params Type[] types)
	{
		return Enumerable.Range(first, last - first + 1).Select(i => O(prefix + i, types));
	}

	static Obj[] Scene(params object[] parts)
	{
		return parts.SelectMany(p => p is Obj ? new[] { (Obj)p } : (IEnumerable<Obj>)p).ToArray();
	}

	/// <summary>
	/// Builds the scene into the engine's loaded scene.
	/// </summary>
	internal static void Build(string scene)
	{
		Obj[] entries = scenes[scene];
		GameObject[] made = entries.Select(o => new GameObject(o.name)).ToArray();
		GameObject controller = GameObject.Find(scene);
		for (int i = 0; i < entries.Length; i++)
		{
			Obj o = entries[i];
			GameObject go = made[i];
			foreach (Type type in o.types)
				go.AddComponent(type);
			if (o.parent != null)
				go.transform.parent = GameObject.Find(o.parent).transform;
			go.transform.localPosition = o.at;
			if (o.scale != null)
				go.transform.localScale = o.scale.Value;
			if (o.sprites != null)
				go.GetComponent<tk2dSprite>().Collection = new tk2dSpriteCollection(o.sprites);
			if (o.colliderOff)
				go.GetComponent<BoxCollider>().enabled = false;
			if (o.press != null)
			{
				tk2dButton button = go.GetComponent<tk2dButton>();
				button.target = controller;
				button.pressMessage = o.press;
				button.releaseMessage = o.release;
			}
			if (o.link != null)
			{
				foreach (Component c in go.GetComponents<Component>())
				{
					// GetField by name finds only public fields, so a link set here reaches a
					// public field of that name and nothing else. In Unity, a reference saved in a
					// scene can also fill a private field marked SerializeField.
					FieldInfo field = c.GetType().GetField(o.link);
					if (field != null)
						field.SetValue(c, GameObject.Find(o.link));
				}
			}
		}
	}
}
