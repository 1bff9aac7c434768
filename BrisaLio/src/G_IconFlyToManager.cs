/*
 * Animates icons from a start point to a target, which by default is the package button when it is
 * active and otherwise the target transform. Each fly overload fills in missing arguments and ends
 * in one of two versions: one moves an existing object, the other instantiates flyIconPrefab and
 * sets its picture. Both convert world positions into local space under this transform, play scale
 * and position animations, and destroy the icon when the time runs out.
 */
using UnityEngine;

public class G_IconFlyToManager : MonoBehaviour {

    /// <summary>
    /// The last instance to wake; OnDestroy clears it only while it still points at the object
    /// being destroyed, so a newer instance is kept.
    /// </summary>
    public static G_IconFlyToManager instance;
    /// <summary>
    /// Assigned from outside this class; cleared whenever any instance is destroyed.
    /// </summary>
    public static Transform packageBtn = null;
    
    public GameObject flyIconPrefab;
    public Transform target;
    /// <summary>
    /// Default flight length for overloads without a time argument, and also the delay before the
    /// icon is destroyed.
    /// </summary>
    public float time = 1.0f;

    /// <summary>
    /// Both ends of each flight are pinned to this z, so the icon does not move in depth.
    /// </summary>
    private static float posZ = -100;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        packageBtn = null;
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Prefers packageBtn when it is set and active in the hierarchy; otherwise falls back to
    /// target.
    /// </summary>
    private Vector3 getTargetPosition()
    {
        if (null != packageBtn && packageBtn.gameObject.activeInHierarchy)
        {
            return packageBtn.position;
        }
        return target.position;
    }
	
    public void fly(GameObject flyObj) {
		fly(flyObj, flyObj.transform.position, getTargetPosition());
    }
	
    public void fly(GameObject flyObj, Vector3 toPos) {
		fly(flyObj, flyObj.transform.position, toPos);
    }

    public void fly(GameObject flyObj, Vector3 fromPos, Vector3 toPos) {
        fly(flyObj, fromPos, toPos, time);
    }


    public void fly(GameObject flyObj, float time) {
        fly(flyObj, flyObj.transform.position, getTargetPosition(), time);
    }

    public void fly(GameObject flyObj, Vector3 toPos, float time) {
        fly(flyObj, flyObj.transform.position, toPos, time);
    }

    /// <summary>
    /// Reparents flyObj under this transform and gets local start and end points by placing it at
    /// each world point in turn and reading localPosition. The object is left at the start point
    /// when the animations begin.
    /// </summary>
    public void fly(GameObject flyObj, Vector3 fromPos, Vector3 toPos, float time) {
        flyObj.transform.parent = transform;
        flyObj.transform.position = new Vector3(toPos.x, toPos.y, posZ);
        toPos = flyObj.transform.localPosition;
        flyObj.transform.position = new Vector3(fromPos.x, fromPos.y, posZ);
        fromPos = flyObj.transform.localPosition;
        // The G_FlyIconManager is added only to schedule the destroy, so the object passed in is
        // gone after time seconds.
        G_FlyIconManager iconScript = flyObj.AddComponent<G_FlyIconManager>();
        // Shrinks from 1.2 to 0.2 scale while moving, both over the same time.
        Z_Tools.playScaleAnim(flyObj, time, new Vector3(1.2f, 1.2f, 1), new Vector3(0.2f, 0.2f, 1), 5);
        Z_Tools.playPositionAnim(flyObj, time, new Vector3(fromPos.x, fromPos.y, posZ), new Vector3(toPos.x, toPos.y, posZ), 5);      
        iconScript.delayDestroy(time);
    }

	
    public void fly(int rank, string atlasName, string spriteName, Vector3 fromPos) {
		fly(rank, atlasName, spriteName, fromPos, getTargetPosition());
    }
	
    public void fly(int rank, string atlasName, string spriteName, Vector3 fromPos, Vector3 toPos) {
		fly(rank, Z_Tools.GetUIAtlasByName(atlasName), spriteName, fromPos, toPos);
    }
	
    public void fly(int rank, UIAtlas atlas, string spriteName, Vector3 fromPos) {
		fly(rank, atlas, spriteName, fromPos, getTargetPosition());
    }
	
    public void fly(int rank, UIAtlas atlas, string spriteName, Vector3 fromPos, Vector3 toPos) {
        fly(rank, atlas, spriteName, fromPos, toPos, time);
    }
	
    public void fly(int rank, string atlasName, string spriteName, Vector3 fromPos, float time) {
        fly(rank, atlasName, spriteName, fromPos, getTargetPosition(), time);
    }

    public void fly(int rank, string atlasName, string spriteName, Vector3 fromPos, Vector3 toPos, float time) {
        fly(rank, Z_Tools.GetUIAtlasByName(atlasName), spriteName, fromPos, toPos, time);
    }

    public void fly(int rank, UIAtlas atlas, string spriteName, Vector3 fromPos, float time) {
        fly(rank, atlas, spriteName, fromPos, getTargetPosition(), time);
    }

    /// <summary>
    /// Same flight as the GameObject version but on a new prefab instance, whose own
    /// G_FlyIconManager receives the rank, atlas and sprite.
    /// </summary>
    public void fly(int rank, UIAtlas atlas, string spriteName, Vector3 fromPos, Vector3 toPos, float time) {
        GameObject flyObj = Instantiate(flyIconPrefab) as GameObject;
        flyObj.transform.parent = transform;
        flyObj.transform.position = new Vector3(toPos.x, toPos.y, posZ);
        toPos = flyObj.transform.localPosition;
        flyObj.transform.position = new Vector3(fromPos.x, fromPos.y, posZ);
        fromPos = flyObj.transform.localPosition;
        G_FlyIconManager iconScript = flyObj.GetComponent<G_FlyIconManager>();
        iconScript.init(rank, atlas, spriteName);
        Z_Tools.playScaleAnim(flyObj, time, new Vector3(1.2f, 1.2f, 1), new Vector3(0.2f, 0.2f, 1), 5);
        Z_Tools.playPositionAnim(flyObj, time, new Vector3(fromPos.x, fromPos.y, posZ),new Vector3(toPos.x, toPos.y, posZ), 5);
        iconScript.delayDestroy(time);
    }
	
}
