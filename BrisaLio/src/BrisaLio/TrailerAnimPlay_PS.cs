/*
 * Plays particle effects by id. PS_Play scans the manager's ps_data_array for the first entry
 * whose psID matches and calls its creator's Create_PS, logging an error when nothing matches. The
 * add/remove helpers rebuild that shared array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrisaLio
{
    /// <summary>
    /// 特效播放
    /// </summary>
    public class TrailerAnimPlay_PS : TrailerAnimPlay_Base 
    {
        public PS_Data[] ps_data_array
        {
            get
            {
                return this.Manager.ps_data_array;
            }
            set
            {
                this.Manager.ps_data_array = value;
            }
        }

        public void PS_Play( string id )
        {
            for( int i = 0; i < this.ps_data_array.Length; i++ )
            {
                if( this.ps_data_array[i].psID == id )
                {
                    this.ps_data_array[i].ps_creator.Create_PS();
                    return;
                }
            }
            Debug.LogError( "trailer 播放列表中没有找到 id:" + id );
        }


        /// <summary>
        /// Removes the first equal entry; the array is replaced either way.
        /// </summary>
        public void RemovePersonData( PS_Data pS_Data )
        {
            List<PS_Data> list = new List<PS_Data>();
            list.AddRange( this.ps_data_array );
            list.Remove( pS_Data );
            this.ps_data_array = list.ToArray();
        }

        public void AddPersonData( PS_Data psData )
        {
            List<PS_Data> list = new List<PS_Data>();
            list.AddRange( this.ps_data_array );
            list.Add( psData );
            this.ps_data_array = list.ToArray();
        }
    }

    /// <summary>
    /// Pairs an id that PS_Play matches with the Trailer_PS_Creater it calls.
    /// </summary>
    [Serializable]
    public class PS_Data
    {
        #region 自动生成的数组
        public string psID;
        public Trailer_PS_Creater ps_creator;
        #endregion
    } 
}
