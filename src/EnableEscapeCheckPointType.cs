/*
 * Holds one integer check point type, set on each object that carries this component.
 */
using UnityEngine;

public class EnableEscapeCheckPointType : MonoBehaviour
{
	public int CheckPointType;
}
