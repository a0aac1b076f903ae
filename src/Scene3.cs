/*
 * Drives a menu scene of four shops. On start it unlocks shops 2 to 4 whose stored score keys
 * reach 10, hides the prompt text, resets GameManager's Shop_Val and scales the shop buttons in
 * one after another. A coroutine then sets three cars moving in sequence, two of them on endless
 * loops. Select_Shop loads the matching level for an unlocked shop or briefly raises the prompt
 * text for a locked one, and Escape returns to level 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene3 : MonoBehaviour 
{
    public GameObject Shop1, Shop2, Shop3, Shop4, Lock1, Lock2, Lock3;
    public tk2dTextMesh SceneText;
    public GameObject Car1, Car2, Car3;
	
	// Use this for initialization
	void Awake () {
	
		//Unity Ads
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		AdsHandler.Instance.HideAdmob();
	}

	void Start () {
	
		// Each of shops 2, 3 and 4 is gated by its own PlayerPrefs key. A missing key reads as 0,
		// so the shop stays locked until that score is at least 10.
		if ( PlayerPrefs.GetInt ("TotalScore") >= 10 )
		{
			// Unlocking tints the shop sprite opaque white and drops its lock's sorting order to
			// 0.
			Shop2.GetComponent<tk2dSprite>().color = new Vector4(1,1,1,1);
			Lock1.GetComponent<Renderer>().sortingOrder = 0;
		}
		if ( PlayerPrefs.GetInt ("TotalScore_2") >= 10 )
		{
			Shop3.GetComponent<tk2dSprite>().color = new Vector4(1,1,1,1);
			Lock2.GetComponent<Renderer>().sortingOrder = 0;
		}
		if ( PlayerPrefs.GetInt ("TotalScore_3") >= 10 )
		{
			Shop4.GetComponent<tk2dSprite>().color = new Vector4(1,1,1,1);
			Lock3.GetComponent<Renderer>().sortingOrder = 0;
		}	
		
		SceneText.text = "";
		SceneText.GetComponent<Renderer>().sortingOrder = 0;
		GameManager.Instance.Shop_Val = 0;
		
		// Delays of 0.3, 0.6, 1.0 and 1.3 seconds make the four shops grow in one after another,
		// each over half a second.
		iTween.ScaleTo (Shop1, iTween.Hash ("scale", new Vector3 (1,1, 0), "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo (Shop2, iTween.Hash ("scale", new Vector3 (1,1, 0), "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo (Shop3, iTween.Hash ("scale", new Vector3 (1,1, 0), "time", 0.5f, "delay", 1.0f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo (Shop4, iTween.Hash ("scale", new Vector3 (1,1, 0), "time", 0.5f, "delay", 1.3f, "easetype", iTween.EaseType.easeInOutQuart));

		AdsHandler.Instance.ShowChartboost ();
		StartCoroutine ("Move_Car");
	}
	
	IEnumerator Move_Car () 
	{	
		// Each wait is counted from when the previous move started, so Car3 finishes its 2 s move
		// 1.3 s before its sprite is swapped.
		iTween.MoveTo (Car3, iTween.Hash ("x", 0.7381f, "y", -1.5031f, "time", 2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3.3f);
		Car3.GetComponent<tk2dSprite> ().SetSprite ("car4");
		iTween.MoveTo (Car3, iTween.Hash ("x", 3.7471f, "y", -3.5491f, "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		// Car1 and Car2 start 4 s apart, and both loop the same 7 s path after a 1.5 s delay.
		iTween.MoveTo (Car1, iTween.Hash ("x", 3.7471f, "y", -3.5491f, "delay", 1.5f, "time", 7f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
		yield return new WaitForSeconds (4f);
		iTween.MoveTo (Car2, iTween.Hash ("x", 3.7471f, "y", -3.5491f, "delay", 1.5f, "time", 7f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
    }

	IEnumerator Select_Shop (int shop){
    	switch ( shop )
		{
		// Shop 1 is never locked. Any value outside 1 to 4 skips the switch and only plays the
		// click.
		case 1:
			Application.LoadLevel (2);
			break;
		case 2:
			// Shops 2 to 4 reuse the gates from Start. A locked shop lifts the prompt to sorting
			// order 15, and it is set back to 0 after the 1.5 s wait below.
			if ( PlayerPrefs.GetInt ("TotalScore") >= 10 )
				Application.LoadLevel (3);
			else
				SceneText.GetComponent<Renderer>().sortingOrder = 15;
			break;
		case 3:
			if ( PlayerPrefs.GetInt ("TotalScore_2") >= 10 )
				Application.LoadLevel (4);
			else
				SceneText.GetComponent<Renderer>().sortingOrder = 15;
			break;
		case 4:
			if ( PlayerPrefs.GetInt ("TotalScore_3") >= 10 )
				Application.LoadLevel (5);
			else
				SceneText.GetComponent<Renderer>().sortingOrder = 15;
			break;
		}
		GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1.5f);
		SceneText.GetComponent<Renderer>().sortingOrder = 0;
	}

    // Update is called once per frame
    void Update () {
        // GetKey is true on every frame the key is held, so the load request repeats until the
        // scene changes.
        if(Input.GetKey(KeyCode.Escape)){
            Application.LoadLevel(0);
        }
    }
}
