/*
 * Destroys the GameObject set in GameObjectName when DestroyGameObject is invoked by name.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {
	public GameObject GameObjectName;
	
	private void DestroyGameObject() {
		GameObject.Destroy(GameObjectName);
	}
}
