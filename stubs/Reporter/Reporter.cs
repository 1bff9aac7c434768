// Stand-in for the in-game log viewer asset (Reporter, drawn by the game's ReporterGUI.cs): shows no
// log window.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw()
    {
    }
}
