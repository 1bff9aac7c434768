/*
 * ScriptableObject asset wrapping a single VisualBuffInfo.
 */
using ArtSharedDll;
using UnityEngine;

namespace ArtSharedDll
{
    //差异化buff项

    public class VisualBuffItem : ScriptableObject
    {
        public VisualBuffInfo buffInfo;
    }
}
