// The start: it does the host's part that Unity's player does, loading scene 0 and then playing
// the commands typed one a line on standard input (see the README).
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main ()
	{
		Engine.Build = Scenes.Build;
		Run ("load 0");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Run (string line)
	{
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try {
			Command (words);
		} catch (Exception e) {
			if (!(e is FormatException || e is IndexOutOfRangeException || e is ArgumentException))
				throw;
			Console.WriteLine ("commands: load N, click NAME, drag NAME X Y, key Escape, wait SECONDS, show [TEXT]");
		}
	}

	static void Command (string[] words)
	{
		if (words [0] == "load") {
			Application.LoadLevel (int.Parse (words [1]));
			Engine.Frame ();
		} else if (words [0] == "wait")
			Wait (Number (words [1]));
		else if (words [0] == "key") {
			Input.heldKey = (KeyCode)Enum.Parse (typeof (KeyCode), words [1]);
			Engine.Frame ();
			Input.heldKey = KeyCode.None;
		} else if (words [0] == "show")
			Show (words.Length > 1 ? words [1] : "");
		else if (words [0] == "click" || words [0] == "drag") {
			GameObject target = GameObject.Find (words [1]);
			if (target == null) {
				Console.WriteLine ("no " + words [1]);
				return;
			}
			Engine.Press (target);
			Engine.Frame ();
			if (words [0] == "drag") {
				Input.mousePosition = new Vector3 (Number (words [2]), Number (words [3]), 0);
				Wait (0.1f);
			}
			Engine.Release ();
			Engine.Frame ();
		} else
			throw new FormatException ();
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Wait (float seconds)
	{
		for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--)
			Engine.Frame ();
	}

	static void Show (string text)
	{
		foreach (GameObject o in Engine.Objects) {
			if (!o.name.Contains (text))
				continue;
			Vector3 p = o.transform.position;
			string line = string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}) scale {3:0.##} order {4}", o.name, p.x, p.y, o.transform.localScale.x, o.GetComponent<Renderer> ().sortingOrder);
			tk2dTextMesh mesh = o.GetComponent<tk2dTextMesh> ();
			if (mesh)
				line += " text \"" + mesh.text + "\"";
			tk2dSprite sprite = o.GetComponent<tk2dSprite> ();
			if (sprite && sprite.spriteName != null)
				line += " sprite " + sprite.spriteName;
			Console.WriteLine (line);
		}
	}
}
