using UnityEngine;

/// <summary>
/// Instance is the T in the scene, or else a new object holding one that is kept across scene
/// loads.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
			}
			if (instance == null)
			{
				GameObject holder = new GameObject(typeof(T).Name);
				instance = holder.AddComponent<T>();
				DontDestroyOnLoad(holder);
			}
			return instance;
		}
	}
}
