/*
 * An empty component type that can be added to objects.
 */
using UnityEngine;

public class TrySelection : MonoBehaviour
{
}
