using UnityEngine;
using System.Collections.Generic;

public class DummyObjects : MonoBehaviour {

	public List<Object> reserved = new List<Object>();

	void Start ()
	{

	}
	
	void Update ()
	{

	}
}
