/// <summary>
/// Soul goods ids C_LuckPan skips. Nothing in the sources fixes the ids: order of first appearance.
/// </summary>
public enum soul
{
    larryXuanning,
    landrike,
}
