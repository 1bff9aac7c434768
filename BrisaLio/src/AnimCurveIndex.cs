/// <summary>
/// Curve types of G_AnimationCurveHandler.createAnimationCurveForType (Z_Tools.playPositionAnim takes an int): the ease-out is the curve that starts steep and ends flat.
/// </summary>
public class AnimCurveIndex
{
    public const int EaseOut = G_AnimationCurveHandler.TYPE_SPECIAL_TANGENT_5_2;
}
