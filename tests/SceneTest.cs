using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's singletons, billing events, Input, Time and the console are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's part: builds the objects a scene would hold and sends them its messages.
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();
	protected readonly GameManager game;

	protected SceneTest()
	{
		Console.SetOut(log);
		Time.deltaTime = 0;
		Input.mouseButtonUp = -1;
		GameIDs ids = GameIDs.Instance;
		ids.All = ids.Adsfree = ids.Gloaming = ids.Saba = ids.Broom = ids.Sponge = false;
		game = Add<GameManager>();
		game.guiButtons = Obj(active: false);
		game.sparkles = Obj(active: false);
		Send(game, "Start");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		foreach (FieldInfo handlers in BillingEvents())
			handlers.SetValue(null, null);
	}

	// Each billing event keeps its handlers in a private field of the same name.
	protected static FieldInfo[] BillingEvents()
	{
		return typeof(IABAndroidManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic);
	}

	protected string Log { get { return log.ToString(); } }

	protected static GameObject Obj(GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject obj = new GameObject(tag ?? "object");
		obj.tag = tag;
		obj.SetActive(active);
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	protected static T Add<T>(GameObject parent = null, string tag = null) where T : Component, new()
	{
		return Obj(parent, tag).AddComponent<T>();
	}

	protected static void Send(Component target, string message, object value = null)
	{
		target.gameObject.SendMessage(message, value);
	}

	// What GameManager shows when a tool is done: the tool buttons back, and the sparkles if the treatment is finished.
	protected void AssertToolDone(UIButton button, bool sparkles = true)
	{
		Assert.False(button.isEnabled);
		Assert.True(game.guiButtons.activeSelf);
		Assert.Equal(sparkles, game.sparkles.activeSelf);
	}
}
