using UnityEngine;

/// <summary>
/// The loading scene's script: it loads Target.
/// </summary>
public class SwitchScreenScript : MonoBehaviour
{
	public static string Target = Constants.SceneName.Menu;

	void Start()
	{
		Application.LoadLevel(Target);
	}
}
