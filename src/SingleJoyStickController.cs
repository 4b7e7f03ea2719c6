/*
 * Two static events, each passing a float, for turning the turret left and right.
 */
using System;
using UnityEngine;

public class SingleJoyStickController : MonoBehaviour
{
	public static event Action<float> OnTurnTurretLeft;
	public static event Action<float> OnTurnTurretRight;
}
