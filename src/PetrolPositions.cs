/*
 * Holds the list of Transform positions, kept in PetrolPositionsList.
 */
using UnityEngine;

public class PetrolPositions : MonoBehaviour
{
	public Transform[] PetrolPositionsList;
}
