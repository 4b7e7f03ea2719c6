using UnityEngine;

/// <summary>
/// The in-app purchase screen, slid in and out by the menu.
/// </summary>
public class IAPScreenManager : MonoBehaviour
{
	public GameObject cashPage;

	/// <summary>
	/// Slides the screen out; false tells the menu the screen is closed.
	/// </summary>
	public bool onBACK()
	{
		cashPage.SetActive(false);
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
		return false;
	}

	void onGetCash()
	{
		cashPage.SetActive(true);
		FindObjectOfType<MainMenu>().SetIgnoreInput(false);
	}
}
