// Stand-in for the in-app billing handler: there is no store here, so nothing is ever bought and
// neither event is raised by it.
using System;
using UnityEngine;

public static class InAppHandler
{
	public static event Action<bool> AdStatusRecieved;
	public static event Action<int> CashPurchased;

	public static void initialize() { Debug.Log("InAppHandler: no store; nothing can be bought"); }
}
