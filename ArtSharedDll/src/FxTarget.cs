namespace ArtSharedDll
{
    /// <summary>
    /// Part of an avatar an effect is placed on. AvatarAppearance.GetHitPartTransform finds the child node named
    /// after the part ("Head", "Body", "Foot"); Root is the avatar itself.
    /// </summary>
    public enum FxTarget
    {
        Root,
        Body,
        Head,
        Foot
    }
}
