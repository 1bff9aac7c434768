/*
 * Holds the serialized data shared by the trailer performance components: hero, enemy, particle
 * and text data, plus the hero and enemy pop-talk arrays. The TrailerAnimPlay_* components read
 * and write these through their Manager properties. The constructor starts every array empty so
 * the add/remove helpers, which copy the current array, don't start from null. Reset records which
 * performance components sit on the same object.
 */
using UnityEngine;
using System;

namespace BrisaLio
{
    /// <summary>
    /// 表演数据管理
    /// </summary>
    public class TrailerAnimPlay_Manager : MonoBehaviour 
    {     
        /// <summary>
        /// Gives every array a zero-length value, so a newly created component has no null arrays.
        /// </summary>
        public TrailerAnimPlay_Manager()
        {
            this.enemyyDataArray = new Data_Enemy[ 0 ];
            this.enemyPopDataArray = new Data_PopTalk[ 0 ];
            this.ps_data_array = new PS_Data[ 0 ];
            this.textDataArray = new TrailerText_Data[ 0 ];
            this.textLabelArray = new Trailer_Text[ 0 ];
            this.heroDataArray = new Data_Hero[ 0 ];
            this.heroPopTalkDataArray = new Data_PopTalk[ 0 ];
        }
//英雄
        public Data_Hero[] heroDataArray;

        public Data_PopTalk[] heroPopTalkDataArray;

        /// <summary>
        /// Flags that Reset sets from which sibling components exist; nothing else here changes
        /// them.
        /// </summary>
        public bool usingHeroPlay = false;
        public bool usingMonserPlay = false;
        public bool usingPSPlay = false;
        public bool usingTrapPlay = false;
        public bool usingDialogPlay = false;

        public Data_Enemy[] enemyyDataArray;

        public Data_PopTalk[] enemyPopDataArray;

        public PS_Data[] ps_data_array;

        public bool usingPlayText;
        public TrailerText_Data[] textDataArray;//动态生成的文字数据
        public Trailer_Text[] textLabelArray;//动态生成的文字
        /// <summary>
        /// Unity calls Reset when the component is first added or reset in the inspector. Each flag
        /// becomes true only if the matching TrailerAnimPlay_* component is on the same GameObject.
        /// </summary>
        void Reset()
        {
            this.usingHeroPlay = ( this.GetComponent<TrailerAnimPlay_Hero>() != null );
            this.usingMonserPlay = ( this.GetComponent<TrailerAnimPlay_Monster>() != null );
            this.usingPSPlay = ( this.GetComponent<TrailerAnimPlay_PS>() != null );
            this.usingTrapPlay = ( this.GetComponent<TrailerAnimPlay_Trap>() != null );
            this.usingDialogPlay = ( this.GetComponent<TrailerAnimPlay_Dialog>() != null );
        }

    }

    /// <summary>
    /// One hero entry in the performance. Its private fields carry SerializeField, so the values
    /// behind the properties are saved with the object.
    /// </summary>
    [Serializable]
    public class Data_Hero : Data_ForRENLETECActor
    {
        /// <summary>
        /// 用的player的英雄
        /// </summary>
        public bool useHeroInfo;//用的player的英雄

        /// <summary>
        /// When true, Init uses the player's actorName and ActorKind in place of name and kind
        /// below.
        /// </summary>
        public bool isUsePlayerCareer;//用的玩家的名字和职业类型

        [SerializeField]
        private int _tao;
        public int tao
        {
            get
            {
                return this._tao;
            }
            set
            {
                this._tao = value;
            }
        }
        [SerializeField]
        private int _hao;
        public int hao
        {
            get
            {
                return this._hao;
            }
            set
            {
                this._hao = value;
            }
        }
        [SerializeField]
        private int _qh;
        public int qh
        {
            get
            {
                return this._qh;
            }
            set
            {
                this._qh = value;
            }
        }
        [SerializeField]
        private int _jingjie_lv;
        public int jingjie_lv
        {
            get
            {
                return this._jingjie_lv;
            }
            set
            {
                this._jingjie_lv = value;
            }
        }
        [SerializeField]
        private int _pulse_num;
        public int pulse_num
        {
            get
            {
                return this._pulse_num;
            }
            set
            {
                this._pulse_num = value;
            }
        }


        /// <summary>
        /// Overwritten with a new value by every Init run.
        /// </summary>
        public string pid;
        public Enum_HeroCareer heroCareer = Enum_HeroCareer.Chikuang;

        /// <summary>
        /// Returns the enum member's name for heroCareer, for example Chikuang for the default,
        /// while kind returns the same member cast to int. Both are read-only views of heroCareer.
        /// </summary>
        public string name
        {
            get
            {
                return this.heroCareer.ToString();
            }
        }
        public int kind
        {
            get
            {
                return ( int )this.heroCareer;
            }
        }
        /// <summary>
        /// An auto-property, which Unity does not serialize. Init fills it with the model's Name
        /// child, and Update flips its scale.
        /// </summary>
        public Transform nameTr { get; set; }
    }
}
