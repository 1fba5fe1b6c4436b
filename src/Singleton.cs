/*
 * Gives each component type one shared instance. The constructor records each new instance, and
 * Instance adds the component to the persistent SingletonManager object when none exists yet.
 */
using UnityEngine;
using System.Collections;

public class Singleton<T> : MonoBehaviour where T : class
{
	protected static T _instance;
	public Singleton()
	{
		// Runs whenever Unity creates the component, so the most recently constructed instance
		// replaces any earlier one.
		_instance = this as T;
	}
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
			}
			return _instance;
		}
	}
	public static void Instantiate() 
	{
		_instance = Instance;
		
	}
	public void ExecuteAfterCoroutine(IEnumerator coroutine, System.Action action)
	{
		StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
	}
	
	/// <summary>
	/// Waits for the given coroutine to finish, then runs action on that same frame.
	/// </summary>
	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, System.Action action)
	{
		yield return StartCoroutine(coroutine);
		action();
	}
}
