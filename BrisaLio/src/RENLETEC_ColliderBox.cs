/*
 * Holds a box given as an offset and a size relative to an actor, with the resulting position in
 * Realposition and a list of players already hit. updataRealposition rebuilds Realposition from
 * the actor's local position and mirrors x when the actor faces the other way. loadData instead
 * reads Realposition and size straight from a SmartFox array.
 */
using Sfs2X.Entities.Data;
using System.Collections;
using UnityEngine;

public class RENLETEC_ColliderBox
{
    public bool isShow;
    public Vector3 position;
    public Vector3 size;
    public bool visable;
    public RENLETEC_ActorBasic actor_basic;
    public bool isDead;
    public Vector3 Realposition;
    public RENLETEC_ColliderBox lastColliderBox;
    private ArrayList hitPlayerlist = new ArrayList();

    public RENLETEC_ColliderBox()
    {
    }

    public void updataRealposition(RENLETEC_ActorBasic actor_basic1)
    {
        // For controlMode 6 actors with no cached transform, the transform is taken from the game
        // object's parent and stored on the actor.
        if (actor_basic1.controlMode == 6 && actor_basic1.myTransform == null)
        {
            if (actor_basic1.myGameObject == null)
            {
                return;
            }
            actor_basic1.myTransform = actor_basic1.myGameObject.transform.parent;
        }

        // Direction 0 adds the offset; any other direction mirrors x. An actor at x 10 with an
        // offset x of 2 gives 12 when facing 0 and 8 otherwise.
        if (actor_basic1.direction == 0)
        {
            this.Realposition = this.position + actor_basic1.myTransform.localPosition;
        }
        else
        {
            this.Realposition = new Vector3(actor_basic1.myTransform.localPosition.x - this.position.x, actor_basic1.myTransform.localPosition.y + this.position.y, actor_basic1.myTransform.localPosition.z + this.position.z);
        }
    }

    public void setVisable(bool isVisable)
    {
        this.visable = isVisable;
        // Changing visibility also resets isShow to false.
        this.isShow = false;
    }

    public void clearHitPlayerList()
    {
        this.hitPlayerlist.Clear();
    }

    public ArrayList getHitPlayerList()
    {
        return this.hitPlayerlist;
    }

    /// <summary>
    /// Reads six floats from index onward, position first and then size, and returns the next
    /// unread index so callers can chain reads. The offset field position stays unchanged.
    /// </summary>
    public int loadData(ISFSArray sfsa, int index)
    {
        this.Realposition.x = sfsa.GetFloat(index++);
        this.Realposition.y = sfsa.GetFloat(index++);
        this.Realposition.z = sfsa.GetFloat(index++);
        this.size.x = sfsa.GetFloat(index++);
        this.size.y = sfsa.GetFloat(index++);
        this.size.z = sfsa.GetFloat(index++);
        return index;
    }
}
