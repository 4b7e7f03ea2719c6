/*
 * Holds a pickup's type and amount. On a giveBonus message it passes the amount to the HUD handler
 * for that type and then destroys the pickup.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {

	public enum BonusType {TIME, HEALTH, CASH, NONE};
	public BonusType bonusType;
	public int value;

	private HudScript hud;
	private bool isBonusAwarded;
	// Use this for initialization
	void Start () {
			hud = FindObjectOfType<HudScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void giveBonus() {
		// Destroy only takes effect at the end of the frame, so this flag blocks a repeat award
		// within the same frame. NONE awards nothing.
		if (!isBonusAwarded) {
			switch (bonusType) {
				case BonusType.CASH:
					hud.onCashPicked(value); 
					break;
				case BonusType.HEALTH:
					hud.onHealthPicked(value);
					break;
				case BonusType.TIME:
					hud.onTimePicked(value); 
					break;
				default:
					break;
			}
		}

		isBonusAwarded = true;
		Destroy (this.gameObject);
	}
}
