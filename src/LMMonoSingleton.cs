/*
 * Gives each component type T one shared instance cached in static fields, which each closed
 * generic type holds apart. GetInstance first searches the scene and creates a persistent
 * GameObject only when none is found. DestroyInstance destroys the cached instance's object and
 * any object it created, so the next GetInstance searches or creates again.
 */
using UnityEngine;

public class LMMonoSingleton<T> : MonoBehaviour where T : Component
{

	private static T _instance;

	private static GameObject _attachGameObject = null;

	public static bool HasInstance()
	{
		// Casting to UnityEngine.Object uses Unity's equality, which also treats a destroyed
		// object as null.
		return (UnityEngine.Object)LMMonoSingleton<T>._instance != (UnityEngine.Object)null;
	}

	public static T GetInstance()
	{
		if ((UnityEngine.Object)LMMonoSingleton<T>._instance == (UnityEngine.Object)null)
		{
			LMMonoSingleton<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
			if ((UnityEngine.Object)LMMonoSingleton<T>._instance == (UnityEngine.Object)null)
			{
				GameObject gameObject = new GameObject(typeof(T).Name);
				// Keeps the created object alive across scene loads.
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				LMMonoSingleton<T>._instance = gameObject.AddComponent<T>();
				// The object is placed under MonoSingletonRoot only if that object exists;
				// otherwise it stays at the top level.
				GameObject singletonRoot = GameObject.Find("MonoSingletonRoot");
				if ((UnityEngine.Object)singletonRoot != (UnityEngine.Object)null)
				{
					gameObject.transform.parent = singletonRoot.transform;
				}
				// Only objects created here are recorded, so an instance found in the scene leaves
				// this null.
				LMMonoSingleton<T>._attachGameObject = gameObject;
			}
		}
		return LMMonoSingleton<T>._instance;
	}

	public static void ResetInstance()
	{
		DestroyInstance();
	}

	public static void DestroyInstance()
	{
		if ((UnityEngine.Object)LMMonoSingleton<T>._instance != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy(LMMonoSingleton<T>._instance.gameObject);
		}
		LMMonoSingleton<T>._instance = (T)((UnityEngine.Object)null);
		if ((UnityEngine.Object)LMMonoSingleton<T>._attachGameObject != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy(LMMonoSingleton<T>._attachGameObject);
		}
		LMMonoSingleton<T>._attachGameObject = null;
	}

	public static bool HasLiveInstance()
	{
		return (UnityEngine.Object)LMMonoSingleton<T>._instance != (UnityEngine.Object)null;
	}

	/// <summary>
	/// Never creates anything; returns null when no T exists in the scene.
	/// </summary>
	public static T GetInstanceWithoutCreate()
	{
		if ((UnityEngine.Object)LMMonoSingleton<T>._instance == (UnityEngine.Object)null)
		{
			LMMonoSingleton<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}
		return LMMonoSingleton<T>._instance;
	}
}
