/*
 * Shows only the equipped weapon: on Awake and on each refreshWeapon call, the saved one-based
 * item id activates one entry of weapons and deactivates all the others.
 */
using UnityEngine;

public class Controller3DExample1 : MonoBehaviour {

    public GameObject[] weapons;

    public Transform Target;
    public NavMeshAgent Agent;

    void Awake() {
        refreshWeapon();
    }

    public void refreshWeapon() {
        int WeaponEquipped = PreferenceManager.getItemEquipped() - 1;

        // A saved id of 0 gives -1 and leaves every weapon as it was; ids above weapons.Length
        // fall outside the array.
        if (WeaponEquipped > -1) {
            weapons[WeaponEquipped].SetActive(true);

            for (int i = 0; i < weapons.Length; i++) {
                if (i != WeaponEquipped) {
                    weapons[i].SetActive(false);
                }
            }
        }
    }


    public void togglePosition() {
    }

    void Start() {
    }

    void Update() {
    }
}
