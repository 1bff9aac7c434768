/*
 * Holds one AI condition: assigning depend parses it into an AICondInfo, and updataAi has
 * RENLETEC_AIManager evaluate that info with type 0, returning ActiveAction when it passes and
 * null otherwise.
 */
using UnityEngine;

namespace RENLETEC {
    public class RENLETEC_AICond
    {
        //条件表达式，设置时解析为条件信息
        private string _depend;
        private RENLETEC.AIFun.AICondInfo funcInfo;
        public string depend
        {
            get
            {
                return _depend;
            }
            set
            {
                // Reparses only for a changed expression or when nothing has been parsed yet.
                if(_depend != value || funcInfo == null)
                {
                    funcInfo = new RENLETEC.AIFun.AICondInfo();
                    funcInfo.Init(value);
                }

                _depend = value;
            }
        }
        public string target = "action";

        public string ActiveAction;

        public RENLETEC_AICond()
        {

        }

        public string updataAi(RENLETEC_AIModel model)
        {
            bool retValue = RENLETEC_AIManager.getInstants().updataConds(model, 0, funcInfo, null);
            if (retValue)
            {
                return ActiveAction;
            }
            return null;
        }
    }
}
