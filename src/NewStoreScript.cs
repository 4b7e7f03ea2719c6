using UnityEngine;

/// <summary>
/// The store: item i + 1 shows lockedMarks[i] until bought and equippedMarks[i] while equipped.
/// </summary>
public class NewStoreScript : MonoBehaviour
{
	public GameObject[] lockedMarks;
	public GameObject[] equippedMarks;
	public GameObject inAppPanel;

	public void refreshItems()
	{
		for (int i = 0; i < lockedMarks.Length; i++)
		{
			lockedMarks[i].SetActive(!PreferenceManager.getitemBought(i + 1));
			equippedMarks[i].SetActive(PreferenceManager.getItemEquipped() == i + 1);
		}
	}

	public void ShowInAppPanel(bool show)
	{
		inAppPanel.SetActive(show);
	}
}
