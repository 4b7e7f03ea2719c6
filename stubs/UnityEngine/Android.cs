// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNI): there is
// no device here, so each call is written to the log and does nothing else.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void Dispose() { }

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJavaObject " + className + ".GetStatic " + fieldName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + ".CallStatic " + methodName + "(" + string.Join(",", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			Debug.Log("AndroidJNI.AttachCurrentThread");
			return 0;
		}
	}
}
