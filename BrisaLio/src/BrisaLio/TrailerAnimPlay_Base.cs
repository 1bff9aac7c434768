/*
 * Base component that lazily finds and caches the TrailerAnimPlay_Manager on the same GameObject,
 * which subclasses share through Manager.
 */
using UnityEngine;

namespace BrisaLio
{
    public abstract class TrailerAnimPlay_Base : MonoBehaviour
    {
        private TrailerAnimPlay_Manager manager;
        protected TrailerAnimPlay_Manager Manager// animation play tool
        {
            get
            {
                if (manager==null)
                {
                    manager = GetComponent<TrailerAnimPlay_Manager>();
                }
                return manager;
            }
        }
    }
}
