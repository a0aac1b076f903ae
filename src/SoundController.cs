using UnityEngine;

public class SoundController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Keeps this sound object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
