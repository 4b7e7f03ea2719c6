/*
 * Holds the number of the current hint, declared inside the AssemblyCSharp namespace.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class HintsSerialActivation : MonoBehaviour
	{
		public int currentHintnumber;
	}
}
