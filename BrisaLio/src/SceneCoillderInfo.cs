/*
 * Loads per-scene collision boxes from an SFS array and uses them to limit movement on the x-z
 * plane. The manager reads a scene count and then each scene record, and loadScene finds a scene
 * by its exact name. doPhy moves a position by a step and pulls the result back to the near face
 * of any box it would enter. Boxes are tested as axis-aligned rectangles, and the stored rotation
 * plays no part in the test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;
public class SceneCoillderInfo {
	public string sceneNameString=string.Empty;//地图名
	public List<SceneColliderObject> objectList = new List<SceneColliderObject>();//碰撞物体

	/// <summary>
	/// 信息重建
	/// </summary>
	public SceneCoillderInfo()
    {

    }

   /// <summary>
   /// Record layout: scene name, object count, then for each object one int type and five floats.
   /// Returns the index after the last value read.
   /// </summary>
   public int getData(ISFSArray sfsa,int index)
	{
		objectList.Clear();
		sceneNameString=sfsa.GetUtfString(index++);//本场景碰撞信息文件
		int nub=sfsa.GetInt(index++);//碰撞物体数量
		for(int i=0;i<nub;i++){//碰撞物体
			SceneColliderObject scoj = new SceneColliderObject();
			scoj.type = sfsa.GetInt (index++);
			scoj.beginX = sfsa.GetFloat (index++);
			scoj.beginZ = sfsa.GetFloat (index++);
			scoj.endX = sfsa.GetFloat (index++);
			scoj.endZ = sfsa.GetFloat (index++);
			scoj.rotation = sfsa.GetFloat (index++);
			objectList.Add(scoj);//加入对象列表
		}	
		return index;
	}
	
	/// <summary>
	/// Each box is tested against the original position but against the running next value, so
	/// later boxes see earlier corrections. The y value is position.y plus speed.y and is never
	/// changed.
	/// </summary>
	public Vector3 doPhy(Vector3 position, Vector3 speed){//碰撞环境检测
		Vector3 next = position+speed;
		for(int i=0;i<objectList.Count;i++){
			SceneColliderObject sco = objectList[i];
			if(sco.insertBox(position) && speed.x==0 && speed.z==0){//当对象处于障碍物中，且没有移动时
				float xx = 0;
				float cx = (sco.endX+sco.beginX)/2;
				if(cx>position.x){
					xx = sco.beginX - position.x;
				}else{
					xx = sco.endX - position.x;
				}
				
				float yy=0;
				float cy = (sco.endZ+sco.beginZ)/2;
				if(cy>position.z){
					yy = sco.beginZ - position.z;
				}else{
					yy = sco.endZ - position.z;
				}
				// Pushes out along the axis with the shorter distance to an edge. Example: box x
				// 0..10, z 0..4, position x 3, z 1. Then xx is -3 and yy is -1, so next.z becomes
				// 0.
				if(Mathf.Abs(xx)>Mathf.Abs(yy)){
					next.z = yy + position.z;
				}else{
					next.x = xx + position.x;
				}

			}
			else if(sco.insertBox(next)){
				//x轴坐标
				if(speed.x == 0){
					if(speed.z>0){
						next.z = sco.beginZ;
					}else if(speed.z<0){
						next.z = sco.endZ;
					}
				}else if(speed.z == 0){
					if(speed.x>0){
						next.x = sco.beginX;
					}else if(speed.x<0){
						next.x = sco.endX;
					}
				}else if(speed.x!=0 && speed.z!=0){
					// A diagonal step is intersected with the face it enters. Example: from x 0, z
					// 3, with speed x 2, z 1, into box 1..5 on both axes. The z-face crossing is
					// at x -4, outside the box, so x becomes 1. The computed z of 3.5 lies inside
					// the span, so z takes next.z, 4, sliding along the face.
					float x = 0;
					float z = 0;
					if(speed.z>0){
						x = (sco.beginZ-position.z)*speed.x/speed.z+position.x;
						z = sco.beginZ;
						if(x>sco.beginX && x<sco.endX){
							//z轴碰撞的
							x = next.x;
						}else{
							if(speed.x>0){
								//x轴碰撞
								x = sco.beginX;
								z = (sco.beginX-position.x)*speed.z/speed.x+position.z;
								if(z>sco.beginZ && z<sco.endZ){
									//z轴碰撞的
									z = next.z;
								}
							}else if(speed.x<0){
								//x轴碰撞
								x = sco.endX;
								z = (sco.endX-position.x)*speed.z/speed.x+position.z;
								
								if(z>sco.beginZ && z<sco.endZ){
									//z轴碰撞的
									z = next.z;
								}
							}
						}
					}else if(speed.z<0){
						x = (sco.endZ-position.z)*speed.x/speed.z+position.x;
						z = sco.endZ;
						if(x>sco.beginX && x<sco.endX){
							//z轴碰撞的
							x = next.x;
						}else{
							if(speed.x>0){
								//x轴碰撞
								x = sco.beginX;
								z = (sco.beginX-position.x)*speed.z/speed.x+position.z;
								if(z>sco.beginZ && z<sco.endZ){
									//z轴碰撞的
									z = next.z;
								}
							}else if(speed.x<0){
								//x轴碰撞
								x = sco.endX;
								z = (sco.endX-position.x)*speed.z/speed.x+position.z;
								if(z>sco.beginZ && z<sco.endZ){
									//z轴碰撞的
									z = next.z;
								}
							}
						}
					}
					next.x = x;
					next.z = z;
				}
			}
			
		}
		return next;
	}
	
}
public class SceneCoillderInfoManager {
	
	public List<SceneCoillderInfo> coillderInfoList = new List<SceneCoillderInfo>();//场景碰撞信息列表
	
	public SceneCoillderInfoManager() {
	}
	public  static SceneCoillderInfoManager Instants=null;
	public static SceneCoillderInfoManager getInstants()
	{
		if(Instants==null)
		{
			Instants=new SceneCoillderInfoManager();
		}
		return Instants;
	}
	/// <summary>
	/// 信息重建
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		coillderInfoList.Clear();
		int cont=sfsa.GetInt(index++);
		for(int i=0;i<cont;i++)
		{
			SceneCoillderInfo scene=new SceneCoillderInfo();
			index=scene.getData(sfsa,index);
			coillderInfoList.Add(scene);
		}
		return index;
	}

	/// <summary>
	/// Linear search. Scenes with a null name are skipped, and null is returned when no name
	/// matches.
	/// </summary>
	public SceneCoillderInfo loadScene(string fileName)
	{
	for(int i=0;i<coillderInfoList.Count;i++){
	SceneCoillderInfo s1 = coillderInfoList[i];
				if(s1.sceneNameString==null){
					continue;
				}
	if(s1.sceneNameString.Equals(fileName)){
	return s1;
	}
	}
	return null;
	}
}
public class SceneColliderObject {
	public int type;//物体类型
	public float beginX;//横轴起始坐标
	public float beginZ;//竖轴起始坐标
	public float endX;//横轴终点坐标
	public float endZ;//竖轴终点坐标
	public float rotation;//旋转角度
	public SceneColliderObject(){
		
	}
	public void initBox(float bx,float bz, float ex, float ez,float rot){
		this.beginX = bx;
		this.beginZ = bz;
		this.endX = ex;
		this.endZ = ez;
		this.rotation = rot;
	}
	/// <summary>
	/// The comparisons are strict, so a point placed exactly on an edge, as doPhy's clamping does,
	/// tests as outside.
	/// </summary>
	public bool insertBox(Vector3 point){
		if(beginX < point.x && endX > point.x && beginZ < point.z && endZ > point.z){
			return true;
		}
		return false;
	}
}
