using UnityEngine;

/// <summary>
/// An enemy's AI settings, written by the spawn manager, the escape triggers, the weapons and the
/// HUD.
/// </summary>
public class AIController : MonoBehaviour
{
	public bool isNeedToChase;
	public bool isAlert;
	public bool is_prisoner;
	public bool hudOverride;
	public float runThreshold;
	public Transform lineofsight;
	public string PrimaryTarget_Tag;
	public bool have_key;
	public bool have_card;
	public bool have_Gun;
	public bool Droping_Uniform;
	public float bullet_damage;
	public float ActivateAfter;

	/// <summary>
	/// Ends the attack through AttackAnimationEventReciever's own attack-end handler.
	/// </summary>
	public void OnAttackEnd()
	{
		SendMessage("OnWeaponAttackEnd");
	}
}
