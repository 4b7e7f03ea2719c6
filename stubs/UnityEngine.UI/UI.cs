// Stand-in for Unity's UI package (UnityEngine.UI): the scripts import the namespace and use nothing in it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
