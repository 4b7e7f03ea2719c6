/*
 * Holds an array of point Transforms assigned to this object in the scene.
 */
using UnityEngine;

public class EnemyPetrol : MonoBehaviour
{
	public Transform[] points;
}
