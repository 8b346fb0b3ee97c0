/*
 * Sets or clears the static MainStatus.fukituModeFl when either method is invoked by name.
 */
using UnityEngine;

public class SetMainStatusFlag : MonoBehaviour {
	
	void SetFukituModeFlagOn() {
		MainStatus.fukituModeFl = true;
	}
	
	void SetFukituModeFlagOff() {
		MainStatus.fukituModeFl = false;
	}
}
