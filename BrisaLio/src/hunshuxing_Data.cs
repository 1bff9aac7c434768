/*
 * Holds one row of thirty-one values: ids and names, rank and kind, seventeen float stats, a
 * description, a drop level and a few more fields. init fills them from an ISFSArray in a fixed
 * order and returns the index just past the last value, so hunshuxing_Data_Control can read rows
 * back to back. The name methods build display text by colouring the name with an entry from
 * Const.item_rank_colors picked by Rank and adding a rank label from Z_Tools.ui_chars_get.
 * yangchengZoumadeng puts that coloured name into an announcement sent through MessageManager.
 */
using UnityEngine;

using LitJson;
using Sfs2X.Entities.Data;

public class hunshuxing_Data
{
    /// <summary>
    /// The key hunshuxing_Data_Control matches in its ID lookups.
    /// </summary>
    private int ID;
    private string Name;
    private string Resource1;
    private string born;
    /// <summary>
    /// Used as an index into Const.item_rank_colors and formatted as two digits into a label key,
    /// so it must be a valid index for that collection.
    /// </summary>
    private int Rank;
    private int Kind;
    private int Binding;
    private int Price;
    private float str=0;
    private float intt = 0;
    private float mind;
    private float vit;
    private float def;
    private float mdef;
    private float addhp;
    private float addsp;
    /// <summary>
    /// Returned by hunshuxing_Data_Control.getAbsolute_damage.
    /// </summary>
    private float truedamage;
    private float crt;
    /// <summary>
    /// Returned by hunshuxing_Data_Control.getHit_rate.
    /// </summary>
    private float hit;
    private float flee;
    private float turedef;
    private float defdamage;
    private float wsdef;
    private float crt1;
    private float nu;
    private string Describe;
    /// <summary>
    /// Matched by hunshuxing_Data_Control.getSoulByDropLv.
    /// </summary>
    private int droplv;
    private int kind1;
    private string buyprice;
    private string Source;
    /// <summary>
    /// The last value init reads.
    /// </summary>
    private int Maxnum;
    
     
    /// <summary>
    /// Reads eight values (an int, three strings, four ints), then seventeen floats, then a string,
    /// two ints, two strings and an int. The types must match the sender slot for slot; starting at
    /// index 0 returns 31.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        this.setID(sfsa.GetInt(index++));
        this.setName(sfsa.GetUtfString(index++));
        this.setResource1(sfsa.GetUtfString(index++));
        this.setBorn(sfsa.GetUtfString(index++));
        this.setRank(sfsa.GetInt(index++));
        this.setKind(sfsa.GetInt(index++));
        this.setBinding(sfsa.GetInt(index++));
        this.setPrice(sfsa.GetInt(index++));
        // The seventeen float stats start here and run through setNu.
        this.setStr(sfsa.GetFloat(index++));
        this.setIntt(sfsa.GetFloat(index++));
        this.setMind(sfsa.GetFloat(index++));
        this.setVit(sfsa.GetFloat(index++));
        this.setDef(sfsa.GetFloat(index++));
        this.setMdef(sfsa.GetFloat(index++));
        this.setAddhp(sfsa.GetFloat(index++));
        this.setAddsp(sfsa.GetFloat(index++));
        this.setTruedamage(sfsa.GetFloat(index++));
        this.setCrt(sfsa.GetFloat(index++));
        this.setHit(sfsa.GetFloat(index++));
        this.setFlee(sfsa.GetFloat(index++));
        this.setTuredef(sfsa.GetFloat(index++));
        this.setDefdamage(sfsa.GetFloat(index++));
        this.setWsdef(sfsa.GetFloat(index++));
        this.setCrt1(sfsa.GetFloat(index++));
        this.setNu(sfsa.GetFloat(index++));
        this.setDescribe(sfsa.GetUtfString(index++));
        this.setDroplv(sfsa.GetInt(index++));
        this.setKind1(sfsa.GetInt(index++));
        this.setBuyprice(sfsa.GetUtfString(index++));
        this.setSource(sfsa.GetUtfString(index++));
        this.setMaxnum(sfsa.GetInt(index++));
        
        return index;
    }

    public int getMaxnum()
    {
        return Maxnum;
    }
    public void setMaxnum(int maxnum)
    {
        Maxnum = maxnum;
    }
    public string getSource()
    {
        return Source;
    }
    public void setSource(string source)
    {
        Source = source;
    }
    
    public string getBorn()
    {
        return born;
    }
     public void setBorn(string born)
    {
        this.born= born;
    }
    public int getID()
    {
        return ID;
    }
    public void setID(int iD)
    {
        ID = iD;
    }
    /// <summary>
    /// With colour the result is colour prefix + Name + "(" + rank label + ")[-]"; without colour
    /// it is only Name + "(" + rank label + ")". Because of the "d2" format, Rank 3 looks up the
    /// label key "hunrank_03".
    /// </summary>
    public string getName(bool isNeedColor = true)
    {
        string yin_name = string.Empty;

        if (isNeedColor)
        {
            // The "[-]" after the label pairs with the colour prefix taken from item_rank_colors
            // at this Rank.
            yin_name = Const.item_rank_colors[this.getRank()] + Name + "(" + Z_Tools.ui_chars_get("hunrank_" + this.getRank().ToString("d2")) + ")[-]";
        }
        else
        {
            yin_name = Name + "(" + Z_Tools.ui_chars_get("hunrank_" + this.getRank().ToString("d2")) + ")";
        }

        return yin_name;
    }

    /// <summary>
    /// 在魂珠名称中加入等级
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public string GetHunshuxingName(int lv)
    {
        // Always coloured. The text matches getName(true) except that "Lv." and the level sit
        // between ")" and "[-]", so rank 2 and lv 5 end in ")Lv.5[-]" after the label for
        // "hunrank_02".
        string yin_name = Const.item_rank_colors[this.getRank()] + Name + "(" + Z_Tools.ui_chars_get("hunrank_" + this.getRank().ToString("d2")) + ")Lv."
                          + lv.ToString() + "[-]";
        return yin_name;
    }
    public void setName(string name)
    {
        Name = name;
    }
    public string getResource1()
    {
        return Resource1;
    }
    public void setResource1(string resource1)
    {
        Resource1 = resource1;
    }
    public int getRank()
    {
        return Rank;
    }
    public void setRank(int rank)
    {
        Rank = rank;
    }
    public int getKind()
    {
        return Kind;
    }
    public void setKind(int kind)
    {
        Kind = kind;
    }
    public int getBinding()
    {
        return Binding;
    }
    public void setBinding(int binding)
    {
        Binding = binding;
    }
    public int getPrice()
    {
        return Price;
    }
    public void setPrice(int price)
    {
        Price = price;
    }
    public float getStr()
    {
        return str;
    }
    public void setStr(float str)
    {
        this.str = str;
    }
    public float getIntt()
    {
        return intt;
    }
    public void setIntt(float intt)
    {
        this.intt = intt;
    }
    public float getMind()
    {
        return mind;
    }
    public void setMind(float mind)
    {
        this.mind = mind;
    }
    public float getVit()
    {
        return vit;
    }
    public void setVit(float vit)
    {
        this.vit = vit;
    }
    public float getDef()
    {
        return def;
    }
    public void setDef(float def)
    {
        this.def = def;
    }
    public float getMdef()
    {
        return mdef;
    }
    public void setMdef(float mdef)
    {
        this.mdef = mdef;
    }
    public float getAddhp()
    {
        return addhp;
    }
    public void setAddhp(float addhp)
    {
        this.addhp = addhp;
    }
    public float getAddsp()
    {
        return addsp;
    }
    public void setAddsp(float addsp)
    {
        this.addsp = addsp;
    }
    public float getTruedamage()
    {
        return truedamage;
    }
    public void setTruedamage(float truedamage)
    {
        this.truedamage = truedamage;
    }
    public float getCrt()
    {
        return crt;
    }
    public void setCrt(float crt)
    {
        this.crt = crt;
    }
    public float getHit()
    {
        return hit;
    }
    public void setHit(float hit)
    {
        this.hit = hit;
    }
    public float getFlee()
    {
        return flee;
    }
    public void setFlee(float flee)
    {
        this.flee = flee;
    }
    public float getTuredef()
    {
        return turedef;
    }
    public void setTuredef(float turedef)
    {
        this.turedef = turedef;
    }
    public float getDefdamage()
    {
        return defdamage;
    }
    public void setDefdamage(float defdamage)
    {
        this.defdamage = defdamage;
    }
    public float getWsdef()
    {
        return wsdef;
    }
    public void setWsdef(float wsdef)
    {
        this.wsdef = wsdef;
    }
    public float getCrt1()
    {
        return crt1;
    }
    public void setCrt1(float crt1)
    {
        this.crt1 = crt1;
    }
    public float getNu()
    {
        return nu;
    }
    public void setNu(float nu)
    {
        this.nu = nu;
    }
    public string getDescribe()
    {
        return Describe;
    }
    public void setDescribe(string describe)
    {
        Describe = describe;
    }
    public int getDroplv()
    {
        return droplv;
    }
    public void setDroplv(int droplv)
    {
        this.droplv = droplv;
    }
    public int getKind1()
    {
        return kind1;
    }
    public void setKind1(int kind1)
    {
        this.kind1 = kind1;
    }
    public string getBuyprice()
    {
        return buyprice;
    }
    public void setBuyprice(string buyprice)
    {
        this.buyprice = buyprice;
    }
    /// <summary>
    /// Only levels of 12 and above send anything. At lv 11 the method returns without sending. At
    /// lv 12 it builds a congratulation line from the player's coloured name, the level and this
    /// row's coloured name, and passes it to SendWordMessage with 3 as the second argument.
    /// </summary>
    public void yangchengZoumadeng(int lv)
    {
        if (12 <= lv)
        {
                string showstr = "恭喜玩家";
                showstr += MessageManager.GetColorSelfName();
                showstr += "养成了"+lv.ToString()+"级";
                // getName(true) makes the announced name carry its rank colour and label.
                showstr += getName(true);
                showstr += "，镶嵌后属性及战力将是质的飞跃";
                MessageManager.getInstants().SendWordMessage(showstr, 3);
        }

    }


}
