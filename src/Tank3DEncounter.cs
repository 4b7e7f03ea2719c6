using UnityEngine;

public class Tank3DEncounter : MonoBehaviour {
    public int Id; // id for tank
    public static System.Action<int> OnTankEncounter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Sends this Id to listeners when a collider tagged PlayerTank first enters. With no
    /// subscribers nothing is sent.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (enabled && other.CompareTag("PlayerTank"))
        {
            if (OnTankEncounter != null)
                OnTankEncounter(Id);
            enabled = false;
        }
    }
    void OnTriggerExit(Collider other)
    {
    }
    void OnTriggerStay(Collider other)
    {
    }
}
