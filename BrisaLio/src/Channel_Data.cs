/*
 * Holds one talent point's configuration as public fields, and each field has a get/set pair that
 * only reads or writes it. Init fills the fields from a flat server array by reading 56
 * consecutive elements, both ints and UTF strings, in one fixed order from a given position. It
 * returns the position after the last element it read. With that return value a caller can read
 * many records back to back from one array, passing each record's end position to the next.
 * Nothing here checks or converts values, and string fields are kept exactly as received for other
 * code to interpret.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
/// <summary>
/// 天赋穴位Model</summary>
public class Channel_Data
{
    /** 穴位ID */
    public int ID;
    /** 类属 1：军手，2：帝尊，3：军师，4：医师，5：通用*/
    public int classify;
    /** 穴位名 */
    public string name;
    /** 穴位类型 */
    public int type;
    /** 穴位上限 */
    public int maxlevel;
    /** 未学习时的状态	0：不能点  1：可以点 2：可以看见 true:显示  false:不显示*/	
    public int init;
    /** 开启方式 */
    public int open_way;
    /** 升级消耗 */
    public int upgrade_path;
    /** 穴路升级需要的同类穴路的条件 */
    public string channel_condition;
    /** 学习穴位要求人物等级 */
    public int level_condition;
    /** 学习穴位需要消耗的XL */
    public int XL_condition;
    /** 学习穴位需要消耗的金币 */
    public int gold_condition;
    /** 学习要求需要的时间 */
    public int time_condition;
    /** 其他条件 */
     public int else_condition;
    /** 基本成功率下限 */
    public int min_probability;
    /** 基本成功率上限 */
    public int max_probability;
    /** 暴击概率 */
    public string critically_probability;
    /** 学习失败每次增加的概率 */
    public int fail_add_probability;
    /** 加攻击力 */
    public int atk;
    /** 加防御力 */
    public int def;
    /** 加生命 */
    public int hpadd;
    /** 加小宇宙 */
    public int spadd;
    /** 增加力量 */
    public int str;
    /** 增加智力 */
    public int intt;
    /** 增加意志 */
    public int mind;
    /** 增加体质 */
    public int vit;
   /** 加魔防 */
    public int mdef;
    /** 加生命回复速度 */
    public int addhp;
    /** 加小宇宙回复速度 */
    public int addsp;
    /** 加无视防御等级 */
    public int nu;
    
    /** 真实伤害*/
    public int turedef;
    
    /** 基本伤害*/
    public int truedamage;
    
    /** 防御伤害比例*/
    public int defdamage;

    /** 无视防御比例 */
    public int wsdef;
    /** 加移动速度（尺寸）*/
    public int speed1;
    /** 加移动速度（散发）*/
    public int speed2;
    /** 加移动速度（圆区）*/
    public int speed3;
    /** 加小宇宙消耗0% */
    public int spa2;
    /** 加小宇宙消耗0% */
    public int spa1;
    /** 加暴击 */
    public int crt;
    /** 基本暴击 */
    public int crt1;
    /** 加命中 */
    public int hit;
    /** 加闪避 */
    public int flee;
    /** 退回的点数 */
    public int returm_nuber;
    /** 失败损失金币 */
    public string fail_gold;
    /** 失败损失经验 */
    public string fail_exp;
    /** 失败损失XW */
    public string fail_XW;
    /** 失败损失道具1个 */
    public string fail_goods_1;
    /** 失败损失道具1个 */
    public string fail_goods_2;
    /** 天赋效果描述 */
    public string describe;
    /** 天赋能量恢复 **/
    public int Energy_upper;
    //前置条件描述
    public string channel_condition_level;
    //穴位间连接体
    public string connections;
    /**横向坐标*/
    public int posX;
    /** 纵向坐标*/
    public int posY;

    //信息位置
    public string infoPos;

    

    /// <summary>
    /// Returns infoPos as last stored by Init or setInfoPos, which is null until one of them runs.
    /// </summary>
    public string getInfoPos()
    {
        return this.infoPos;
    }
    /// <summary>
    /// Init calls this for the final element it reads, so a value set here by hand is overwritten
    /// by the next Init on this object.
    /// </summary>
    public void setInfoPos(string infoPos)
    {
        this.infoPos = infoPos;
    }

    /// <summary>
    /// Reads one record from index onward and returns the position after it. Each read passes
    /// index++, so it takes the element at the current position and then moves on by one. The order
    /// of these calls is therefore the record layout: moving, adding or removing one read shifts
    /// every later field in this record and every record read after it. For example, called with
    /// index 1, it reads elements 1 through 56 and returns 57.
    /// </summary>
    public int Init(  ISFSArray sfsa,int index)
    {
         // Stored first. getChannel_Data in Channel_Data_Control finds records by comparing
         // against this value.
         setID(sfsa.GetInt(index++));////0-ID
             
         setClassify(sfsa.GetInt(index++));////1-穴位所属体系

         // The first string position in the record. The sequence of GetInt and GetUtfString calls
         // has to follow the element types the server puts at each position.
         setName(sfsa.GetUtfString(index++));////2-穴位名字

         setType(sfsa.GetInt(index++));////3-穴位类型

         setMaxlevel(sfsa.GetInt(index++));////4-穴位上限

         // setInit writes the field named init. It is a separate member from this Init method
         // despite the similar name.
         setInit(sfsa.GetInt(index++));////5-未学习时的状态	0：不能点  1：可以点 2：可以看见 true:显示  false:不显示

         setOpen_way(sfsa.GetInt(index++));////6-开启方式

         setUpgrade_path(sfsa.GetInt(index++));////7-穴路升级
             
         // Kept as the raw string received; nothing in this class splits or checks it.
         setChannel_condition(sfsa.GetUtfString(index++));////8-穴路升级需要的同类穴路的条件

         setLevel_condition( sfsa.GetInt(index++));////9-学习穴位要求人物等级

         setXL_condition( sfsa.GetInt(index++));////10-学习穴位需要消耗的XL

         setGold_condition( sfsa.GetInt(index++));////11-学习穴位需要消耗的金币

         setTime_condition( sfsa.GetInt(index++));////12-点击后的学习需要消耗的时间

         setElse_condition( sfsa.GetInt(index++));////13-其他条件

         // The lower and upper success rates arrive as two separate ints, and they are stored as
         // given without being compared with each other.
         setMin_probability(sfsa.GetInt(index++));////14-基本成功率下限

         setMax_probability(sfsa.GetInt(index++));////15-基本成功率上限

         // Unlike the two rates just read, the crit chance arrives as a string and is stored
         // unparsed.
         setCritically_probability( sfsa.GetUtfString(index++));////16-暴击概率

         setFail_add_probability( sfsa.GetInt(index++));////17-失败每次增加的成功率

         // From here through setFlee, every stat bonus is read as one plain int per position.
         setAtk(sfsa.GetInt(index++));////18-增加攻击力按等级0-21级

         setDef(sfsa.GetInt(index++));////19-加防御力

         setHpadd(sfsa.GetInt(index++));////20-加生命

         setSpadd(sfsa.GetInt(index++));////21-加小宇宙

         setStr(sfsa.GetInt(index++));////22-增加力量

         setIntt(sfsa.GetInt(index++));////23-增加智力或灵力

         setMind(sfsa.GetInt(index++));////24-增加意志

         setVit(sfsa.GetInt(index++));////25-增加体质

         setMdef(sfsa.GetInt(index++));////26-加魔防

         setAddhp(sfsa.GetInt(index++));////27-加生命回复速度

         setAddsp(sfsa.GetInt(index++));////28-加小宇宙回复速度

         setNu(sfsa.GetInt(index++));////29-加无视防御等级

         setTuredef(sfsa.GetInt(index++));////30-真实伤害

         setTruedamage(sfsa.GetInt(index++));////31-基本伤害

         setDefdamage(sfsa.GetInt(index++));////32-防御伤害比例

         setWsdef(sfsa.GetInt(index++));////33-无视防御比例

         setSpeed1(sfsa.GetInt(index++));////34-加移动速度（尺寸）

         setSpeed2(sfsa.GetInt(index++));////35-加移动速度（散发）

         setSpeed3(sfsa.GetInt(index++));////36-加移动速度（圆区）

         // spa2 is read before spa1, so element 37 lands in spa2 and element 38 in spa1. Swapping
         // these two calls would exchange the two values.
         setSpa2(sfsa.GetInt(index++));////37-加小宇宙消耗0%

         setSpa1(sfsa.GetInt(index++));////38-加小宇宙消耗0%

         setCrt(sfsa.GetInt(index++));////39-加暴击

         setCrt1(sfsa.GetInt(index++));////40-基本暴击

         setHit(sfsa.GetInt(index++));////41-加命中

         setFlee(sfsa.GetInt(index++));////42-加闪避

         // This is the last int before a run of five string fields; the failure losses that follow
         // are all kept as strings.
         setReturm_nuber(sfsa.GetInt(index++));////43-返回的点数
         
         setFail_gold(sfsa.GetUtfString(index++));////44-失败损失  金币

         setFail_exp(sfsa.GetUtfString(index++));////45-失败损失  经验

         setFail_XW(sfsa.GetUtfString(index++));////46-失败损失  星魂

         setFail_goods_1(sfsa.GetUtfString(index++));////47-失败损失  道具1个

         setFail_goods_2(sfsa.GetUtfString(index++));////48-失败损失  道具2个
             
         // The description text is stored whole, as one string.
         setDescribe(sfsa.GetUtfString(index++));////49-说明
        
         // Energy_upper is read as an int between two string fields, another point where the read
         // type switches.
         setEnergy_upper (sfsa.GetInt(index++));////50-天赋能量恢复

         setChannel_condition_level (sfsa.GetUtfString(index++));////51-前置条件描述
             
         // connections holds the raw string; nothing here breaks it into individual links between
         // points.
         setConnections (sfsa.GetUtfString(index++));////52-点与点之间的连线
              
         // posX and posY are read as ints, X first, then Y.
         setPosX (sfsa.GetInt(index++));////53-横向
             
         setPosY (sfsa.GetInt(index++));////54-纵向

         // This is the last of the 56 reads. Its accessor pair, getInfoPos and setInfoPos, sits
         // near the top of the class rather than with the others.
         setInfoPos(sfsa.GetUtfString(index++));////55-信息框的位置

        // index now points one past this record's last element, which is exactly where the
        // caller's next record begins.
        return index;
    }

 


    /// <summary>
    /// Like every get/set pair in this class, these only return or assign the field, with no range,
    /// null or consistency check.
    /// </summary>
    public int getID()
    {
        return this.ID;
    }

    /// <summary>
    /// Changing ID after loading changes which lookup in Channel_Data_Control finds this record.
    /// </summary>
    public void setID( int iD) {
        this.ID = iD;
    }

    public int getClassify()
    {
        return this.classify;
    }

    public void setClassify( int classify) {
        this.classify = classify;
    }

    public string getName() {
        return this.name;
    }

    public void setName( string name) {
        this.name = name;
    }

    public int getType()
    {
        return this.type;
    }

    public void setType( int type) {
        this.type = type;
    }

    public int getMaxlevel()
    {
        return this.maxlevel;
    }

    public void setMaxlevel( int maxlevel) {
        this.maxlevel = maxlevel;
    }

    public int getInit()
    {
        return this.init;
    }

    public void setInit( int init) {
        this.init = init;
    }

    public int getOpen_way()
    {
        return this.open_way;
    }

    public void setOpen_way( int open_way) {
        this.open_way = open_way;
    }

    public int getUpgrade_path()
    {
        return this.upgrade_path;
    }

    public void setUpgrade_path( int upgrade_path) {
        this.upgrade_path = upgrade_path;
    }

    /// <summary>
    /// Returns the condition string as stored, or null if neither Init nor the setter has run.
    /// </summary>
    public string getChannel_condition()
    {
        return this.channel_condition;
    }

    public void setChannel_condition( string channel_condition) {
        this.channel_condition = channel_condition;
    }

    public int getLevel_condition() {
        return this.level_condition;
    }

    public void setLevel_condition( int level_condition) {
        this.level_condition = level_condition;
    }

    public int getXL_condition() {
        return this.XL_condition;
    }

    public void setXL_condition( int xL_condition) {
        this.XL_condition = xL_condition;
    }

    public int getGold_condition()
    {
        return this.gold_condition;
    }

    public void setGold_condition( int gold_condition) {
        this.gold_condition = gold_condition;
    }

    public int getTime_condition()
    {
        return this.time_condition;
    }

    public void setTime_condition( int time_condition) {
        this.time_condition = time_condition;
    }

    public int getElse_condition()
    {
        return this.else_condition;
    }

    public void setElse_condition( int else_condition) {
        this.else_condition = else_condition;
    }

    public int getMin_probability()
    {
        return this.min_probability;
    }

    public void setMin_probability( int min_probability) {
        this.min_probability = min_probability;
    }

    public int getMax_probability()
    {
        return this.max_probability;
    }

    public void setMax_probability( int max_probability) {
        this.max_probability = max_probability;
    }

    /// <summary>
    /// The caller gets the unparsed string and must convert it before using it as a number.
    /// </summary>
    public string getCritically_probability()
    {
        return this.critically_probability;
    }

    public void setCritically_probability( string critically_probability) {
        this.critically_probability = critically_probability;
    }

    public int getFail_add_probability()
    {
        return this.fail_add_probability;
    }

    public void setFail_add_probability( int fail_add_probability) {
        this.fail_add_probability = fail_add_probability;
    }

    public int getAtk()
    {
        return this.atk;
    }

    public void setAtk( int atk) {
        this.atk = atk;
    }

    public int getDef()
    {
        return this.def;
    }

    public void setDef( int def) {
        this.def = def;
    }

    public int getSpeed1()
    {
        return this.speed1;
    }

    public void setSpeed1( int speed1) {
        this.speed1 = speed1;
    }

    public int getHpadd()
    {
        return this.hpadd;
    }

    public void setHpadd( int hpadd) {
        this.hpadd = hpadd;
    }

    public int getSpadd()
    {
        return this.spadd;
    }

    public void setSpadd( int spadd) {
        this.spadd = spadd;
    }

    public int getStr()
    {
        return this.str;
    }

    public void setStr( int str) {
        this.str = str;
    }

    public int getIntt()
    {
        return this.intt;
    }

    public void setIntt( int intt) {
        this.intt = intt;
    }

    public int getMind()
    {
        return this.mind;
    }

    public void setMind( int mind) {
        this.mind = mind;
    }

    public int getVit()
    {
        return this.vit;
    }

    public void setVit( int vit) {
        this.vit = vit;
    }

    public int getMdef()
    {
        return this.mdef;
    }

    public void setMdef( int mdef) {
        this.mdef = mdef;
    }

    public int getAddhp()
    {
        return this.addhp;
    }

    public void setAddhp( int addhp) {
        this.addhp = addhp;
    }

    public int getAddsp()
    {
        return this.addsp;
    }

    public void setAddsp( int addsp) {
        this.addsp = addsp;
    }

    public int getNu()
    {
        return this.nu;
    }

    public void setNu( int nu) {
        this.nu = nu;
    }

    public int getTuredef()
    {
        return this.turedef;
    }

    public void setTuredef( int turedef) {
        this.turedef = turedef;
    }

    public int getTruedamage()
    {
        return this.truedamage;
    }

    public void setTruedamage( int truedamage) {
        this.truedamage = truedamage;
    }

    public int getDefdamage()
    {
        return this.defdamage;
    }

    public void setDefdamage( int defdamage) {
        this.defdamage = defdamage;
    }

    public int getWsdef()
    {
        return this.wsdef;
    }

    public void setWsdef( int wsdef) {
        this.wsdef = wsdef;
    }

    public int getSpeed2()
    {
        return this.speed2;
    }

    public void setSpeed2( int speed2) {
        this.speed2 = speed2;
    }

    public int getSpeed3()
    {
        return this.speed3;
    }

    public void setSpeed3( int speed3) {
        this.speed3 = speed3;
    }

    public int getSpa2()
    {
        return this.spa2;
    }

    public void setSpa2( int spa2) {
        this.spa2 = spa2;
    }

    public int getSpa1()
    {
        return this.spa1;
    }

    public void setSpa1( int spa1) {
        this.spa1 = spa1;
    }

    public int getCrt()
    {
        return this.crt;
    }

    public void setCrt( int crt) {
        this.crt = crt;
    }

    public int getCrt1()
    {
        return this.crt1;
    }

    public void setCrt1( int crt1) {
        this.crt1 = crt1;
    }

    public int getHit()
    {
        return this.hit;
    }

    public void setHit( int hit) {
        this.hit = hit;
    }

    public int getFlee()
    {
        return this.flee;
    }

    public void setFlee( int flee) {
        this.flee = flee;
    }

    public int getReturm_nuber()
    {
        return this.returm_nuber;
    }

    public void setReturm_nuber( int returm_nuber) {
        this.returm_nuber = returm_nuber;
    }

    /// <summary>
    /// The failure-loss getters return strings exactly as Init stored them, so any amount inside
    /// must be parsed by the caller.
    /// </summary>
    public string getFail_gold()
    {
        return this.fail_gold;
    }

    public void setFail_gold( string fail_gold) {
        this.fail_gold = fail_gold;
    }

    public string getFail_exp() {
        return this.fail_exp;
    }

    public void setFail_exp( string fail_exp) {
        this.fail_exp = fail_exp;
    }

    public string getFail_XW() {
        return this.fail_XW;
    }

    public void setFail_XW( string fail_XW) {
        this.fail_XW = fail_XW;
    }

    public string getFail_goods_1()
    {
        return this.fail_goods_1;
    }

    public void setFail_goods_1( string fail_goods_1) {
        this.fail_goods_1 = fail_goods_1;
    }

    public string getFail_goods_2()
    {
        return this.fail_goods_2;
    }

    public void setFail_goods_2( string fail_goods_2) {
        this.fail_goods_2 = fail_goods_2;
    }

    public string getDescribe()
    {
        return this.describe;
    }

    public void setDescribe( string describe) {
        this.describe = describe;
    }

    public int getEnergy_upper()
    {
        return this.Energy_upper;
    }

    /// <summary>
    /// Assigns the capitalised field Energy_upper. No this. is needed because the parameter name
    /// differs from the field only in case.
    /// </summary>
    public void setEnergy_upper( int energy_upper) {
        Energy_upper = energy_upper;
    }

    public string getChannel_condition_level()
    {
        return this.channel_condition_level;
    }

    public void setChannel_condition_level( string channel_condition_level) {
        this.channel_condition_level = channel_condition_level;
    }

    /// <summary>
    /// Returns the raw link string; turning it into connections between points is left to the
    /// caller.
    /// </summary>
    public string getConnections()
    {
        return this.connections;
    }

    public void setConnections( string connections) {
        this.connections = connections;
    }

    public int getPosX()
    {
        return this.posX;
    }

    public void setPosX( int posX) {
        this.posX = posX;
    }

    public int getPosY()
    {
        return this.posY;
    }

    public void setPosY( int posY) {
        this.posY = posY;
    }
}
