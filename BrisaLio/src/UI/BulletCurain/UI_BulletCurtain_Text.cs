/*
 * Holds the labels and sprites of one scrolling chat message inside a UITable, so that the manager
 * can lay them out and later return each piece to its pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace UI.BulletCurain
{
    /// <summary>
    /// RequireComponent ensures a UITable exists for the Awake fallback to find.
    /// </summary>
    [RequireComponent(typeof(UITable))]
    public class UI_BulletCurtain_Text : MonoBehaviour
    {
        [SerializeField]
        private UITable table;
        /// <summary>
        /// Filled by the text manager as pieces are added, and emptied when the pieces return to
        /// their pools.
        /// </summary>
        public List<UILabel> labelList = new List<UILabel>();
        public List<UISprite> spriteList = new List<UISprite>();
        public GameObject go_info;
        public Action onFinish;

        /// <summary>
        /// Uses the serialized reference when set; otherwise it fetches the required UITable.
        /// </summary>
        void Awake()
        {
            if (table == null)
            {
                table = GetComponent<UITable>();
            }
        }
        public void ResetTable()
        {
            // repositionNow makes the UITable re-lay out its children on its next update.
            this.table.repositionNow = true;
        }
    }
}
