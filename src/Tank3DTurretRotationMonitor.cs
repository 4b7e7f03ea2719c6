/*
 * Tracks joystick turret turns in two steps. The accumulated left turn must pass LearnThreshold
 * first, then the accumulated right turn must pass it. Each step fires its static event once.
 * Subscriptions follow OnEnable and OnDisable.
 */
using UnityEngine;

public class Tank3DTurretRotationMonitor : MonoBehaviour {
    float LearnThreshold = 0.25f;
    float Left = 0, Right = 0;
    bool IsLeftDone, IsRightDone;
    /// <summary>
    /// They start as empty delegates so they can be invoked without a null check.
    /// </summary>
    public static System.Action OnLeftDone = delegate{}, OnRightDone= delegate{};

    static System.Action abc, abd;

    void OnEnable()
    {
        SingleJoyStickController.OnTurnTurretLeft += OnTurnTurretLeft;
        SingleJoyStickController.OnTurnTurretRight += OnTurnTurretRight;
    }
    void OnDisable()
    {
        SingleJoyStickController.OnTurnTurretLeft -= OnTurnTurretLeft;
        SingleJoyStickController.OnTurnTurretRight -= OnTurnTurretRight;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTurnTurretLeft(float angle)
    {
        if (IsLeftDone)
            return;
        Left += angle;
        // Example: angles of -0.1, -0.1 and -0.1 sum to -0.3 and pass -0.25 on the third call;
        // positive angles reduce the progress.
        if (Left < -1.0f * LearnThreshold)
        {
            IsLeftDone = true;
            Right = 0;
            OnLeftDone();
        }
    }
    void OnTurnTurretRight(float angle)
    {
        if (!IsLeftDone || IsRightDone)
            return;
        Right += angle;
        if (Right > LearnThreshold)
        {
            IsRightDone = true;           
            OnRightDone();
        }
    }
}
