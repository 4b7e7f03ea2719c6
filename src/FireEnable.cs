using UnityEngine;

public class FireEnable : MonoBehaviour {
	public MouseLook Controller;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{}
	void EnableFire()
	{
	
	}
}
