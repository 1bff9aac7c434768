/*
 * Keeps a UILabel showing the current zone's name. It subscribes to PlayerDevID's onZoneChange in
 * Awake, shows the current zone in Start and unsubscribes in OnDestroy. A null zone empties the
 * text.
 */
using UnityEngine;

public class UpdateServerLabel: MonoBehaviour {

    [SerializeField]
    private UILabel label;
    
    void Awake() {
        if (PlayerDevID.getInstants() != null) {
            PlayerDevID.getInstants().onZoneChange += UpdateLabel;
        }
        
        // Falls back to a UILabel on the same object when none was assigned in the inspector.
        if(label == null)
        {
            label = GetComponent<UILabel>();
        }
    }

    void Start() {
        if (label != null && PlayerDevID.getInstants() != null) {
            UpdateLabel(PlayerDevID.getInstants().zone);
        }
    }

    void OnDestroy() {
        if (PlayerDevID.getInstants() != null) {
            PlayerDevID.getInstants().onZoneChange -= UpdateLabel;
        }
    }

    void UpdateLabel(Zone zone) {
        if (zone == null) {
            label .text = string.Empty;
        } else {
            label .text = zone.getName();
        }
    }
}
