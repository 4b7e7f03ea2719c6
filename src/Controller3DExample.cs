/*
 * Drives the player character. Awake equips a weapon chosen from saved preferences. Update reads
 * the movement joystick, turns the character toward the camera-relative input direction through a
 * restartable rotation coroutine, applies gravity through the CharacterController and feeds the
 * Animator. The On* methods are button and animation callbacks that set Animator parameters and
 * the isAttacking flag. While isAttacking or isDead is true Update does nothing, so each attack
 * start must be followed by a call that clears the flag. Pull, push and sink actions use Invoke
 * timers and shared flags in Constants.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(CharacterController))]
public class Controller3DExample : MonoBehaviour {

    /// <summary>
    /// Counts stab taps; it is reset to zero whenever a stab actually starts.
    /// </summary>
    private int no_of_taps = 0;
    public TrySelection tray;
    AudioSource pull_sink;
    AudioSource unloack_door_sound;
    public AudioSource footsteps;

    public float ROTATE_SPEED = 2f;
    public float movementSpeed = 5.0f;
    public float runThreshold = 1.0f;

    public Vector3 gravity;

    public CNAbstractController MovementJoystick;

    public GameObject HandAnim;
    public GameObject SuperMoveButton;
    public GameObject KickButton;
    public GameObject PunchButton;
    public CNJoystick playerjoystick;

    private CharacterController _characterController;
    private Transform _mainCameraTransform;
    private Transform _transformCache;
    private Transform _playerTransform;
    private int AttackID = 1;

    public Animator playerAnim;
    public Transform characterControllerCenterSource;
    public Vector3 centerFixOffset;

    public bool isDead;

    public Transform ClimbDownPoint;

    public bool is_sink_in_hand;
    public GameObject sinktohide;

    public GameObject DoorToUnlock;
    public GameObject ComboButton;
    public WeaponCollisionCheck[] weapons;

    public tk2dUIProgressBar SuperMoveBar;

    public Follow CameraFollowObject;

    private int interval = 0;

    public bool isAttacking;

    /// <summary>
    /// While set, Update treats the joystick as centered, so the character stops turning and plays
    /// idle.
    /// </summary>
    private bool JamJoystick = false;

    void Awake() {
        if (HandAnim != null) {
            LeanTween.moveLocalX(HandAnim, -100.0f, 0.5f).setLoopPingPong().setUseEstimatedTime(true);
        }
        // The saved item id is one-based, so item 1 selects weapons[0], and the discounted-weapon
        // retry swaps in its own one-based id. The id must lie between 1 and weapons.Length for
        // the index to be valid.
        int weaponId = PreferenceManager.getItemEquipped() - 1;
        if (Constants.retryWithPromoTank && Constants.discountedWeaponInfo != null) {
            weaponId = Constants.discountedWeaponInfo.id - 1;
        }
        this.GetComponent<AttackAnimationEventReciever>().weapon = weapons[weaponId];
    }

    /// <summary>
    /// Unlike Awake, weaponId is used directly as a zero-based index into weapons.
    /// </summary>
    public void UpdateWeapon(int weaponId) {
        this.GetComponent<AttackAnimationEventReciever>().weapon = weapons[weaponId];
        // Unlike Awake, this also marks the weapon as the player's and activates its object.
        this.GetComponent<AttackAnimationEventReciever>().weapon.SetIsPlayer(true);
        weapons[weaponId].gameObject.SetActive(true);
    }

    void Start() {
        // Objects tagged PullPushSound and LockedDoor must exist in the scene, since
        // FindGameObjectWithTag returns null otherwise and GetComponent on it throws.
        pull_sink = GameObject.FindGameObjectWithTag("PullPushSound").GetComponent<AudioSource>();
        unloack_door_sound = GameObject.FindGameObjectWithTag("LockedDoor").GetComponent<AudioSource>();
        _characterController = GetComponent<CharacterController>();

        // Save references to this gameobject's transform.
        // (WARNING: Allocates memory on GetComponent) 
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _transformCache = GetComponent<Transform>();
        _playerTransform = transform;

    }

    // Update is called once per frame
    void Update() {
        // While an attack or death is in progress the whole frame is skipped, including gravity,
        // rotation and the ground clamp.
        if (isAttacking || isDead) {
            return;
        }

        float x = MovementJoystick.GetAxis("Horizontal");
        float y = MovementJoystick.GetAxis("Vertical");

        // Follow is enabled here and disabled again below when the input stays under runThreshold,
        // so the camera follows only while running.
        CameraFollowObject.State = Follow.ObjecState.ENABLED;

        if (JamJoystick) {
            x = y = 0;
        }

        // Both axes must be under 0.2 to count as no input: (0.15,-0.1) becomes (0,0), while
        // (0.15,0.3) is kept unchanged.
        if (Mathf.Abs(x) < 0.2f && Mathf.Abs(y) < 0.2f) {
            x = 0;
            y = 0;
        }

        Vector3 inputVec = new Vector3(x, 0, y);

        // Input only turns the character here; the only Move applies gravity, and scaling it by
        // deltaTime makes gravity a constant velocity, not an acceleration.
        CommonMovementMethod(inputVec);
        _characterController.Move(gravity * Time.deltaTime);


        // The test is strict. With runThreshold 1, a full diagonal (0.8,0.8) has magnitude ≈1.13
        // and sets State to 1, while a full push along one axis (1,0) is exactly 1 and stays 0.
        if (inputVec.magnitude > runThreshold) {
            playerAnim.SetInteger("State", 1);
        }
        else {
            footsteps.Stop();

            playerAnim.SetInteger("State", 0);
            CameraFollowObject.State = Follow.ObjecState.DISABLED;
        }

        if (interval % 10 == 0) {

            float translate = Mathf.Abs(inputVec.z) > Mathf.Abs(inputVec.x) ? Mathf.Abs(inputVec.z) : Mathf.Abs(inputVec.x);
            // The Animator gets six times the input length, with lengths under 0.4 sent as zero.
            // (0.3,0.3) has length ≈0.42 and sends ≈2.55, while (0.25,0.2) has length ≈0.32 and
            // sends 0.
            translate = Mathf.Sqrt(inputVec.z * inputVec.z + inputVec.x * inputVec.x);
            if (translate > 0 && translate < 0.4f) {
                translate = 0;
            }
            playerAnim.SetFloat("Translate", translate * 6);

        }

        Vector3 cen = _characterController.center;
        // The capsule center follows characterControllerCenterSource, expressed in the animated
        // model's local space, with y pinned at 1.
        cen = playerAnim.transform.InverseTransformPoint(characterControllerCenterSource.transform.position);
        cen.y = 1;
        _characterController.center = cen;


        // Keeps the character at y ≥ 0: y = -0.3 is moved up by 0.3. Translate uses local axes,
        // which match world up while the character only rotates about y.
        if (this.transform.position.y < 0) {
            this.transform.Translate(0, -this.transform.position.y, 0);
        }
    }

    /// <summary>
    /// The input's y component becomes the forward z before the shared camera conversion; as in
    /// Update, this only turns the character.
    /// </summary>
    void MoveWithEvent(Vector3 inputMovement) {
        Vector3 movement = new Vector3(inputMovement.x, 0, inputMovement.y);

        CommonMovementMethod(movement);
    }

    private void CommonMovementMethod(Vector3 movement) {
        // Convert joystick input in Worldspace coordinates
        movement = _mainCameraTransform.TransformDirection(movement);
        // Flattening before normalizing keeps a tilted camera from tilting the facing direction. A
        // zero input stays zero and makes the rotation coroutine exit at once.
        movement.y = 0;
        movement.Normalize();
        FaceDirection(movement);
    }

    public void FaceDirection(Vector3 direction) {
        // The string form of StartCoroutine is required for StopCoroutine by name to find it;
        // stopping first keeps only one rotation running.
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine", direction);
    }

    private IEnumerator RotateCoroutine(Vector3 direction) {
        if (direction == Vector3.zero) {
            yield break;
        }

        Quaternion lookRotation = Quaternion.LookRotation(direction);

        // Look at target
        Vector3 _lookDirection;
        do
        {
            // Lerp clamps its fraction to 1, so the default ROTATE_SPEED of 2 sets the rotation to
            // lookRotation on the first pass; only values below 1 ease in over several frames.
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);

            yield return null;

            // For a unit direction, the loop ends once forward is within about 26 degrees of it,
            // since a squared difference of 0.2 means a cosine of 0.9.
            _lookDirection = direction - _playerTransform.forward;
        }while (_lookDirection.sqrMagnitude > 0.2f);
    }


    /// <summary>
    /// Locks controls during the super move. The visible combo and punch buttons, the super-move
    /// button and the joystick are disabled, and EnableButtons runs after 1 s to end the attack and
    /// restore them. The super-move button itself returns only when EnableSuperMove's bar countdown
    /// finishes.
    /// </summary>
    public void OnSuperMoveStart() {

        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 3);

        Invoke("EnableButtons", 1.0f);

        if (ComboButton.activeSelf) {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        if (PunchButton.activeSelf) {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = false;

        StartCoroutine(EnableSuperMove());

        //Disable joystick and animation here
        playerjoystick.enabled = false;
        HandAnim.SetActive(false);

    }

    /// <summary>
    /// Only buttons still active are re-enabled, and the joystick only if its object is active, so
    /// controls hidden in the meantime stay off.
    /// </summary>
    public void EnableButtons() {
        OnSuperMoveEnd();

        if (ComboButton.activeSelf) {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        if (PunchButton.activeSelf) {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }

        if (playerjoystick.gameObject.activeSelf) {
            playerjoystick.enabled = true;
        }

    }

    public void OnSuperMoveEnd() {

        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);

    }

    /// <summary>
    /// Runs one second after OnPull. It clears the pull flag; if the sink is held, it snaps the
    /// sink onto the BrokenSink-tagged object with rotation frozen and schedules OnSinkPullEnd two
    /// seconds later.
    /// </summary>
    public void OnSinkPullStart() {
        OnPullEnd();
        if (is_sink_in_hand) {
            sinktohide.transform.parent = GameObject.FindGameObjectWithTag("BrokenSink").transform;
            sinktohide.transform.localPosition = Vector3.zero;
            sinktohide.transform.localRotation = Quaternion.identity;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            Invoke("OnSinkPullEnd", 2.0f);
        }
    }

    public void OnPull() {
        playerAnim.SetTrigger("Pull");
        // The flag stays true for one second, until OnSinkPullStart calls OnPullEnd.
        Constants.PullButtonPressed = true;
        if (is_sink_in_hand) {
            pull_sink.Play();
        }

        Invoke("OnSinkPullStart", 1.0f);
    }

    public void OnPush() {
        playerAnim.SetTrigger("Push");
        Constants.PushButtonPressed = true;
        // The push flag stays true for two seconds.
        Invoke("OnPushEnd", 2.0f);
    }

    public void OnPushEnd() {
        Constants.PushButtonPressed = false;
    }

    public void OnPullEnd() {
        Constants.PullButtonPressed = false;
    }

    /// <summary>
    /// Climbing turns off the NavMeshAgent and joystick while the character rises 0.5 units over 3
    /// s; climbforward then finishes the sequence.
    /// </summary>
    public void OnClimb() {
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        playerjoystick.enabled = false;
        playerAnim.SetTrigger("Climb");
        LeanTween.moveLocalY(this.gameObject, this.gameObject.transform.localPosition.y + 0.5f, 3);
        StartCoroutine(climbforward());
    }

    public IEnumerator climbforward() {

        yield return new WaitForSeconds(3);

        LeanTween.rotateY(this.gameObject, ClimbDownPoint.rotation.eulerAngles.y, 0.5f);

        yield return new WaitForSeconds(0.5f);

        LeanTween.move(this.gameObject, ClimbDownPoint.position, 1f);

        // The agent and joystick come back as soon as the 1 s move tween starts, not when it
        // completes.
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        playerjoystick.enabled = true;

    }

    public void OnWrench() {
        playerAnim.SetTrigger("Wrench");
    }

    public void OnFile() {

        // The file animation plays only inside the door collider with cuts remaining.
        if (Constants.InDoorCollider && Constants.FileCutRemains > 0) {
            playerAnim.SetTrigger("File");
        }
    }

    public void HitWithRod() {
        playerAnim.SetTrigger("Rod");
    }

    public void OnJump() {
        playerAnim.SetTrigger("Jump");
        // Requires an object tagged CameraTutorial that carries tutorialScripts.
        GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().JumpTutorialEnd();
    }

    public void HitWithHammer() {
        playerAnim.SetTrigger("Hammer");
    }

    public void OnDoorUnlocked() {
        if (DoorToUnlock != null) {


            // DoorUnlocked waits 3 s, then frees the door's Rigidbody constraints, plays the
            // unlock sound and records the first unlock in Constants.
            StartCoroutine(DoorUnlocked(DoorToUnlock.gameObject));

            playerAnim.SetTrigger("File");
        }
    }
    IEnumerator DoorUnlocked(GameObject DoorToUnlocK) {
        yield return new WaitForSeconds(3);

        DoorToUnlocK.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        unloack_door_sound.Play();

        Constants.firsttimedoorunlocked = true;
    }
    /// <summary>
    /// Detaches the sink, makes its collider solid, pushes it along the player's forward with a
    /// force of 2000 and turns gravity on, then marks it as no longer held.
    /// </summary>
    public void OnSinkPullEnd() {
        sinktohide.GetComponent<Collider>().isTrigger = false;
        sinktohide.transform.parent = null;
        sinktohide.GetComponent<Rigidbody>().AddForce(transform.forward * 2000);
        sinktohide.GetComponent<Rigidbody>().useGravity = true;
        is_sink_in_hand = false;


    }

    public void OnAtackStart() {

        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 0);

    }

    public void OnStabAtackStart() {

        no_of_taps++;

        // When attacks are enabled a stab always uses AttackType 5; otherwise the tap is only
        // counted.
        if (Constants.AttackEnabled) {
            int new_attack_id = 0;

            isAttacking = true;
            UpdateAttackStateMachine();

            new_attack_id = 5;
            playerAnim.SetInteger("AttackType", new_attack_id);
            no_of_taps = 0;

        }

    }

    public void OnStrangleAtackStart() {

        // Proceeds only with an enemy in kill range, and the kill is issued immediately as the
        // strangle animation starts.
        if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null) {
            isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 6);
            playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
        }

    }

    public void OnKickAtackStart() {

        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 1);

    }

    public void OnKickAtackEnd() {

        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);

    }


    /// <summary>
    /// Each end callback mirrors a start: it clears isAttacking so Update resumes, and zeroes
    /// AttackVal while leaving AttackType as it was.
    /// </summary>
    public void OnAtackEnd() {

        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);

    }

    public void OnStrangleAtackEnd() {

        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    public void OnDownDefenseStart() {

        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 2);

    }

    public void OnDownDefenseEnd() {

        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);

    }


    /// <summary>
    /// Random.Range with ints yields 0 to 99, so 51 to 99 (49 cases) return 1 and 0 to 50 (51
    /// cases) return 4.
    /// </summary>
    public int RandomKick() {
        if (Random.Range(0, 100) > 50) {
            return 1;
        }
        else {
            return 4;
        }
    }

    /// <summary>
    /// Drains the bar from 1.0 by 0.01 every 0.1 s over 101 steps, about 10.1 s, with the last
    /// value near 0. It then re-enables the super-move button only if that button is still present
    /// and active.
    /// </summary>
    IEnumerator EnableSuperMove() {

        int j = 0;
        float i = 1.0f;
        while (j <= 100) {
            SuperMoveBar.Value = i;
            i -= 0.01f;
            j++;

            yield return new WaitForSeconds(0.1f);
        }

        if (SuperMoveButton != null && SuperMoveButton.activeSelf && SuperMoveButton.GetComponentInChildren<BoxCollider>() != null)
            SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Every attack start and end passes through here to mirror isAttacking into the Animator's
    /// Attacking bool.
    /// </summary>
    private void UpdateAttackStateMachine() {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);

    }
    public void StopPlayerAnim() {
        JamJoystick = true;
        // Zeroing Translate at once stops the walk blend right away; JamJoystick keeps the input
        // at zero until ReLivePlayerAnim clears it.
        playerAnim.SetFloat("Translate", 0);
    }
    public void ReLivePlayerAnim() {
        JamJoystick = false;
    }

}
