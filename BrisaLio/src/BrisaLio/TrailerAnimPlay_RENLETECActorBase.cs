/*
 * Defines the per-actor data that trailer components keep for heroes or monsters, plus a base
 * component that works over an array of that data. Subclasses supply the array through
 * GetRENLETECActors. The base finds the Root child, destroys tracked parent objects on
 * ClearParents and OnDestroy, and routes pop-talk text to matching actors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XmlData;

namespace BrisaLio
{
    [System.Serializable]
    public abstract class Data_ForRENLETECActor
    {
        public string t_id; // p_gs_Trailer主键 
        public GameObject parentGo;//显示位置
        /// <summary>
        /// Runtime instance only; NonSerialized keeps it out of saved data.
        /// </summary>
        [System.NonSerialized]
        public GameObject monsterGo;//英雄或怪物

        public RENLETEC_ActorControl actorControl;

        private Animator _anim;
        /// <summary>
        /// Looks up the Animator in monsterGo's children on first use, once monsterGo is set. Until
        /// then it returns null and retries on each get.
        /// </summary>
        public Animator anim
        {
            get
            {
                if (_anim == null&&monsterGo!=null)
                {
                    _anim = monsterGo.GetComponentInChildren<Animator>();
                }
                return _anim;
            }
        }


        public GameObject newparentGo { get; set; }


        /// <summary>
        /// Fetches the dialog text and fills in the actor's collider manager from monsterGo if it
        /// is missing. It then shows the text as a pop talk over the actor.
        /// </summary>
        public void ShowPopTalk(string dialogID)
        {
            string text = Z_Tools.dialog_text_get(dialogID);
            if (actorControl.collider_manager == null)
            {
                actorControl.collider_manager = monsterGo.GetComponent<Z_Collider_Manager>();
            }
            actorControl.collider_manager.SetPopTalk(text, 1.5f, 16);
        }
    }

    public abstract class TrailerAnimPlay_RENLETECActorBase : TrailerAnimPlay_Base
    {
        protected abstract Data_ForRENLETECActor[] GetRENLETECActors(int useless0 = 0, int useless1 = 0);

        private Transform _root;
        protected Transform monstersRoot
        {
            get
            {
                if (_root == null)
                {
                    // Find searches only for a direct child named Root.
                    _root = this.transform.Find("Root");
                }
                return _root;
            }
        }

        protected List<GameObject> parents = new List<GameObject>();

        /// <summary>
        /// Destroys every tracked parent that is still alive, then empties the list.
        /// </summary>
        protected void ClearParents()
        {
            if (parents.Count != 0)
            {
                for (int i = 0; i < parents.Count; i++)
                {
                    if (parents[i] != null)
                    {
                        Destroy(parents[i]);
                    }
                }

                parents.Clear();
            }
        }

 

        /// <summary>
        /// Every actor whose t_id equals the given id gets the pop talk, not only the first match.
        /// </summary>
        protected void ShowPopTalk(string t_id, string dialogID)
        {
            Data_ForRENLETECActor[] renletecActors = GetRENLETECActors();
            for (int i = 0; i < renletecActors.Length; i++)
            {
                if (t_id.Equals(renletecActors[i].t_id))
                {
                    renletecActors[i].ShowPopTalk(dialogID);
                }
            }
        }

        /// <summary>
        /// Adds T if the object lacks it, then returns the component found on the object.
        /// </summary>
        public static T GetOrAddScript<T>(GameObject go) where T : MonoBehaviour
        {
            if (go.GetComponent<T>() == null)
            {
                go.AddComponent<T>();
            }

            return go.GetComponent<T>();
        }

        protected void OnDestroy()
        {
            ClearParents();
        }
    }
}
