/*
 * Drives the scrolling chat text (the bullet curtain). Qualifying chat records are built into a
 * table of labels and sprites, placed on the next free row, and tweened 2000 units to the left.
 * When the tween finishes, every piece goes back into its pool. Pool lists are first-in first-out,
 * and the pieces are reparented under pool parents while idle. textCount counts messages in flight
 * and caps how many can be added. index cycles through the rows.
 */
using System;
using System.Collections.Generic;
using UI.BulletCurain;
using UnityEngine;

namespace UI.BulletCurain
{
    public class UI_BulletCurain_TextManager : MonoBehaviour
    {
        #region 名称统一
        [SerializeField]
        private UILabel label_labelPrefab;
        [SerializeField]
        private UISprite sprite_facePrefab;
        [SerializeField]
        private UI_BulletCurtain_Text table_InfoPrefab;

        //对象池
        private List<UILabel> labelPoolList = new List<UILabel>();
        private List<UISprite> spritePoolList = new List<UISprite>();
        private List<UI_BulletCurtain_Text> tablePoolList = new List<UI_BulletCurtain_Text>();

        /// <summary>
        /// 池子的父对象
        /// </summary>
        [SerializeField]
        private Transform tr_labelPoolParent;
        [SerializeField]
        private Transform tr_facePoolParent;
        [SerializeField]
        private Transform tr_tablePoolParent;

        /// <summary>
        /// 左上角父对象
        /// </summary>
        [SerializeField]
        private Transform transform_tl;
        /// <summary>
        /// 右下角父对象
        /// </summary>
        [SerializeField]
        private Transform transform_br;
        [SerializeField]
        private Transform tr_fontRoot;
        #endregion




        /// <summary>
        /// Highest row index. It is computed in Start from the distance between the top-left and
        /// bottom-right anchors.
        /// </summary>
        private int maxIndex;
        /// <summary>
        /// Next row to use. It starts at 5, so the first message appears six rows down.
        /// </summary>
        private int index = 5;
        /// <summary>
        /// Messages currently moving. It goes up in flyText(Data_chatInfo) and down in the tween's
        /// finish callback.
        /// </summary>
        private int textCount = 0;

        void Start()
        {
            // The int cast is applied before dividing by 32. A span of 600 gives 600 / 32 = 18,
            // minus 2, so maxIndex is 16.
            maxIndex = (int)(transform_tl.localPosition.y - transform_br.localPosition.y) / 32 - 2;
        }



        //共享数据 countxx...如果开启了协程方式,那么要小心共享内存数据的情况
        #region 飘字
        internal void flyText(List<string> onechatlist)
        {
            if (onechatlist == null)
                return;
            // Only world, publicity, reminder and fight invitation channels scroll; all others are
            // dropped. Field 0 must exist.
            if (onechatlist[0].Equals(((int)EChatType.EChatType_World).ToString()) || onechatlist[0].Equals(((int)EChatType.EChatType_Publicity).ToString()) || onechatlist[0].Equals(((int)EChatType.EChatType_reminder).ToString()) || onechatlist[0].Equals(((int)EChatType.EChatType_FightInvitation).ToString()))
            {
                // New messages are skipped once more than 60 are in flight.
                if (textCount > 60)
                    return;
            }
            else
            {
                return;
            }
            Data_chatInfo chatInfo = new Data_chatInfo(onechatlist); 
            flyText(chatInfo);
        }

        private void flyText(Data_chatInfo chatInfo)
        {
            textCount++;
            UI_BulletCurtain_Text chat_info_node = GetOrCreateTable();
            GameObject go_text = chat_info_node.gameObject;

            Transform tr_text = chat_info_node.transform;
            tr_text.parent = tr_fontRoot;

            // The first character of each segment selects its kind. 1 is coloured text, 2 is an
            // emoticon sprite, and 3 is an item link; the rest of the string is the payload.
            for (int i = 0; i < chatInfo.infoList.Count; i++)
            {
                char c = chatInfo.infoList[i][0];
                string info = string.Empty;
                info += chatInfo.infoList[i].Substring(1);
                switch (c)
                {
                    case '1':
                        // Text takes the channel colour prefix.
                        info = C_ChatCommFunction.GetColor(chatInfo.getChatType()) + info;
                        UILabel text = GetOrCreateLabel();
                        text.text = info;
                        text.transform.parent = chat_info_node.transform;
                        text.gameObject.name = i.ToString();
                        text.transform.localScale = new Vector3(30, 30, 30);
                        chat_info_node.labelList.Add(text);
                        info += "[-]";
                        break;
                    case '2':
                        UISprite newSprite = GetOrCreateSprite();
                        newSprite.transform.parent = chat_info_node.transform;
                        newSprite.gameObject.name = i.ToString();
                        // The payload names the sprite after the marker is removed.
                        newSprite.spriteName = info.Replace("\\xl", string.Empty);
                        newSprite.MakePixelPerfect();
                        newSprite.transform.localScale = new Vector3(36, 36, 36);
                        chat_info_node.spriteList.Add(newSprite);
                        break;
                    case '3':
                        UILabel item_label = GetOrCreateLabel();
                        // The item payload is comma separated. Index 1 is the rank and index 2 is
                        // the display name.
                        string[] param_old = info.Split(',');
                        if (param_old.Length < 3)
                        {
                            Debug.LogError("这个数据不应该是这样的。。。。。。:" + chatInfo.infoList[i]);
                            // Stops building this message, leaving the table as it is.
                            return;
                        }
                        string item_name = param_old[2];

                        int rank_n = -1;
                        if (int.TryParse(param_old[1], out rank_n))
                        {
                            // A rank of -1 leaves the name uncoloured; any other parsed rank
                            // indexes the rank colour table.
                            if (rank_n != -1)
                            {
                                item_name = Const.item_rank_colors[rank_n] + item_name + "[-]";
                            }
                        }

                        item_label.text = item_name;
                        item_label.transform.parent = chat_info_node.transform;
                        item_label.gameObject.name = i.ToString();
                        item_label.transform.localScale = new Vector3(30, 30, 30);
                        chat_info_node.labelList.Add(item_label);
                        break;
                    default:
                        break;
                }
            }
            // Asks the table to lay out the added pieces.
            chat_info_node.ResetTable();

            Vector3 targetTempPos = getAVailablePos();
            Vector3 targetTemp = targetTempPos;
            // The end point is the same row 2000 units to the left.
            targetTemp.x -= 2000;
            // The duration is 20 divided by a value from 1 to 4, so a message takes between 5 and
            // 20 seconds.
            TweenPosition tempTween = TweenPosition.Begin(go_text, 20 / getRandamTime(), targetTemp);
            tempTween.from = targetTempPos;
            //移动方法回调
            tr_text.localScale = Vector3.one;
            // On arrival every label and sprite is cleared from the table and returned to its
            // pool. The table is pooled after them, and the in-flight count drops.
            tempTween.onFinished += delegate(UITweener a)
            {
                //移除了整个table;


                for (int j = 0; j < chat_info_node.labelList.Count; j++)
                {
                    labelPoolList.Add(chat_info_node.labelList[j]);
                    chat_info_node.labelList[j].transform.parent = tr_labelPoolParent;
                }
                chat_info_node.labelList.Clear();



                for (int j = 0; j < chat_info_node.spriteList.Count; j++)
                {
                    spritePoolList.Add(chat_info_node.spriteList[j]);
                    chat_info_node.spriteList[j].transform.parent = tr_facePoolParent;
                }
                chat_info_node.spriteList.Clear();



                tablePoolList.Add(chat_info_node);
                tr_text.parent = tr_tablePoolParent;
                textCount--;
            };
        }

        private float getRandamTime()
        {
            float result = UnityEngine.Random.Range(1f, 4f);
            if (result <= 0)
                result = 1;
            return result;
        }

        private Vector3 getAVailablePos()
        {
            // After the last row the index wraps to 0, so rows 0 to maxIndex are used in turn.
            if (index > maxIndex)
            {
                index = 0;
            }
            // x comes from the bottom-right anchor (the right edge), y from the top-left anchor,
            // and each row is 32 units lower.
            Vector3 tempPos = new Vector3(transform_br.localPosition.x, transform_tl.localPosition.y, transform_br.localPosition.z);
            tempPos.y -= index * 32;
            index++;

            return tempPos;
        }

        #endregion
        #region 方法实现
        #region Table
        /// <summary>
        /// Takes the oldest pooled table. A null front entry, such as a destroyed object, is
        /// removed and a new instance is created instead of searching further.
        /// </summary>
        private UI_BulletCurtain_Text GetOrCreateTable()
        {
            if (tablePoolList.Count > 0)
            {
                if (tablePoolList[0] != null)
                {
                    UI_BulletCurtain_Text temp = tablePoolList[0];
                    tablePoolList.RemoveAt(0);
                    return temp;
                }
                else
                {
                    tablePoolList.RemoveAt(0);
                }
            }
            return Instantiate(table_InfoPrefab) as UI_BulletCurtain_Text;
        }
        #endregion

        #region UILabel
        /// <summary>
        /// Same pooling rule as GetOrCreateTable: a null front entry is removed, and a new label is
        /// made.
        /// </summary>
        private UILabel GetOrCreateLabel()
        {
            if (labelPoolList.Count > 0)
            {
                if (labelPoolList[0] != null)
                {
                    UILabel temp = labelPoolList[0];
                    labelPoolList.RemoveAt(0);

                    return temp;
                }
                else
                {
                    labelPoolList.RemoveAt(0);
                }
            }
            return Instantiate(label_labelPrefab) as UILabel;
        }
        #endregion
        #region UISprite
        /// <summary>
        /// Same pooling rule as GetOrCreateTable, applied to emoticon sprites.
        /// </summary>
        private UISprite GetOrCreateSprite()
        {
            if (spritePoolList.Count > 0)
            {
                if (spritePoolList[0] != null)
                {
                    UISprite temp = spritePoolList[0];
                    spritePoolList.RemoveAt(0);

                    return temp;
                }
                else
                {
                    spritePoolList.RemoveAt(0);
                }
            }
            return Instantiate(sprite_facePrefab) as UISprite;
        }
        #endregion
        #endregion
    }
}
