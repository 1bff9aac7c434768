/*
 * Rescales the attached object's localScale once, 0.1 seconds after start, from the screen's
 * width-to-height ratio. In size mode X is set from the camera's view width and Y only gets a
 * fixed increment. In ratio mode the current scale is multiplied, on the chosen axes, by the
 * screen ratio divided by the development ratio.
 */
using System.Collections;

using UnityEngine;

/// <summary>
/// Adapt gameobject to current device
/// Attach this to Gameobject which want to rescale
/// </summary>
public class G_AutoAdapt:MonoBehaviour
{
	//开发适配比
	public enum DevelopRatio{
		ratio4bi3,
		ratio16bi9,
	}
	
	public enum AjustType{
		ajustForSize,//按照相机视图的大小调整地图背景
		ajustForRatio, //按照对应开发分辨率调整地图背景
	}
	
	public enum AjustDirection{
		all,
		horizontal,
		vertical,
	}
	
    [Header("适配相机")]
	public Camera referenceCamera = null;
	[Header("开发比例")]
	public DevelopRatio developRatio = DevelopRatio.ratio4bi3;
	[Header("调整方式：按照相机视图大小即最大尺寸一致，按照开发比例一致")]
	public AjustType ajustType = AjustType.ajustForSize;
	[Header("按照开发比例调整的方向：水平，垂直或全部")]
	public AjustDirection ajustDiretion = AjustDirection.all;
	
	/// <summary>
	/// Added to the size-mode X scale and to the otherwise unchanged Y scale.
	/// </summary>
	public float scaleIncrementXForSize = 5;
	public float scaleIncrementYForSize = 2;
	
	private float ratioValue4bi3 = 1.33333334f;
	private float ratioValue16bi9 = 1.77777778f;
	

	
	private IEnumerator Start(){
		//防止加载时出现黑边，延迟0.1秒执行
		yield return new WaitForSeconds(0.1f);
		
		float x = Screen.width;
		float y = Screen.height;
		float screenRatio = x/y;
		
		Vector3 defaultScale = transform.localScale;
        
        Vector3 ajustScale = defaultScale;
		if(ajustType == AjustType.ajustForSize){
			//根据相机的View Port大小填充背景
			float size = 0;
			if(null != referenceCamera){
				size = referenceCamera.orthographicSize*2;
			}
			else if(null == G_CameraController.mainCamera){
				if(null == camera){
					size = 480; //default value is 480
				}
				else{
					size = camera.orthographicSize*2; //获取相机视图的大小
				}
			}
			else{
				size = G_CameraController.mainCamera.orthographicSize*2;
			}
			
			// Example: a 1024x768 screen (ratio 1.333) with view height 10 gives X = 13.33 + 5 =
			// 18.33.
			ajustScale = new Vector3(screenRatio*size+scaleIncrementXForSize, defaultScale.y+scaleIncrementYForSize, defaultScale.z);
		}
		else{
			float ratio;
			if(developRatio == DevelopRatio.ratio4bi3){
                // A 16:9 screen against 4:3 gives ratio 1.333, enlarging the chosen axes by a
                // third.
                ratio = screenRatio / ratioValue4bi3;
            }else{
                ratio = screenRatio / ratioValue16bi9;
			}
			
			if(ajustDiretion == AjustDirection.all){
				//全屏
				ajustScale = new Vector3(defaultScale.x * ratio, defaultScale.y * ratio, defaultScale.z * ratio);
			}
			else if(ajustDiretion == AjustDirection.horizontal){
				//水平
				ajustScale = new Vector3(defaultScale.x * ratio, defaultScale.y, defaultScale.z);
			}
			else{
				//垂直
				ajustScale = new Vector3(defaultScale.x, defaultScale.y * ratio, defaultScale.z);
			}
		}
        
        transform.localScale = ajustScale;
    }
}
