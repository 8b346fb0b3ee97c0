using System.Collections.Generic;
using UnityEngine;

public class ListTest : MonoBehaviour {

	List<float> testList = new List<float>(){};
	
	// Use this for initialization
	void Start () {
		testList.Add(100);
		testList.Add(200);
		testList.Add(300);
		testList.Add(400);
		testList.Add(500);
		
		testList.RemoveAt(1);
		
		foreach(float list in testList)
		{
			Debug.Log("Num: " + list);
		}
		
		Debug.Log("ListNum: " + testList.Count);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
