/*
 * Builds an AnimationCurve for one of six numeric type codes, each running from time 0 to the
 * given duration, and most rise from value 0 to 1; any other code returns null.
 */
using UnityEngine;

public class G_AnimationCurveHandler : MonoBehaviour {
	public const int TYPE_LINER_2 = 0 ;
	public const int TYPE_NORMAL_CURVE_2 = 1 ;
	public const int TYPE_SPECIAL_TANGENT_5_2 = 2 ;
	public const int TYPE_SPECIAL_TANGENT_10_2 = 3 ;
	public const int TYPE_SPECIAL_TANGENT_DOT9_3 = 4 ;
	public const int TYPE_LINER_2_DURATION = 5 ;
                      
	//创建动画曲线方法
	public static AnimationCurve createAnimationCurveForType(int type, float duration){
		AnimationCurve curve = null;
		if(type == TYPE_LINER_2) {
			// Keyframe arguments are time, value, in-tangent and out-tangent; a tangent of
			// 1/duration matches the straight slope, so duration 2 gives slope 0.5 at both ends.
			curve = new AnimationCurve(new Keyframe(0f, 0f, 1f / duration, 1 / duration),
		                         	new Keyframe(duration, 1f, 1f / duration, 1 / duration));
		}else if(type == TYPE_NORMAL_CURVE_2) {
			curve = new AnimationCurve(new Keyframe(0f, 0f, 0, duration),
		                         	new Keyframe(duration, 1f, duration, duration));
		}else if(type == TYPE_SPECIAL_TANGENT_5_2) {
			curve = new AnimationCurve(new Keyframe(0f, 0f, 0, 5f),
		                         	new Keyframe(duration, 1f, 0, duration));
		}else if(type == TYPE_SPECIAL_TANGENT_10_2) {
			curve = new AnimationCurve(new Keyframe(0f, 0f, 0, 10f),
		                         	new Keyframe(duration, 1f, 0, duration));
		}else if(type == TYPE_SPECIAL_TANGENT_DOT9_3){
			// Three keys: a flat start, 0.4 reached at 90% of the duration, then a steep
			// in-tangent of 6 into 1.
			curve = new AnimationCurve(new Keyframe(0, 0, 0, 0),
		                         	new Keyframe(0.9f * duration, 0.4f, 1.6f / duration, 6),
		                         	new Keyframe(duration, 1, 6, 0));
		}else if(type == TYPE_LINER_2_DURATION) {
			// Value equals time here, so the curve ends at duration rather than at 1.
			curve = new AnimationCurve(new Keyframe(0, 0, 1, 1),
		                         	new Keyframe(duration, duration, 1, 1));
		}
		return curve;
		
	}
}
