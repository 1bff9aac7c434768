/*
 * Holds one character profession's base attributes: a profession key, image resource names,
 * several stats kept as strings, many int stats and three float speeds. init reads 43 positional
 * elements from an ISFSArray and returns the next index, and Z_ActorInfo_data_control builds its
 * list from these records. setMaxpower also writes Const.POWER_MAX_VALUE. Each record loaded
 * therefore overwrites that global, and the last record read decides its value.
 */
using System;
using Sfs2X.Entities.Data;

    /// <summary>
    /// 角色的 属性类定义 对应的数据库表 z_actorinfo 
    /// </summary>
   public class Z_ActorInfo_data
    {

        /// <summary>
        /// The key that Z_ActorInfo_data_control.GetDataByProfession compares against.
        /// </summary>
        private int profession;//编号(主键)
        private string resource_name;//人物半身
        private string icon_name;//头像
        private string half_name;//人物全身
        /// <summary>
        /// These six stats are strings, not numbers. This class never parses them, so their format
        /// is set by the sender and the readers.
        /// </summary>
        private string strinfo;//力量
        private string intinfo;//智力
        private string mindinfo;//意志
        private string vitinfo;//敏捷
        private string lvadd_hp;//生命
        private string lvadd_sp;//灵力值
        private int spa1;//移动
        private int hit;//命中
        private int flee;//闪避
        /// <summary>
        /// These three are the only float fields, and init reads them with GetFloat. The sender
        /// must encode them as floats at these positions.
        /// </summary>
        private float speed1;//行动值
        private float speed2;//施法释放
        private float speed3;//施法delay
        private int crt;//暴击
        private int crt1;//抗暴
        private int spa2;//格挡
        private int weight;// 负重
        private int extent;// 攻击范围
        private int team;//阵营
        private int addhp;//生命恢复
        private int addsp;//灵力恢复
        private int atk1;//物攻加误差
        private int atk2; //物防加误差
        /// <summary>
        /// Kept as strings and never split or parsed in this class.
        /// </summary>
        private String a;//人物招募时不到的坐标a 注释：
        private String b;//人物招募时不到的坐标b	
        private int mdef;// 魔防伤害吸收值	
        private int def;// 物防伤害吸收值	
        private int nu;// 怒气
        private int turedef;// 物防伤害减免比			
        private int turedamage;// 物攻伤害增加比			
        private int defdamage;// 魔防伤害减免比			
        private int wsdef;// 秘宝伤害吸收值		
        private int maxpower;// 最大灵力
        private int reborn_price; //复活花费价格
        /// <summary>
        /// These six ints are the last elements init reads. This class gives them no meaning beyond
        /// storing them.
        /// </summary>
        private int xixue;
        private int fantan;
        private int dsdk;
        private int jydk;
        private int fmdk;
        private int bjdk;


        public int getXixue()
        {
            return xixue;
        }

        public void setXixue(int xixue)
        {
            this.xixue = xixue;
        }

        public int getFantan()
        {
            return fantan;
        }

        public void setFantan(int fantan)
        {
            this.fantan = fantan;
        }

        public int getDsdk()
        {
            return dsdk;
        }

        public void setDsdk(int dsdk)
        {
            this.dsdk = dsdk;
        }

        public int getJydk()
        {
            return jydk;
        }

        public void setJydk(int jydk)
        {
            this.jydk = jydk;
        }

        public int getFmdk()
        {
            return fmdk;
        }

        public void setFmdk(int fmdk)
        {
            this.fmdk = fmdk;
        }

        public int getBjdk()
        {
            return bjdk;
        }

        public void setBjdk(int bjdk)
        {
            this.bjdk = bjdk;
        }

        public int getReborn_price()
        {
            return reborn_price;
        }

        public void setReborn_price(int reborn_price)
        {
            this.reborn_price = reborn_price;
        }

        public int getProfession()
        {
            return profession;
        }

        public void setProfession(int profession)
        {
            this.profession = profession;
        }

        public string getResource_name()
        {
            return resource_name;
        }

        public void setResource_name(string resource_name)
        {
            this.resource_name = resource_name;
        }

        public string getIcon_name()
        {
            return icon_name;
        }

        public void setIcon_name(string icon_name)
        {
            this.icon_name = icon_name;
        }

        public string getHalf_name()
        {
            return half_name;
        }

        public void setHalf_name(string half_name)
        {
            this.half_name = half_name;
        }

        public string getStrinfo()
        {
            return strinfo;
        }

        public void setStrinfo(string strinfo)
        {
            this.strinfo = strinfo;
        }

        public string getIntinfo()
        {
            return intinfo;
        }

        public void setIntinfo(string intinfo)
        {
            this.intinfo = intinfo;
        }

        public string getMindinfo()
        {
            return mindinfo;
        }

        public void setMindinfo(string mindinfo)
        {
            this.mindinfo = mindinfo;
        }

        public string getVitinfo()
        {
            return vitinfo;
        }

        public void setVitinfo(string vitinfo)
        {
            this.vitinfo = vitinfo;
        }

        public string getLvadd_hp()
        {
            return lvadd_hp;
        }

        public void setLvadd_hp(string lvadd_hp)
        {
            this.lvadd_hp = lvadd_hp;
        }

        public string getLvadd_sp()
        {
            return lvadd_sp;
        }

        public void setLvadd_sp(string lvadd_sp)
        {
            this.lvadd_sp = lvadd_sp;
        }

        public int getSpa1()
        {
            return spa1;
        }

        public void setSpa1(int spa1)
        {
            this.spa1 = spa1;
        }

        public int getHit()
        {
            return hit;
        }

        public void setHit(int hit)
        {
            this.hit = hit;
        }

        public int getFlee()
        {
            return flee;
        }

        public void setFlee(int flee)
        {
            this.flee = flee;
        }

        public float getSpeed1()
        {
            return speed1;
        }

        public void setSpeed1(float speed1)
        {
            this.speed1 = speed1;
        }

        public float getSpeed2()
        {
            return speed2;
        }

        public void setSpeed2(float speed2)
        {
            this.speed2 = speed2;
        }

        public float getSpeed3()
        {
            return speed3;
        }

        public void setSpeed3(float speed3)
        {
            this.speed3 = speed3;
        }

        public int getCrt()
        {
            return crt;
        }

        public void setCrt(int crt)
        {
            this.crt = crt;
        }

        public int getCrt1()
        {
            return crt1;
        }

        public void setCrt1(int crt1)
        {
            this.crt1 = crt1;
        }

        public int getSpa2()
        {
            return spa2;
        }

        public void setSpa2(int spa2)
        {
            this.spa2 = spa2;
        }

        public int getWeight()
        {
            return weight;
        }

        public void setWeight(int weight)
        {
            this.weight = weight;
        }

        public int getExtent()
        {
            return extent;
        }

        public void setExtent(int extent)
        {
            this.extent = extent;
        }

        public int getTeam()
        {
            return team;
        }

        public void setTeam(int team)
        {
            this.team = team;
        }

        public int getAddhp()
        {
            return addhp;
        }

        public void setAddhp(int addhp)
        {
            this.addhp = addhp;
        }

        public int getAddsp()
        {
            return addsp;
        }

        public void setAddsp(int addsp)
        {
            this.addsp = addsp;
        }

        public int getAtk1()
        {
            return atk1;
        }

        public void setAtk1(int atk1)
        {
            this.atk1 = atk1;
        }

        public int getAtk2()
        {
            return atk2;
        }

        public void setAtk2(int atk2)
        {
            this.atk2 = atk2;
        }

        public string getA()
        {
            return a;
        }

        public void setA(string a)
        {
            this.a = a;
        }

        public string getB()
        {
            return b;
        }

        public void setB(string b)
        {
            this.b = b;
        }

        public int getMdef()
        {
            return mdef;
        }

        public void setMdef(int mdef)
        {
            this.mdef = mdef;
        }

        public int getDef()
        {
            return def;
        }

        public void setDef(int def)
        {
            this.def = def;
        }

        public int getNu()
        {
            return nu;
        }

        public void setNu(int nu)
        {
            this.nu = nu;
        }

        public int getTuredef()
        {
            return turedef;
        }

        public void setTuredef(int turedef)
        {
            this.turedef = turedef;
        }

        public int getTuredamage()
        {
            return turedamage;
        }

        public void setTuredamage(int turedamage)
        {
            this.turedamage = turedamage;
        }

        public int getDefdamage()
        {
            return defdamage;
        }

        public void setDefdamage(int defdamage)
        {
            this.defdamage = defdamage;
        }

        public int getWsdef()
        {
            return wsdef;
        }

        public void setWsdef(int wsdef)
        {
            this.wsdef = wsdef;
        }

        /// <summary>
        /// Returns only the stored field. The global Const.POWER_MAX_VALUE may hold a different
        /// record's value once later records have been loaded.
        /// </summary>
        public int getMaxpower()
        {
            return maxpower;
        }

        /// <summary>
        /// Unlike every other setter here, this one has a side effect beyond its own field.
        /// </summary>
        public void setMaxpower(int maxpower)
        {
            this.maxpower = maxpower;
            // Writes the shared global on every call, including calls made while parsing. After a
            // list is loaded, the global matches the last record, not any particular profession.
            Const.POWER_MAX_VALUE = maxpower;
        }


        /// <summary>
        /// Reads by position in this order: int profession, nine strings (resource to lvadd_sp),
        /// ints spa1, hit and flee, floats speed1 to speed3, ten ints (crt to atk2), strings a and
        /// b, then fifteen ints (mdef to bjdk). That makes 43 elements, so starting at index 1
        /// returns 44.
        /// </summary>
        public int init(ISFSArray sfsa, int index)
        {
            setProfession(sfsa.GetInt(index++));
            setResource_name(sfsa.GetUtfString(index++) );
            setIcon_name(sfsa.GetUtfString(index++));
            setHalf_name(sfsa.GetUtfString(index++));
            setStrinfo(sfsa.GetUtfString(index++));
            setIntinfo(sfsa.GetUtfString(index++));
            setMindinfo(sfsa.GetUtfString(index++));
            setVitinfo(sfsa.GetUtfString(index++));
            setLvadd_hp(sfsa.GetUtfString(index++));
            setLvadd_sp(sfsa.GetUtfString(index++));
            setSpa1(sfsa.GetInt(index++));
            setHit(sfsa.GetInt(index++));
            setFlee(sfsa.GetInt(index++));
            setSpeed1(sfsa.GetFloat(index++));
            setSpeed2(sfsa.GetFloat(index++));
            setSpeed3(sfsa.GetFloat(index++));
            setCrt(sfsa.GetInt(index++));
            setCrt1(sfsa.GetInt(index++));
            setSpa2(sfsa.GetInt(index++));
            setWeight(sfsa.GetInt(index++));
            setExtent(sfsa.GetInt(index++));
            setTeam(sfsa.GetInt(index++));
            setAddhp(sfsa.GetInt(index++));
            setAddsp(sfsa.GetInt(index++));
            setAtk1(sfsa.GetInt(index++));
            setAtk2(sfsa.GetInt(index++));
            setA(sfsa.GetUtfString(index++));
            setB(sfsa.GetUtfString(index++));
            setMdef(sfsa.GetInt(index++));	
            setDef(sfsa.GetInt(index++));	
            setNu(sfsa.GetInt(index++));
            setTuredef(sfsa.GetInt(index++));
            setTuredamage(sfsa.GetInt(index++));
            setDefdamage(sfsa.GetInt(index++));
            setWsdef(sfsa.GetInt(index++));
            // setMaxpower updates the global here, before the rest of the record has been read and
            // before the record is added to any list.
            setMaxpower(sfsa.GetInt(index++));
            setReborn_price(sfsa.GetInt(index++));
            setXixue(sfsa.GetInt(index++));
            setFantan(sfsa.GetInt(index++));
            setDsdk(sfsa.GetInt(index++));
            setJydk(sfsa.GetInt(index++));
            setFmdk(sfsa.GetInt(index++));
            setBjdk(sfsa.GetInt(index++));

            return index;
        }

    }
