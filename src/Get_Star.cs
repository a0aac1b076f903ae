using UnityEngine;
using System.Collections;

/// <summary>
/// Rates a won round by the time left and adds the stars to the shop's saved score, which Scene3
/// reads to unlock the next shop. Get_Star2, Get_Star5 and Get_Star6 only name their shop's key.
/// </summary>
public class Get_Star : MonoBehaviour {

	protected virtual string Score_Key { get { return "TotalScore"; } }

	// 3 stars above 60 s left, 2 above 30 s, else 1; shown one after another on Level_Comp.
	IEnumerator Assign_Stars () {
		int stars = 1;
		if ( GameManager.Instance.Remaining_Time > 60 )
			stars = 3;
		else if ( GameManager.Instance.Remaining_Time > 30 )
			stars = 2;
		PlayerPrefs.SetInt (Score_Key, PlayerPrefs.GetInt (Score_Key) + stars);
		for ( int i = 1; i <= stars; i++ )
		{
			yield return new WaitForSeconds (0.4f);
			GameObject.Find ("Star" + i).GetComponent<Renderer>().sortingOrder = 20;
		}
	}
}
