// The build scenes, made in code as the editor's scene files would hold them: 0 the start scene, 1 the
// shop map, 2 to 5 the four shops. Things off screen wait at y 6.32 or x 7.84, where the tweens
// bring them from.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Build (int index)
	{
		Console.WriteLine ("scene " + index);
		if (index == 0) {
			GameObject sound = Make ("Sound", 0, 0, null);
			sound.AddComponent<AudioSource> ();
			sound.AddComponent<SoundController> ();
		} else if (index == 1)
			Map ();
		else if (index == 2)
			Shop<Get_Star> ("Scene6");
		else if (index == 3)
			Shop<Get_Star2> ("Scene9");
		else if (index == 4)
			Shop<Get_Star5> ("Scene5");
		else if (index == 5)
			Shop<Get_Star6> ("Scene11");
	}

	static void Map ()
	{
		GameObject map = Make ("Scene3", 0, 0, null);
		Scene3 scene = map.AddComponent<Scene3> ();
		Make ("Click_Sound", 0, 0, null).AddComponent<AudioSource> ();
		GameObject[] shops = new GameObject [4];
		for (int i = 0; i < 4; i++) {
			shops [i] = Button ("Shop" + (i + 1), i % 2 == 0 ? -2.5f : 2.5f, i < 2 ? 1.5f : -1.5f, null, map, "Select_Shop", i + 1);
			shops [i].transform.localScale = new Vector3 (0, 0, 0);
			float shade = i == 0 ? 1 : 0.5f;
			shops [i].AddComponent<tk2dSprite> ().color = new Vector4 (shade, shade, shade, 1);
		}
		scene.Shop1 = shops [0];
		scene.Shop2 = shops [1];
		scene.Shop3 = shops [2];
		scene.Shop4 = shops [3];
		scene.Lock1 = Make ("Lock1", 2.5f, 1.5f, null);
		scene.Lock2 = Make ("Lock2", -2.5f, -1.5f, null);
		scene.Lock3 = Make ("Lock3", 2.5f, -1.5f, null);
		scene.SceneText = Text ("SceneText", 0, 0, null);
		scene.Car1 = Make ("Car1", -4.5f, 1.5f, null);
		scene.Car2 = Make ("Car2", -4.5f, 1.5f, null);
		scene.Car3 = Make ("Car3", -2.5f, 0.5f, null);
		foreach (GameObject car in new GameObject[] { scene.Car1, scene.Car2, scene.Car3 })
			car.AddComponent<tk2dSprite> ().SetSprite ("car");
	}

	static void Shop<T> (string markerName) where T : Get_Star
	{
		GameObject marker = Make (markerName, 0, 0, null);
		Scene6 scene = marker.AddComponent<Scene6> ();
		marker.AddComponent<T> ();
		foreach (string sound in new string[] { "Click2_Sound", "Button_Sound", "Cus_Sound", "Machine_Sound", "Level_Sound", "Particle_Sound", "Thank_Sound", "Cash_Sound" })
			Make (sound, 0, 0, null).AddComponent<AudioSource> ();
		foreach (string particle in new string[] { "Particle_2", "Particle_3", "Particle_9" })
			Make (particle, 0, 0, null).AddComponent<ParticleSystem> ();

		scene.Boy = Button ("Boy", 7.84f, 0.69f, null, marker, "Click_Customer", null);
		scene.Bag = Make ("Bag", 7.84f, -1.0032f, null);
		scene.Text2 = Make ("Text2", -0.3995759f, 6.19334f, null);
		scene.Text2.AddComponent<tk2dSprite> ();
		scene.Wallet = Make ("Wallet", 2.08f, 0.4f, null);

		// The keypad: 10 is the 0 key and 11 the point.
		scene.Calculator = Make ("Calculator", -3.2052f, 6.32f, null);
		for (int i = 1; i <= 11; i++)
			Button (i == 11 ? "KeyDot" : i == 10 ? "Key0" : "Key" + i, 0.3f * (i % 4) - 0.6f, 0.3f - 0.3f * (i / 4), scene.Calculator, marker, "Click1", i);
		Button ("PL", 0.6f, 0.3f, scene.Calculator, marker, "Press_Plus", null);
		Button ("Clear", 0.6f, 0, scene.Calculator, marker, "Click_Clear", null);
		Button ("Min", 0.6f, -0.3f, scene.Calculator, marker, "Click_Minus", null);
		Button ("Equal", 0.6f, -0.6f, scene.Calculator, marker, "Equal_to", null);
		scene.MyNum1 = Text ("MyNum1", -2.5655f, 1.912082f, null);
		scene.MyNum2 = Text ("MyNum2", -2.41f, 1.912082f, null);
		scene.MyNum3 = Text ("MyNum3", -2.26f, 1.912082f, null);
		scene.Plus = Text ("Plus", -2.41f, 1.912082f, null);
		scene.Text1 = Text ("Text1", -0.4f, 1.5f, null);
		scene.Text1.gameObject.AddComponent<tk2dSprite> ();
		scene.Cash_R = Text ("Cash_R", 2.9f, 1.4f, null);
		scene.Timer = Text ("Timer", -4, 2.6f, null);
		scene.Cash_Returned = Text ("Cash_Returned", 0.5f, 1.5f, null);

		scene.Indicator = Make ("Indicator", -8.2377f, -2.077f, null);
		scene.Indicator2 = Make ("Indicator2", 6.2377f, -1.5893f, null);
		scene.Indicator3 = Make ("Indicator3", -6.519f, 1.3733f, null);
		for (int i = 4; i <= 8; i++)
			Make ("Indicator" + i, 7.84f, 0, null);

		scene.Payment = Make ("Payment", 0, 6.51f, null);
		Button ("Pay_Cash", -1, 0, scene.Payment, marker, "Make_Payment_cash", null);
		Button ("Pay_Card", 1, 0, scene.Payment, marker, "Make_Payment_card", null);
		scene.Leve_Bg = Make ("Leve_Bg", 0, 6.32f, null);
		for (int i = 1; i <= 5; i++)
			Button ("Level" + i, i - 3, 0, scene.Leve_Bg, marker, "Select_Level", i);
		scene.Level_Comp = Make ("Level_Comp", 0, 6.32f, null);
		for (int i = 1; i <= 3; i++)
			Make ("Star" + i, i - 2, 0.5f, scene.Level_Comp);
		scene.Level_Failed = Make ("Level_Failed", 0, 6.32f, null);
		Button ("Home", -1, -2.5f, null, marker, "Home", null);
		Button ("Replay", 1, -2.5f, null, marker, "Replay", null);

		scene.Micro_Atm = Make ("Micro_Atm", 7.84f, -0.71f, null);
		for (int i = 1; i <= 11; i++)
			Button (i == 11 ? "AtmDot" : i == 10 ? "Atm0" : "Atm" + i, 0.3f * (i % 4) - 0.6f, -0.3f * (i / 4), scene.Micro_Atm, marker, "Enter_Atm_Amount", i);
		Button ("AtmOk", 0.6f, 0, scene.Micro_Atm, marker, "Click_Atm_Ok", null);
		Button ("AtmClear", 0.6f, -0.3f, scene.Micro_Atm, marker, "Clear_Atm", null);
		scene.ATnum1 = Text ("ATnum1", -0.45f, 0.5f, scene.Micro_Atm);
		scene.ATnum2 = Text ("ATnum2", -0.3f, 0.5f, scene.Micro_Atm);
		scene.ATnum3 = Text ("ATnum3", -0.15f, 0.5f, scene.Micro_Atm);
		scene.ATnum4 = Text ("ATnum4", 0, 0.5f, scene.Micro_Atm);
		scene.Total_A = Text ("Total_A", 0, 0.7f, scene.Micro_Atm);
		scene.Incorrect_Val = Text ("Incorrect_Val", 0, 0.9f, scene.Micro_Atm);
		Make ("Text_1", 0, 0.5f, scene.Micro_Atm);

		// The notes the customer hands, tagged with their value, and the change pieces on the counter.
		foreach (string note in new string[] { "Cash10", "2Cash10", "Cash50", "Cash100", "1Cash100", "2Cash100", "3Cash100" }) {
			GameObject cash = Make (note, 7.84f, 0.9f, null);
			cash.tag = note.Substring (note.IndexOf ("Cash") + 4);
			cash.AddComponent<Drag> ();
		}
		scene.Counter = Make ("Counter", 7.84f, -1.504142f, null);
		string[] pieces = { "50rupee", "10rupee", "5rupee", "02rupee", "01rupee", "50paisa", "25paisa" };
		for (int j = 0; j < pieces.Length; j++)
			for (int i = 1; i <= 4; i++) {
				GameObject piece = Make (pieces [j] + i, 0.25f * j - 0.75f, 0.05f * i, scene.Counter);
				piece.tag = pieces [j];
				piece.AddComponent<Drag> ();
			}
		GameObject voucher = Make ("Voucher", 1.322312f, -0.3661375f, null);
		voucher.transform.localScale = new Vector3 (0, 0, 0);
		voucher.AddComponent<Drag> ();
		GameObject card = Make ("Card1", 3.5f, 1, null);
		card.AddComponent<tk2dSprite> ();
		card.AddComponent<BoxCollider> ().enabled = false;

		// The item prefabs: each name starts with its price.
		string[] items = { "2.5Soap", "7.5Milk", "010Bread", "025Rice", "045Oil" };
		scene.MyObj = new GameObject [items.Length];
		for (int i = 0; i < items.Length; i++) {
			scene.MyObj [i] = Make (items [i], 7.84f, -1.4573833f, null);
			scene.MyObj [i].tag = "Items";
			scene.MyObj [i].AddComponent<tk2dSprite> ();
			scene.MyObj [i].AddComponent<Drag> ();
			Engine.Prefab (scene.MyObj [i]);
		}

		foreach (string hidden in new string[] { "Indicator4", "Indicator5", "Indicator6", "Indicator7", "Indicator8", "Star1", "Star2", "Star3", "Card1", "Cash_Returned", "MyNum1", "MyNum2", "MyNum3" })
			GameObject.Find (hidden).GetComponent<Renderer> ().sortingOrder = 0;
	}

	/// <summary>
	/// An object with a Renderer, shown at sorting order 5; with a parent, x and y are from it.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent)
	{
		GameObject o = new GameObject (name);
		o.AddComponent<Renderer> ().sortingOrder = 5;
		o.transform.position = new Vector3 (x, y, 0);
		if (parent) {
			o.transform.position = parent.transform.position + o.transform.position;
			o.transform.parent = parent.transform;
		}
		return o;
	}

	static GameObject Button (string name, float x, float y, GameObject parent, GameObject target, string message, object argument)
	{
		GameObject o = Make (name, x, y, parent);
		o.AddComponent<BoxCollider> ();
		tk2dButton button = o.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		button.messageArgument = argument;
		return o;
	}

	static tk2dTextMesh Text (string name, float x, float y, GameObject parent)
	{
		return Make (name, x, y, parent).AddComponent<tk2dTextMesh> ();
	}
}
