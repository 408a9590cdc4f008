using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start as a user would: its scene, its commands, what it prints.
static class Start {
	static StringWriter output;

	public static void Build(RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		Console.SetOut(output = new StringWriter());
		Program.Build();
		Application.platform = platform;
	}

	public static string Play(string commands) {
		Program.Play(new StringReader(commands));
		return output.ToString();
	}

	public static string Run(string commands, RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		Build(platform);
		return Play(commands);
	}

	// The rest of each printed line that begins with the prefix.
	public static string[] Lines(string printed, string prefix) =>
		printed.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length)).ToArray();

	public static GameObject Object(string name) => Engine.objects.First(o => o.name == name);
	public static string Texture(string name) => Object(name).GetComponent<GUITexture>().texture.name;
	public static T Script<T>(string name) where T : Component => Object(name).GetComponent<T>();
}
