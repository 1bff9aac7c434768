using System;

namespace ArtSharedDll
{
    /// <summary>
    /// Summons a sub-object that appears in place (category SubObject).
    /// </summary>
    [Serializable]
    public class AriseSubObjectInfo : TimeLineEvent
    {
        public AriseSubObjectInfo() : base(TimeLineEventCatagory.SubObject)
        {
        }
    }

    /// <summary>
    /// Summons a sub-object that flies to the target (category SubObject).
    /// </summary>
    [Serializable]
    public class MissileSubObjectInfo : TimeLineEvent
    {
        public MissileSubObjectInfo() : base(TimeLineEventCatagory.SubObject)
        {
        }
    }
}
