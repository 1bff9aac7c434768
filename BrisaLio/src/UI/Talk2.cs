/*
 * Plays a sequence of single-speaker dialogue lines through a Talk2_TypeWriter inside a UI panel.
 * Init fetches one line of configured text by dialog ID and splits it into a bracketed speaker
 * name and the line text. It hands the result to a nested Dialogs player and stores a completion
 * callback, and Play starts the sequence. Dialogs shows the entry at curIndex and registers itself
 * as the typewriter's onFinish. Each time a line finishes it advances, and once past the last
 * entry it calls FinishDialog, which fires the callback. Test entries come from a fixed text split
 * on '|' and on the full-width colon.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;
using System;
namespace UI{
	public class Talk2 :UI_Base {
		/// <summary>
		/// Resources path of the panel prefab that CreatePanel loads.
		/// </summary>
		public const string path = "Prefabs/UI/Base/Talk2";
        public static Talk2 CreatePanel()
        {
            // The panel is created under G_PanelRoot's transform.
            Talk2 panel = UI_Base.CreatePanel<Talk2>(Talk2.path, G_PanelRoot.instance.transform);
            return panel;
        }

		#region Override of UIParent

		public override void Show()
		{
			// Show and Hide change the active state only when it actually differs.
			if (!this.gameObject.activeSelf) this.gameObject.SetActive(true);
		}


		public override void Hide()
		{
			if (this.gameObject.activeSelf) this.gameObject.SetActive(false);
		}
        #endregion

        #region Private

		public void AddHead() {
		}

		public void ShowHead() { 
		    
		}

        public void Update() {
        }

        public void Clear() {
            // Only the list is emptied; the GameObjects referenced by its entries are not
            // destroyed here.
            headGoPool.Clear();
        }

        #endregion
        #region 三个主角

        /// <summary>
        /// Each HeadGo pairs an id with a model and its head camera.
        /// </summary>
        public List<HeadGo> headGoPool = new List<HeadGo>();
        public class HeadGo { 
            public string pid;
            public GameObject go;
            public GameObject headCamera;
        }
        /// <summary>
        /// Typewriter assigned in the inspector; Dialogs reaches it directly through t2.ttw.
        /// </summary>
        [SerializeField]
        private Talk2_TypeWriter ttw;
        [SerializeField]
        private Talk_3DNPCIcon talkIcon;
        /// <summary>
        /// Callback from Init, invoked by FinishDialog when the last line ends.
        /// </summary>
        private Action onFinish;
       private Dialogs diaManager;
        #endregion
        #region Public
        /// <summary>
        /// 测试展示
        /// </summary>
        [ContextMenu("测试对话")]
        void Test() {
            // A fresh Dialogs replaces any from Init; onFinish keeps whatever Init stored.
            diaManager = new Dialogs();
            diaManager.TestInit(this);
            diaManager.PlayDialog();
        }
        /// <summary>
        /// 对话管理器完成该对话调用方法
        /// </summary>
        internal void FinishDialog()
        {
            Debug.Log("全部对话完成了");
            // Stays silent when no callback was given, for example in the context-menu test.
            if(onFinish!=null)onFinish();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dialogID"></param>
        /// <param name="headCamera"></param>
        /// <param name="_onFinish"></param>
        internal void Init(string dialogID, GameObject headCamera, Action _onFinish)
        {
            // An existing Dialogs is reused; its Init resets the index, so a new dialog starts
            // from its first line.
            if (diaManager == null) {
                diaManager = new Dialogs();
            }
            Data_DialogInfo dataInfo = new Data_DialogInfo();
            dataInfo.Init(dialogID);
            // One ID yields exactly one line, so the sequence has a single entry.
            this.diaManager.Init(new Data_DialogInfo[]{dataInfo}, this);
            this.onFinish = _onFinish;
        }
        /// <summary>
        /// 播放中……
        /// </summary>
        internal void Play() {
            // Calling Play before Init does nothing.
            if (diaManager != null) { 
                diaManager.PlayDialog();
            }
        }
        #endregion
        #region 对话管理
        /// <summary>
        /// 一个完整的对话管理器
        /// 包含1.播放对话顺序管理
        ///      2.从配置文件中读取对话数据
        /// </summary>
        public class Dialogs
        {
            Data_DialogInfo[] dialogInfoArray;
            Data_DialogInfo curDialogInfo;
            /// <summary>
            /// Index of the line being shown; Init sets it to 0.
            /// </summary>
            int curIndex;
            Talk2 t2;
            public Dialogs() { }
            /// <summary>
            /// Must run before PlayDialog, which reads both the array and t2.
            /// </summary>
            public void Init(Data_DialogInfo[] _info, Talk2 _t2) {
                this.curIndex = 0;
                this.t2 = _t2;
                dialogInfoArray = _info;
            }
            /// <summary>
            /// 是否完成这段对话
            /// </summary>
            /// <returns></returns>
            public bool IsFinish()
            {
                // Having no array counts as finished. With 3 entries the result is true while
                // index 2, the last line, is current.
                if (dialogInfoArray == null) return true; 
                if (curIndex == dialogInfoArray.Length - 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// 播放整段对话
            /// </summary>
            public void PlayDialog()
            {
                // The callback is assigned after Play; that is early enough because the typewriter
                // invokes it only later, from Update or SkipTypeEffect.
                curDialogInfo = dialogInfoArray[curIndex];
                t2.ttw.Play(curDialogInfo);
                t2.ttw.onFinish = OnCurDialogFinish;
            }
            /// <summary>
            /// 这仅仅用来播放一个对话，对话结束后，算是该类播放完毕。（当然完成播放一句话还是可以在这里关掉）
            /// </summary>
            void OnCurDialogFinish() { 
                // With 2 entries, the first finish moves to index 1 and plays it; the second moves
                // to 2, which is not below the length, so FinishDialog runs.
                curIndex++;
                if (curIndex >= dialogInfoArray.Length) {
                    //告诉自己顶上这个talkManager，自己说完了。
                    t2.FinishDialog();
                }
                else {
                    PlayDialog();
                }
            }
            /// <summary>
            /// 用来测试
            /// </summary>
            /// <param name="_ta"></param>
            public void TestInit(Talk2 _ta) {
                // Entries equal the '|' separators plus one; each entry later extracts its own
                // segment from the same text by index.
                string c = "观音： 孙悟空，你这个畜牲，你本来答应如来佛祖护送你师傅唐三藏去取西经，你居然跟牛魔王串通起来要吃你师傅，你知不知道你犯了弥天大罪？ |孙悟空：少罗嗦！你追了我三天三夜，因为你是女人我才不杀你，不要以为我怕了你了！|唐僧： 悟空，你怎么可以这样跟观音姐姐讲话呢？ |悟空： 哗！不要吵！ |唐僧： 你又在吓我！ |观音： 你不是怕我又为什么要打伤紫霞仙子抢走她的月光宝盒，你不就是想躲开我吗？ |悟空： 既然躲不了那老孙就跟你绝一死战！ (悟空将月光宝盒随手一抛，正好砸在唐僧头上。)|唐僧： 又干什么？ |(俩人正要动手，突然……)|唐僧： 喂喂喂！大家不要生气，生气会犯了嗔戒的！悟空你也太调皮了，我跟你说过叫你不要乱扔东西，你怎么又…你看我还没说完你又把棍子给扔掉了！月光宝盒是宝物，你把他扔掉会污染环境，要是砸到小朋友怎么办？就算砸不到小朋友砸到那些花花草草也是不对的！ (悟空一把抓住唐僧手中的月光宝盒)|唐僧： 干什么？ |悟空：放手！|唐僧：你想要啊？悟空，你要是想要的话你就说话嘛，你不说我怎么知道你想要呢，虽然你很有诚意地看着我，可是你还是要跟我说你想要的。你真的想要吗？那你就拿去吧！你不是真的想要吧？难道你真的想要吗？……|悟空：我Kao！|(悟空一拳将唐僧打倒。)|观音：啊？孙悟空！|悟空：大家看到啦？这个家伙没事就长篇大论婆婆妈妈叽叽歪歪，就好象整天有一只苍蝇，嗡……对不起，不是一只，是一堆苍蝇围着你，嗡…嗡…嗡…嗡…飞到你的耳朵里面，救命啊！|(悟空倒地翻滚，异常痛苦。)|悟空：所以呢我就抓住苍蝇挤破它的肚皮把它的肠子扯出来再用它的肠子勒住他的脖子用力一拉，呵－－！整条舌头都伸出来啦！我再手起刀落哗－－！整个世界清净了。现在大家明白，为什么我要杀他！|观音：哼！悟空，你诸多借口，你根本就不想去取西经！|悟空：说那么多干什么，打呀！|(俩人一番斗法，悟空被观音降服收入甘露瓶。)|观音：今天我要替天行道！|唐僧：喂喂喂！徒弟有错做师傅的也有责任，求姐姐放他一条生路吧！|观音：我不消灭他我没法向玉皇大帝交代！|唐僧：请姐姐向玉皇大帝说一声，贫僧愿意一命赔一命！(合十坐地，将法杖向空中一抛)喃呒阿弥陀佛！(法杖将唐僧砸死。)";
                int count = 1;
                for (int i = 0; i < c.Length; i++)
                {
                    if (c[i].Equals('|')) count++;
                }
                Data_DialogInfo[] dataInfoFence = new Data_DialogInfo[count];
                for (int i = 0; i < dataInfoFence.Length; i++)
                {
                    dataInfoFence[i] = new Data_DialogInfo();
                    dataInfoFence[i].TestInit(i);
                }
                // Reuses Init so the test sequence starts at index 0 on the given panel.
                Init(dataInfoFence, _ta);
            }
        }
        #endregion
        #region 一个完整的对话数据
        /// <summary>
        /// 一个单人对话的数据；
        /// </summary>
        public class Data_DialogInfo {
            /// <summary>
            /// 这段对白的ID
            /// </summary>
            string dialogID;
            /// <summary>
            /// 配置表里完整的数据，带对话人信息
            /// </summary>
            string originalInfo;
            /// <summary>
            /// dialogInfo holds the text after the closing bracket; spokesmanName holds the text
            /// between the brackets.
            /// </summary>
            string dialogInfo;
            string spokesmanName;
            public string ManName { get { return spokesmanName; } }
            public string Info { get { return dialogInfo; } }
            /// <summary>
            /// Fetches the configured text for the ID, then parses it; if parsing rejects the text,
            /// name and info stay null.
            /// </summary>
            public void Init(string _dialogID) {
                this.dialogID = _dialogID;
                originalInfo = Z_Tools.dialog_text_get(_dialogID);
                GetInfoAndSpokerName(originalInfo, ref spokesmanName, ref dialogInfo);
            }
            /// <summary>
            /// 从配置文件中读取组装的对话信息
            /// 我承认把分离信息竟给，但是基于这能带来的好处是，对于以前的对话管理器影响最小，故用此方法！
            /// 对话格式：
            /// [xxx]这里面
            /// </summary>
            /// <param name="_originalDialogInfo"></param>
            /// <param name="_spokesmanName"></param>
            /// <param name="_dialogInfo"></param>
            public void GetInfoAndSpokerName(string _originalDialogInfo, ref string _spokesmanName, ref string _dialogInfo)
            {
                //接收信息合理性判定
                if (!_originalDialogInfo.Contains("[") && !_originalDialogInfo.Contains("]"))
                {
                    // Rejects only when both brackets are missing; a text with just one bracket
                    // goes on to the next check.
                    Debug.LogError("得到的对话信息有问题，让策划看一下：" + _originalDialogInfo);
                    return;
                }
                //找到两个中括号的位置
                int start = _originalDialogInfo.IndexOf('[');
                // IndexOf returns -1 when a bracket is absent, so end < start catches a missing
                // ']' and a ']' placed before '['.
                int end = _originalDialogInfo.IndexOf(']');
                //没有中括号就直接报错
                if (start < 0 || end < start)
                {
                    Debug.LogError("没有中括号：" + this.originalInfo);
                    return;
                }
                // For "[Guard]Stop there": start 0, end 6, Substring(1, 5) gives "Guard", and
                // Substring(7) below gives "Stop there". "[]" gives an empty name.
                _spokesmanName = _originalDialogInfo.Substring(start + 1, end - start - 1);
                //如果是空的，证明是主角说话，这个那个指定为主角的姓名
                //注意到底是谁的姓名，只能是男主角的姓名
                if (string.IsNullOrEmpty(_spokesmanName))
                {
                    // An empty name means the player character speaks, so the player's own name is
                    // used instead.
                    _spokesmanName = RENLETEC_WorldManager.getInstance().playerSelf.getPlayerManager().getPlayeInfo().getName(true);
                }
                // Text before '[' is dropped.
                _dialogInfo = _originalDialogInfo.Substring(end + 1);

            }
            #region 测试
            /// <summary>
            /// Fixed name and line for the typewriter's context-menu test.
            /// </summary>
            internal void TestInit()
            {
                this.spokesmanName = "师傅";
                this.dialogInfo = "悟空你又调皮了";
            }
            /// <summary>
            /// Walks the text counting '|' and collects the characters of segment index; index 1
            /// yields the characters between the first and second '|'. The walk stops once past
            /// that segment.
            /// </summary>
            internal void TestInit(int index)
            {
                string a = "观音： 孙悟空，你这个畜牲，你本来答应如来佛祖护送你师傅唐三藏去取西经，你居然跟牛魔王串通起来要吃你师傅，你知不知道你犯了弥天大罪？ |孙悟空：少罗嗦！你追了我三天三夜，因为你是女人我才不杀你，不要以为我怕了你了！|唐僧： 悟空，你怎么可以这样跟观音姐姐讲话呢？ |悟空： 哗！不要吵！ |唐僧： 你又在吓我！ |观音： 你不是怕我又为什么要打伤紫霞仙子抢走她的月光宝盒，你不就是想躲开我吗？ |悟空： 既然躲不了那老孙就跟你绝一死战！ (悟空将月光宝盒随手一抛，正好砸在唐僧头上。)|唐僧： 又干什么？ |(俩人正要动手，突然……)|唐僧： 喂喂喂！大家不要生气，生气会犯了嗔戒的！悟空你也太调皮了，我跟你说过叫你不要乱扔东西，你怎么又…你看我还没说完你又把棍子给扔掉了！月光宝盒是宝物，你把他扔掉会污染环境，要是砸到小朋友怎么办？就算砸不到小朋友砸到那些花花草草也是不对的！ (悟空一把抓住唐僧手中的月光宝盒)|唐僧： 干什么？ |悟空：放手！|唐僧：你想要啊？悟空，你要是想要的话你就说话嘛，你不说我怎么知道你想要呢，虽然你很有诚意地看着我，可是你还是要跟我说你想要的。你真的想要吗？那你就拿去吧！你不是真的想要吧？难道你真的想要吗？……|悟空：我Kao！|(悟空一拳将唐僧打倒。)|观音：啊？孙悟空！|悟空：大家看到啦？这个家伙没事就长篇大论婆婆妈妈叽叽歪歪，就好象整天有一只苍蝇，嗡……对不起，不是一只，是一堆苍蝇围着你，嗡…嗡…嗡…嗡…飞到你的耳朵里面，救命啊！|(悟空倒地翻滚，异常痛苦。)|悟空：所以呢我就抓住苍蝇挤破它的肚皮把它的肠子扯出来再用它的肠子勒住他的脖子用力一拉，呵－－！整条舌头都伸出来啦！我再手起刀落哗－－！整个世界清净了。现在大家明白，为什么我要杀他！|观音：哼！悟空，你诸多借口，你根本就不想去取西经！|悟空：说那么多干什么，打呀！|(俩人一番斗法，悟空被观音降服收入甘露瓶。)|观音：今天我要替天行道！|唐僧：喂喂喂！徒弟有错做师傅的也有责任，求姐姐放他一条生路吧！|观音：我不消灭他我没法向玉皇大帝交代！|唐僧：请姐姐向玉皇大帝说一声，贫僧愿意一命赔一命！(合十坐地，将法杖向空中一抛)喃呒阿弥陀佛！(法杖将唐僧砸死。)";
                string result = string.Empty;
                int count = 0;
                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i].Equals('|'))
                    {
                        count++;
                        continue;
                    }
                    if (count == index)
                    {
                        result += a[i];
                    }
                    if (count > index)
                    {
                        break;
                    }
                }
                originalInfo = result;
                
                // Only the full-width colon splits name from line, not an ASCII colon; Split()[1]
                // keeps the text up to any second full-width colon.
                if (result.Contains("："))
                {
                    spokesmanName = result.Split('：')[0];
                    dialogInfo = result.Split('：')[1];
                }
                else
                {
                    // Segments without a colon get a fixed placeholder name; dialogInfo is not
                    // assigned, so it stays null on a new instance.
                    spokesmanName = "李明";
                    originalInfo = result;
                }
            }
            #endregion
        }
        #endregion
    }
}
