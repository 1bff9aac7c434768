/*
 * Holds only a layer name, defaulting to "stop", with no behavior here.
 */
using UnityEngine;

public class G_AutoAddLayer : MonoBehaviour {

    public string layerName = "stop";
}
