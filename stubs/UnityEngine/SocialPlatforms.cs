// Stand-in for the Unity engine (UnityEngine): the UnityEngine.SocialPlatforms namespace (imported by the game; no
// social platform is used).
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}
