/*
 * Holds one level's setup as public fields: spawn transforms for the player, friend and wife,
 * arrays of positions, hurdles and kids, and transforms for pickups, cameras, snipers, lasers and
 * search lights. It also holds the duration, description, password, reward type and several level
 * flags. Many fields share names and types with LevelSpawnDef, such as positions, levelDuration,
 * Target_Tag and the escape fields. The class has no behaviour; it only stores values.
 */
using UnityEngine;

public class StickManSpawnDef : MonoBehaviour {
    public Transform playerPosition;
    public GameObject TutorialColliderObj;
        public Transform friendPosition;
        public Transform wifePosition;
        /// <summary>
        /// Per-spawn position records, the same type LevelSpawnDef uses for its positions field.
        /// </summary>
        public LevelPositionData[] positions;
        public hurdlesData[] hurdle_positions;
        public kids_data[] kids_positions;
        public int levelDuration = 180;
        public string levelDescription;
       
        // Flags for hint controller
        public string Target_Tag;

        public bool isEscapeLevel = false;                                                              // Escape level.
        public Transform EscapeCheckPint;                                                               // checkpoint to escape.
        public Transform SafeArea;                                                               // checkpoint to escape.
        public float runThreshold;
        /// <summary>
        /// Camera angle chosen from Constants.CAMERA_ANGLE, set per level like the other fields.
        /// </summary>
        public Constants.CAMERA_ANGLE CameraAngle;
        public HintDesc[] PopUpDes;
        public Transform HammerPos;
        public Transform WrenchPos;
        public Transform Bat;
        public Transform GameCompleteObject;
        public Transform Key;
        public Transform firstAid;
        public Transform foodItem;
        public Transform[] WrongKey;
        public Transform Lever;
        public Transform TelePort;
        public int finalDestRoomNo = 0;

        public Transform[] CameraPositions;
        public Transform PlayerCamPos;
        public Transform ComputerRoomPos;
        public Transform[] SniperPositions;

        public Transform[] LaserPositions;
        public Transform[] SearchLightPositions;
        public Transform[] InvisibleLaserPositions;

        public TextMesh[] TextOnWall;
        /// <summary>
        /// Stored as plain text next to the TextOnWall array; nothing in this class links the two.
        /// </summary>
        public string password;
  
        public bool GuardKeyLevel = false;
        public bool ElectricFenceLevel = false;
        public Transform CardPosition;
        public Transform GasCylinder;
        public Transform DiamondPosition;
        public int RewardType;
        public Transform TimeBomb;
        public Transform KnifePos;
        public Transform SecondCameraPos;
        /// <summary>
        /// Flag that defaults to false; this class only stores it.
        /// </summary>
        public bool level_complete_all_enemies_killed = false;
}
