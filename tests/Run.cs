using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the start afresh and feeds it the start's own commands; a script's exception fails the test.
public abstract class Run {
	readonly StringWriter output = new StringWriter();

	protected Run() {
		Game.Boot(null);
		Host.Out = output;
		Host.Log = TextWriter.Null;
		Host.Throw = true;
	}

	// What the commands printed.
	protected string Play(params string[] commands) {
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Game.Command(command);
		return output.ToString().Substring(from);
	}

	// From the boot through the title's Start to the lobby.
	protected string ToLobby() => Play("wait 3", "press _mainController.BtnStart", "wait 2");

	protected static string Scene => Application.loadedLevelName;
	protected static T On<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => On<Text>(name).text;
	protected static string SpriteOf(string name) => On<Image>(name).sprite.name;
	protected static userData UserData => On<userData>("_var");
	protected static gameData GameData => On<gameData>("_var");
}
