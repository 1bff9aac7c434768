namespace ArtSharedDll
{
    /// <summary>
    /// Names of the avatar's combined animations; ToString() gives the clip name played.
    /// </summary>
    public enum AvatarAnim
    {
        Dizzy
    }
}
