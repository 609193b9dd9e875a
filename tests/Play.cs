using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the example's own scene code on a fresh engine, and runs its commands.
/// </summary>
public abstract class Play {
	public const string LevelXml = @"<LevelData>
  <Player x=""0"" y=""2"" />
  <LevelBlocks>
    <Block type=""rect"" x=""0"" y=""0"" r=""0"" w=""20"" h=""1"" color=""orange"" />
    <Ball x=""8"" y=""3"" r=""0"" w=""1"" frozen=""1"" />
    <Ball x=""16"" y=""4"" r=""0"" w=""1.5"" frozen=""0"" />
    <Booster pow=""40"" x=""26"" y=""1"" r=""90"" w=""4"" />
    <Mine x=""35"" y=""0"" r=""0"" w=""1"" pow=""300"" frozen=""0"" hasTrigger=""1"" />
  </LevelBlocks>
</LevelData>";

	protected Play () {
		Engine.Reset();
		Globals.SETblood = true;
		Globals.kUp = Globals.kDown = Globals.kLeft = Globals.kRight = false;
		Globals.kAction = Globals.kEject = Globals.kPause = Globals.kRestart = false;
	}

	/// <summary>
	/// Loads the scene and runs its first frame, where XMLload builds a level.
	/// </summary>
	protected static void Start (string scene, string xml = LevelXml) {
		File.WriteAllText("Level.xml", xml);
		Host.Load(scene);
		Host.Exec("step");
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected static string Do (params string[] lines) {
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try {
			foreach (string l in lines) Host.Exec(l);
		} finally {
			Console.SetOut(was);
		}
		return w.ToString();
	}

	protected static T Get<T> (string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

	// Active or not.
	protected static GameObject Any (string name) { return Engine.Objects().FirstOrDefault(g => g.name == name); }

	protected static HingeJoint[] Hinges (string name) {
		return Host.Find(name).GetComponents(typeof(HingeJoint)).Cast<HingeJoint>().ToArray();
	}
}
