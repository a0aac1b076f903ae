using UnityEngine;

	public partial class Scene6 : MonoBehaviour
	{
		void Make_Payment_cash()
		{
			// Hides the payment panel; clearing Payment_Cash sends the next customer click down
			// the cash path.
			iTween.MoveTo (Payment, iTween.Hash ("x", 0f, "y", 6.51f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.Payment_Cash = false;
			GameObject.Find ("Click2_Sound").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("Recieve_Cash");
		}

		void Make_Payment_card()
		{
			GameManager.Instance.Put_Card = 1;
			iTween.MoveTo (Payment, iTween.Hash ("x", 0f, "y", 6.51f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.Payment_Card = false;
			GameObject.Find ("Click2_Sound").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("Recieve_Cash");
		}

	}
