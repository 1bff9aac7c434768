// The host's part of Unity: what the fight and arena scenes holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>A stage's fight: the fight HUD and the scene's manager.</summary>
        const string Fight = @"
FightUI: Z_FightUI_Manager
sceneManager: G_FightManager";

        /// <summary>The arena: the fight HUD and the scene's manager.</summary>
        const string Arena = @"
FightUI: Z_FightUI_Manager
sceneManager: G_ArenaManager";
    }
}
