using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class DontDestroy : MonoBehaviour
{

    public DontDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
