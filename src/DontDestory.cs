/*
 * Keeps the GameObject carrying this component alive across scene loads.
 */
using UnityEngine;

public class DontDestory : MonoBehaviour {
	
	void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
}
