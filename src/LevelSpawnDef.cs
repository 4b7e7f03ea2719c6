using UnityEngine;



/// <summary>
/// Data-only component. All values come from the inspector and nothing here checks them.
/// </summary>
public class LevelSpawnDef : MonoBehaviour {

	// This class holds all spawn locations and monster setup for the level

	/// <summary>
	/// Default locations, these are optional and may be useful
	/// in case mission markers are not contained within the parent
	/// </summary>
	public Transform			playerPosition;
    public Transform wifePosition;
    public Transform GirlFriendPosition;
	public LevelPositionData[]	positions;

    /// <summary>
    /// Defaults to 180 unless the inspector sets another value.
    /// </summary>
    public int levelDuration = 180;
	public string levelDescription;
	
	// Flags for hint controller
	public  string Target_Tag;

    /// <summary>
    /// The bool level flags are independent, all false unless set. Nothing here stops several being
    /// on together.
    /// </summary>
    public bool isEscapeLevel = false;                                                              // Escape level.
    public Transform EscapeCheckPint;                                                               // checkpoint to escape.
    public Transform SafeArea;                                                                      // checkpoint to escape.
    public bool initaL_check_point = false;
    public float runThreshold;
    public Transform initaL_check_pos;

    public Transform lockedDoor;
    public bool MovingPartnerLevel = false;
    public bool isGrenadeLevel = false;
    public bool thirdCheckPoint = false;
    public bool isGasCylinderLevel = false;
    public bool ComputerRoomLevel = false;
    public Transform[] CCTVCameraPos;
    public Transform ComputerRoomPos;
    public bool WeaponLevel = false;
    public bool CCTVFirstLevel = false;
    public bool FirstLaserLevel = false;
    public Constants.CAMERA_ANGLE CameraAngle;
    public Transform[] LaserFencePos;
    /// <summary>
    /// Array fields may be left empty in the inspector. Readers see zero entries, not missing data.
    /// </summary>
    public HintDesc[] PopUpDes;
    public Transform CardPosition;
    public Transform[] LockedDoors;
    public Transform[] Keys;
    public Transform[] TimeBombs;
    public Transform[] BlockedDoors;
    public Transform[] Gas_Cylinders;
    public Transform[] GuardDoors;
    public TextMesh[] TextOnWall;
    /// <summary>
    /// The password is stored as plain text on the level object.
    /// </summary>
    public string password;
    public Transform TelePort;
}
