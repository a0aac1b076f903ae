using System;
using UnityEngine;
using Xunit;

// GameManager and the engine are static, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that the example builds with the example's own commands, as a player types them.
/// </summary>
public class Play
{
	static readonly string[] Change_Tags = { "50rupee", "10rupee", "5rupee", "02rupee", "01rupee", "50paisa", "25paisa" };
	static readonly float[] Change_Values = { 50, 10, 5, 2, 1, 0.5f, 0.25f };

	public Play ()
	{
		Engine.Build = Scenes.Build;
		PlayerPrefs.DeleteAll ();
	}

	protected static GameManager State
	{
		get { return GameManager.Instance; }
	}

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	/// <summary>Clicks the keys PREFIX + each character, a point being PREFIX + "Dot".</summary>
	protected static void Type (string prefix, string number)
	{
		foreach (char c in number)
			Do ("click " + prefix + (c == '.' ? "Dot" : c.ToString ()));
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static int Order (string name)
	{
		return Find (name).GetComponent<Renderer> ().sortingOrder;
	}

	protected static string Text (string name)
	{
		return Find (name).GetComponent<tk2dTextMesh> ().text;
	}

	protected static string Sprite (string name)
	{
		return Find (name).GetComponent<tk2dSprite> ().spriteName;
	}

	protected static Vector3 At (string name)
	{
		return Find (name).transform.position;
	}

	/// <summary>The item on the counter that can still be dragged.</summary>
	protected static GameObject Item ()
	{
		GameObject item = null;
		foreach (GameObject o in Engine.Objects)
			if (o.name.EndsWith ("(Clone)") && o.GetComponent<Drag> () != null)
				item = o;
		return item;
	}

	/// <summary>Opens a shop whose customer only ever brings MyObj[item] (0 soap 2.5, 1 milk 7.5).</summary>
	protected static void Open_Shop (int scene, string marker, int item)
	{
		Do ("load " + scene);
		Scene6 shop = Find (marker).GetComponent<Scene6> ();
		shop.MyObj = new GameObject[] { shop.MyObj [item] };
	}

	protected static void Price_Item ()
	{
		Type ("Key", Item ().name.Substring (0, 3));
		Do ("click PL");
	}

	protected static void Bag_Items (int count)
	{
		for (int i = 0; i < count; i++) {
			Do ("wait 3.7");
			Price_Item ();
			Do ("drag " + Item ().name + " 3 -0.5");
		}
	}

	/// <summary>Shop 1 at a level, every item bagged, up to the payment panel.</summary>
	protected static void To_Payment (int level, int item)
	{
		Open_Shop (2, "Scene6", item);
		Do ("click Level" + level);
		Bag_Items (level + 2);
		Do ("wait 1");
	}

	/// <summary>Cash chosen, the customer clicked, "-", the cash received typed and "=".</summary>
	protected static void Pay_Cash (int level, int item)
	{
		To_Payment (level, item);
		Do ("click Pay_Cash", "wait 0.5", "click Boy", "wait 0.6", "click Min");
		Type ("Key", State.Cash_Received.ToString ());
		Do ("click Equal", "wait 0.6");
	}

	/// <summary>The notes the customer handed, dragged into the till.</summary>
	protected static void Fill_Till ()
	{
		foreach (GameObject o in Engine.Objects)
			if ((o.tag == "10" || o.tag == "50" || o.tag == "100") && Math.Abs (o.transform.position.x - 2.080103f) < 0.01f)
				Do ("drag " + o.name + " 3 -1");
	}

	/// <summary>The change due, largest pieces first, dragged to the customer's hand.</summary>
	protected static void Give_Change ()
	{
		for (int j = 0; j < Change_Tags.Length; j++)
			for (int k = 1; k <= 4 && State.Amount_Due >= Change_Values [j]; k++)
				Do ("drag " + Change_Tags [j] + k + " 1.8 1");
	}
}
