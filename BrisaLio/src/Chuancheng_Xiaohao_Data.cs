/*
 * Row of a cost table keyed by equipment level and quality. It holds one int per step from level1
 * to level15 and a final wushun value. getData reads eighteen ints in field order from a flat
 * ISFSArray and returns the next position, so Chuancheng_Xiaohao_Data_Control can read rows back
 * to back. No member maps a step number to its field, so callers choose getLevel1 to getLevel15 by
 * name. The getters and setters store and return values as given, with no range check.
 */
using Sfs2X.Entities.Data;

public class Chuancheng_Xiaohao_Data
    {
    //装备等级
    private int eqlevel;
    //平资
    private int pinzhi;
    //每一阶消耗
    private int level1;
    private int level2;
    private int level3;
    private int level4;
    private int level5;
    private int level6;
    private int level7;
    private int level8;
    private int level9;
    private int level10;
    private int level11;
    private int level12;
    private int level13;
    private int level14;
    private int level15;
    //武神系数
    private int wushun;

    public int getEqlevel()
        {
            return eqlevel;
        }

        public void setEqlevel(int eqlevel)
        {
            this.eqlevel = eqlevel;
        }

        public int getPinzhi()
        {
            return pinzhi;
        }

        public void setPinzhi(int pinzhi)
        {
            this.pinzhi = pinzhi;
        }

        public int getLevel1()
        {
            return level1;
        }

        public void setLevel1(int level1)
        {
            this.level1 = level1;
        }

        public int getLevel2()
        {
            return level2;
        }

        public void setLevel2(int level2)
        {
            this.level2 = level2;
        }

        public int getLevel3()
        {
            return level3;
        }

        public void setLevel3(int level3)
        {
            this.level3 = level3;
        }

        public int getLevel4()
        {
            return level4;
        }

        public void setLevel4(int level4)
        {
            this.level4 = level4;
        }

        public int getLevel5()
        {
            return level5;
        }

        public void setLevel5(int level5)
        {
            this.level5 = level5;
        }

        public int getLevel6()
        {
            return level6;
        }

        public void setLevel6(int level6)
        {
            this.level6 = level6;
        }

        public int getLevel7()
        {
            return level7;
        }

        public void setLevel7(int level7)
        {
            this.level7 = level7;
        }

        public int getLevel8()
        {
            return level8;
        }

        public void setLevel8(int level8)
        {
            this.level8 = level8;
        }

        public int getLevel9()
        {
            return level9;
        }

        public void setLevel9(int level9)
        {
            this.level9 = level9;
        }

        public int getLevel10()
        {
            return level10;
        }

        public void setLevel10(int level10)
        {
            this.level10 = level10;
        }

        public int getLevel11()
        {
            return level11;
        }

        public void setLevel11(int level11)
        {
            this.level11 = level11;
        }

        public int getLevel12()
        {
            return level12;
        }

        public void setLevel12(int level12)
        {
            this.level12 = level12;
        }

        public int getLevel13()
        {
            return level13;
        }

        public void setLevel13(int level13)
        {
            this.level13 = level13;
        }

        public int getLevel14()
        {
            return level14;
        }

        public void setLevel14(int level14)
        {
            this.level14 = level14;
        }

        public int getLevel15()
        {
            return level15;
        }

        public void setLevel15(int level15)
        {
            this.level15 = level15;
        }

        public int getWushun()
        {
            return wushun;
        }

        public void setWushun(int wushun)
        {
            this.wushun = wushun;
        }

        /// <summary>
        /// Layout: eqlevel, pinzhi, level1 to level15, then wushun, all read as ints. Starting at 1
        /// it returns 19, and starting at 19 the next row ends at 37.
        /// </summary>
        public int getData(ISFSArray sfsa, int index) {
			// The two key fields come first; getChuanchengXiaohaoData matches rows on exactly
			// these two values.
			this.setEqlevel(sfsa.GetInt(index++));
			this.setPinzhi(sfsa.GetInt(index++));
			// Fifteen per-step values follow in ascending order, at offsets 2 to 16 from the row's
			// start.
			this.setLevel1(sfsa.GetInt(index++));
			this.setLevel2(sfsa.GetInt(index++));
			this.setLevel3(sfsa.GetInt(index++));
			this.setLevel4(sfsa.GetInt(index++));
			this.setLevel5(sfsa.GetInt(index++));
			this.setLevel6(sfsa.GetInt(index++));
			this.setLevel7(sfsa.GetInt(index++));
			this.setLevel8(sfsa.GetInt(index++));
			this.setLevel9(sfsa.GetInt(index++));
			this.setLevel10(sfsa.GetInt(index++));
			this.setLevel11(sfsa.GetInt(index++));
			this.setLevel12(sfsa.GetInt(index++));
			this.setLevel13(sfsa.GetInt(index++));
			this.setLevel14(sfsa.GetInt(index++));
			this.setLevel15(sfsa.GetInt(index++));
			// Last value, at offset 17; the index returned after it is the start plus 18.
			this.setWushun(sfsa.GetInt(index++));
			return index;
		}
    }
