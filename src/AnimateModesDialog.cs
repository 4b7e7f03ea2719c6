using UnityEngine;

public class AnimateModesDialog : MonoBehaviour
{
	public AnimateTweenUsingPositionArray Surv;
	public AnimateTweenUsingPositionArray Esc;
	public AnimateTweenUsingPositionArray Riot;
	
	void OnEnable()
	{
		// The third argument is staggered: Esc 0, Riot 0.25, Surv 0.5.
		Surv.MoveToPostion(0, false, 0.5f);
		Esc.MoveToPostion(0, false, 0f);
		Riot.MoveToPostion(0, false, 0.25f);
		// The dialog hides itself 2 seconds after every enable.
		Invoke("DisableSelf", 2f);
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void DisableSelf()
	{
		gameObject.SetActive(false);
	}
}
