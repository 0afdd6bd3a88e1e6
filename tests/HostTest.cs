using System.Collections.Generic;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the host's scenes through the stand-in's frames, as a user of the host would.
public abstract class HostTest {
	protected readonly List<string> events = new List<string>();

	protected HostTest() {
		Engine.Reset();
		Engine.Print = events.Add;
		Scenes.Register();
	}

	protected void Run(params string[] commands) {
		foreach (string c in commands) Program.Run(c);
	}

	protected static T Script<T>(string name) where T : Component {
		GameObject go = Engine.Find(name);
		Assert.NotNull(go);
		return go.GetComponent<T>();
	}

	protected static string TextOf(string name) { return Script<UnityEngine.UI.Text>(name).text; }
}
