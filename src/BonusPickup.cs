/*
 * When the pickup collider touches a Bonus, it plays the collect sound, sends giveBonus to it and
 * floats a cash label upward. The label is hidden and reset when the tween ends.
 */
using UnityEngine;

public class BonusPickup : MonoBehaviour {
	public AudioClip CollectSound;
	public TextMesh CashText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider hit){
		if(hit.transform.GetComponent<Bonus>() != null){
			playSound(CollectSound);
			hit.transform.SendMessage("giveBonus",SendMessageOptions.DontRequireReceiver);
			var Cash = hit.transform.GetComponent<Bonus>().value;
			// While the label is still rising, later pickups are awarded but not shown.
			if(!CashText.gameObject.activeSelf)
			{
				CashText.text = "Silver " + Cash;
				CashText.gameObject.SetActive(true);
				LeanTween.moveLocalY(CashText.gameObject, 6000f, 1f).setOnComplete(HideCashText);
			}
			
		}
	}
	void HideCashText()
	{
		// Puts the label back at its starting position, so the next tween begins from the same
		// place.
		CashText.gameObject.transform.localPosition = new Vector3(-43.9f, 5616f, 9.82f);
		
		CashText.gameObject.SetActive(false);
	}
	void playSound(AudioClip sound){
		
		if (sound != null) {
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
}
