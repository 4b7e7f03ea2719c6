/*
 * A static game-over event, shared by every PlayerScript instead of held by each instance.
 */
using System;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public static event Action OnGameOver;
}
