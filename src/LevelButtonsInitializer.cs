using UnityEngine;

/// <summary>
/// The level list: level i + 1 shows lockIcons[i] while it is above the saved escape level.
/// </summary>
public class LevelButtonsInitializer : MonoBehaviour
{
	public MainMenu menu;
	public GameObject[] lockIcons;

	public void refreshLevels()
	{
		for (int i = 0; i < lockIcons.Length; i++)
		{
			lockIcons[i].SetActive(i + 1 > PreferenceManager.getEscapeLevel());
		}
	}

	/// <summary>
	/// A level button's tap; a locked level does nothing.
	/// </summary>
	void OnLevelPressed(int level)
	{
		if (level > PreferenceManager.getEscapeLevel())
		{
			return;
		}
		Constants.Selected_Level = level;
		menu.loadGameplayScene();
	}
}
