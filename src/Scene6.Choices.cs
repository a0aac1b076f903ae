/*
 * Button handlers for the payment choice and the level choice. Each payment handler moves the
 * Payment panel away, clears its route's flag for Click_Customer and Receive_Cash, and starts
 * Receive_Cash.
 */
using UnityEngine;

	public partial class Scene6 : MonoBehaviour
	{
		void Make_Payment_cash()
		{
			iTween.MoveTo (Payment, iTween.Hash ("x", 0f, "y", 6.51f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.Payment_Cash = false;
			GameObject.Find ("Click2_Sound").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("Receive_Cash");
		}

		void Make_Payment_card()
		{
			// Put_Card becomes 1 on the card route; Start resets it to 0.
			GameManager.Instance.Put_Card = 1;
			iTween.MoveTo (Payment, iTween.Hash ("x", 0f, "y", 6.51f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.Payment_Card = false;
			GameObject.Find ("Click2_Sound").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("Receive_Cash");
		}

		// Sent by the buttons Level1 to Level5 on Leve_Bg: starts the round and its timer.
		void Select_Level(int level)
		{
			GameManager.Instance.Selected_Level = level;
			GameManager.Instance.Stop_Time = false;
			iTween.MoveTo (Leve_Bg, iTween.Hash ("x", 0f, "y", 6.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		}

	}
