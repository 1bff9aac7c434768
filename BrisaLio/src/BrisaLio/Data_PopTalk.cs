/*
 * Serializable record linking a pop-talk entry to an actor id and a dialog id.
 */
using System;
using UnityEngine;

namespace BrisaLio
{
    [System.Serializable]
    public class Data_PopTalk
    {
        public string pt_id;
        public string t_id;
        public string dialog_id;
    }
}
