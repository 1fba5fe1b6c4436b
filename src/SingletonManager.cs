/*
 * Lazily creates one GameObject named "-SingletonManager" and marks it DontDestroyOnLoad, so
 * singleton components added to it survive scene loads.
 */
using UnityEngine;

public class SingletonManager
{
    private static GameObject _gameObject = null;
    public static GameObject gameObject
    {
            get
            {
            if (_gameObject == null)
            {
                _gameObject = new GameObject("-SingletonManager");
                    Object.DontDestroyOnLoad(_gameObject);

            }
            return _gameObject;
        }
    }
}
