/*
 * Turns one raw chat record, a list of string fields, into a sender flag, a channel type and the
 * list of message segments used by the bullet-curtain display.
 */
using System;
using System.Collections.Generic;

namespace UI.BulletCurain
{
    class Data_chatInfo
    {
        /// <summary>
        /// True when the record's sender id equals the local player's id.
        /// </summary>
        public bool isSelf;
        private String type;
        public List<string> infoList;

        public Data_chatInfo()
        {
            isSelf = false;
            infoList = new List<String>();
        }

        /// <summary>
        /// Field 0 is the channel type and field 4 is the sender id, so the list needs at least
        /// five entries. Every field from index 7 on is copied as a message segment.
        /// </summary>
        public Data_chatInfo(List<string> m_onechatlist)
        {
            String uid = m_onechatlist[4];
            isSelf = uid == Z_Player_Manager.getInstants().getU_id();

            infoList = new List<string>();
            type = m_onechatlist[0];
            for (int i = 7; i < m_onechatlist.Count; i++)
            {
                infoList.Add(m_onechatlist[i]);
            }
        }

        /// <summary>
        /// Colour prefix for the channel type, looked up on each read.
        /// </summary>
        public string labelcolor
        {
            get
            {
                return C_ChatCommFunction.GetColor(type);
            }
        }

        internal string getChatType()
        {
            return type;
        }
    }
}
