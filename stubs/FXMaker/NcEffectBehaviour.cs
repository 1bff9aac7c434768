// Stand-in for the FX Maker effect asset (NcEffectBehaviour): the base of the game's Nc* effect
// scripts (NcDetachObject, NcDontActive, EffectScriptSample) with the effect-speed hook they override.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
    {
    }

    /// <summary>Hands a runtime speed change to every NcEffectBehaviour on target and below it.</summary>
    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        if (target == null)
            return;
        NcEffectBehaviour[] effects = target.GetComponentsInChildren<NcEffectBehaviour>(true);
        foreach (NcEffectBehaviour effect in effects)
        {
            effect.OnUpdateEffectSpeed(fSpeedRate, true);
        }
    }
}
