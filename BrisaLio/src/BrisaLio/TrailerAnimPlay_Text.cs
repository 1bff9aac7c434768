/*
 * Plays text effects by id. Subtitle_PlayCustomSubtitle finds the first TrailerText_Data with that
 * id and calls Play on the Trailer_Text at its labelIndex in the manager's textLabelArray. The
 * data and label arrays both live on the shared manager, and the helpers rebuild them on every add
 * or remove.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrisaLio
{
    /// <summary>
    /// 文字效果播放
    /// </summary>
    public class TrailerAnimPlay_Text : TrailerAnimPlay_Base 
    {
        public TrailerText_Data[] textData
        {
            get
            {
                return this.Manager.textDataArray;
            }
            set
            {
                this.Manager.textDataArray = value;
            }
        }

        public Trailer_Text[] textLabelArray
        {
            get
            {
                return this.Manager.textLabelArray;
            }
            set
            {
                this.Manager.textLabelArray = value;
            }
        }

        /// <summary>
        /// A labelIndex equal to or past the label count logs an error and stops; for example, with
        /// 2 labels, index 2 fails. On success it logs the id and returns, and if no entry matches
        /// it logs an error.
        /// </summary>
        public void Subtitle_PlayCustomSubtitle( string id )
        {
            for( int i = 0; i < this.textData.Length; i++ )
            {
                if( textData[i].id.Equals(id) )
                {
                    int index = this.textData[i].labelIndex;
                    if( index >= this.Manager.textLabelArray.Length )
                    {
                        Debug.LogError( "index >= this.Manager.customSubtitleLabel.Length" );
                        return;
                    }
                    // Passes the entry's info, speed_wordPerSecond, useTypeWriterEffect and
                    // clearTime to the label.
                    this.Manager.textLabelArray[textData[i].labelIndex].Play( this.textData[i].info, this.textData[i].speed_wordPerSecond, this.textData[i].useTypeWriterEffect, this.textData[i].clearTime );
                    Debug.Log( "执行id:" + id );
                    return;
                }
            }
            Debug.LogError( "没有找到对应的自定义对话数据，id：" + id );
        }



        public void RemoveTextData( TrailerText_Data _data )
        {       
            List<TrailerText_Data> list = new List<TrailerText_Data>();
            list.AddRange( this.textData );
            list.Remove( _data );
            this.textData = list.ToArray();
        }

        public void AddTextData( TrailerText_Data _data )
        {
            List<TrailerText_Data> list = new List<TrailerText_Data>();
            list.AddRange( this.textData );
            list.Add( _data );
            this.textData = list.ToArray();
        }
        /// <summary>
        /// Removes the first equal label by rebuilding the array. This shifts later labels down by
        /// one, so any labelIndex past the removed slot then points at a different label.
        /// </summary>
        public void RemoveTextLabel( Trailer_Text trailer_Text, GameObject go = null )
        {
           
            List<Trailer_Text> list = new List<Trailer_Text>();
            list.AddRange( this.textLabelArray );
            list.Remove( trailer_Text );
            this.textLabelArray = list.ToArray();
        }

        /// <summary>
        /// Appends an empty (null) slot. A Trailer_Text must be assigned to it before any data
        /// entry's labelIndex points there, because Play is called on whatever the slot holds.
        /// </summary>
        public void AddTextLabel( GameObject go = null, bool mono = false )
        {
            List<Trailer_Text> list = new List<Trailer_Text>();
            list.AddRange( this.textLabelArray );
            list.Add( null );
            this.textLabelArray = list.ToArray();
        }
    }

    /// <summary>
    /// One text cue: id is what Subtitle_PlayCustomSubtitle matches, and labelIndex picks the
    /// label. The defaults are 40 for speed_wordPerSecond, the typewriter effect on, and 2 for
    /// clearTime.
    /// </summary>
    [Serializable]
    public class TrailerText_Data
    {
        #region 自动生成

        public int labelIndex;
        public string id = string.Empty;
        public string info = string.Empty;
        public int speed_wordPerSecond = 40;
        public bool useTypeWriterEffect = true;
        public float clearTime = 2f;
        #endregion
        public TrailerText_Data()
        {

        }
    } 
}
