using UnityEngine;

/// <summary>
/// Forwards trigger state to the assigned FlameThrower, which must be set in the inspector.
/// </summary>
public class FlameThrow : MonoBehaviour
{
	
	public FlameThrower _FlameThrower;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void TriggerFlame(bool trigger)
	{
		_FlameThrower.Fire(trigger);
	}
}
