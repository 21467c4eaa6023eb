using UnityEngine;

/// <summary>
/// One shared instance of T, made on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T instance;

	public static T Get
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}

/// <summary>
/// The live T in the scene, else a new object with a T.
/// </summary>
public class BetterSingleton<T> where T : MonoBehaviour
{
	public static T get
	{
		get { return Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>(); }
	}
}
