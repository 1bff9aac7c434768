/*
 * Holds one activity condition, an int id and a short status value, read from a nested SmartFox
 * array. The caller passes the outer array and a position, and gets back the position just after
 * the single slot read.
 */
using Sfs2X.Entities.Data;

    public class ActivityConditionInfo
    {
      

       private int conditionId;

       private short bonuStutes;

        public ActivityConditionInfo()
        {
            
        }

        /// <summary>
        /// Reads slot index1 of the outer array as an inner array whose entries 0 and 1 are the id
        /// and the status. Only one outer slot is used, so the return value is index1 + 1.
        /// </summary>
        public int GetData(ISFSArray membersArray, int index1)
        {
           
            ISFSArray items = membersArray.GetSFSArray(index1++);
           
            int index0 = 0;
           conditionId = items.GetInt(index0++);
            bonuStutes = items.GetShort(index0++);

           
            return index1;

        }

        public int getConditionId()
        {
            return conditionId;
        }

        public void setConditionId(int conditionId)
        {
            this.conditionId = conditionId;
        }

      

        public short getBonuStutes()
        {
            return bonuStutes;
        }

        public void setBonuStutes(short bonuStutes)
        {
            this.bonuStutes = bonuStutes;
        }
    }
