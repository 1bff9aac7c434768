// Stand-in for the weapon trail asset (WeaponTrail, driven by the game's DaoGuangController.cs): keeps
// the trail's height, time and colour, builds and draws no trail mesh.
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
    public float height;

    /// <summary>How long trail points last; DaoGuangController clears the trail while it is 0 or less.</summary>
    public float time;

    private Color trailColor;

    /// <summary>Sets the trail's time to timeToTweenTo at once (no fade-in is drawn).</summary>
    public void StartTrail(float timeToTweenTo, float fadeInTime)
    {
        time = timeToTweenTo;
    }

    public void SetTrailColor(Color color)
    {
        trailColor = color;
    }

    public void Itterate(float itterateTime)
    {
    }

    public void UpdateTrail(float currentTime, float deltaTime)
    {
    }

    public void ClearTrail()
    {
    }
}
