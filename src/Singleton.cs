using UnityEngine;

/// <summary>
/// Static access to the one T of the scene now loaded. After a scene load the old instance is
/// destroyed and compares equal to null, so the new scene's T is looked up again.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<T>();
            }

            return _instance;
        }
    }
}
