using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton: the first use of Instance makes its GameObject, which is kept (and
/// made again if something destroyed it).
/// </summary>
public class PersistentSingleton<T> : MonoBehaviour where T : Component
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
