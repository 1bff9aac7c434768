/*
 * Tracks a window of valid slots in a ring of _max slots and holds no data itself. Slots are
 * removed from the head and added at the tail, clipped to the free space, also when the
 * constructor adds its first count. GetIndex maps a position in the window to a ring index.
 */
using UnityEngine;
/// <summary>
/// 这是一个循环数组，管理在[0,max]范围内，数据的有效范围的数据的操作；
/// 数据可以从队首删除；
/// 数据可以往队尾添加；
/// </summary>
public class CycleList
{

    int _start = 0;//队首标记；
    int _count = 0;//有效数据段的大小；
    int _max = 0;//数据段的最大值大小；

    public CycleList(int count, int max)
    {
        this._start = 0;
        this._count = 0;
        this._max = max;
        this.AddPoints(count);
    }

    public int Count
    {
        get { return _count; }
        set { _count = value; }
    }

    /// <summary>
    /// 关键：试用于绘制点的情况；判断什么时候该降点了，主要在于下次绘制还要添加点的时候，_count+添加的个数大于(_max-_count)，这个时候就要删除足够的点；
    /// </summary>

    public int Remaining
    {
        get { return this._max - this._count; }
    }


    public void RemoveHead(int count)
    {
        // The head moves modulo _max: with _max 10, _start 8 and count 3, _start becomes 1. _count
        // stops at zero.
        this._start = (this._start + count) % _max;
        this._count = Mathf.Max(0, this._count - count);
    }

    public void RemoveTail(int count)
    {
        this._count = Mathf.Max(0, this._count - count);
    }

    public int AddPoints(int count)
    {

        // Adds only up to the free space and returns how many slots were actually added.
        if (this._count + count > this._max)
        {
            count = this._max - this._count;
        }
        this._count += count;
        return count;
    }

    public int GetIndex(int count)
    {
        // Positions outside the window map to 0, which is the same as a real index of 0.
        if (count < this._count)
        {
            return (this._start + count) % this._max;
        }
        return 0;
    }
}
