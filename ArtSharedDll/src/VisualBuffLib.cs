/*
 * ScriptableObject asset holding a list of VisualBuffInfo entries.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ArtSharedDll
{
    //公共的buff配置项
    public class VisualBuffLib : ScriptableObject
    {
        public List<VisualBuffInfo> buffLib;
    }
}
