/*
 * Keeps a running total for each character stat and writes the totals as "text:value" into
 * UILabels. Each total changes only through a paired add and minus method that adds or subtracts a
 * delta. Totals start at zero and have no bounds, so a minus with no earlier add leaves a negative
 * value. displayRoleInfo reads the totals through the getters, except attack, which it takes from
 * the player info.
 */
using UnityEngine;

public class S_Roleattribute : MonoBehaviour
{
   
  
    public UILabel gongji;
    public UILabel fangyu;
    public UILabel qixue;
    public UILabel xueliang;
    public UILabel sudu;
    public UILabel qiliang;
    public UILabel lidao;
    public UILabel nianli;
    public UILabel yizhi;
    public UILabel tizhi;

    public UILabel xueliangHuiFuiLabel;
    public UILabel qiliangHuiFuiLabel;
    public UILabel jiNengFangYuLabel;
    public UILabel wuLiFangYuLabel;
    public UILabel yiDongSpeedLabel;
    public UILabel gongJiSpeedLabel;
    public UILabel sifangSpeedLabel;
    public UILabel NuLabel;

    public UILabel BaoLabel;
    public UILabel BaoShangLabel;
    public UILabel JinZhunLabel;
    
    /// <summary>
    /// Tracked by add/minusRoleGongji and returned by getRoleGongji, but displayRoleInfo shows
    /// getAtk1 from the player info instead.
    /// </summary>
    private int gongjiAttribute;
    

    private float xueliangHuiFuiLv;
 
    private float qiliangHuiFuLv;


    private float jiNengFangYu;

  
    private float wuLiFangYu;

   
    private float yiDongSpeed;

    private float gongJiSpeed;

    private float sifangSpeed;

    private float Nu;

    /// <summary>
    /// Kept apart from BaoJiLv; only BaoJiLv reaches BaoLabel.
    /// </summary>
    private float Bao;

    private float BaoShang;

    private float JinZhun;

    private int fangyuAttribute;

    private int RoleQixue;

    private int RoleSude;

    private int RoleQiliang;

    private int RoleLidao;

    private int RoleNianli;

    private int RoleYizhi;

    private int RoleTizhi;

    /// <summary>
    /// Has add, minus and get methods but no label in displayRoleInfo.
    /// </summary>
    private float Rolejinengkangxing;

    private float BaoJiLv;


    /// <summary>
    /// Each label gets its key's text from ui_chars_get, a colon, then the value; floats use
    /// default formatting, so key text "X" with 1.5 gives "X:1.5". The add and minus methods never
    /// touch the labels, so this must be called again after stats change for the screen to show
    /// them.
    /// </summary>
    public void displayRoleInfo()
    {
        gongji.text = Z_Tools.ui_chars_get("gongji") + ":" + Z_Player_Manager.getInstants().getPlayeInfo().getAtk1();
        fangyu.text = Z_Tools.ui_chars_get("fangyu") + ":" + getRoleFangyu();
        sudu.text = Z_Tools.ui_chars_get("sudu") + ":" + getRoleSudu();
        qixue.text = Z_Tools.ui_chars_get("qixue") + ":" + getRoleQixue();
        qiliang.text = Z_Tools.ui_chars_get("qiliang") + ":" + getRoleQiliang();
        lidao.text = Z_Tools.ui_chars_get("lidao") + ":" + getRoleLidao();
        nianli.text = Z_Tools.ui_chars_get("nianli") + ":" + getRoleNianli();
        yizhi.text = Z_Tools.ui_chars_get("yizhi") + ":" + getRoleYizhi();
        tizhi.text = Z_Tools.ui_chars_get("tizhi") + ":" + getRoleTizhi();

        xueliangHuiFuiLabel.text = Z_Tools.ui_chars_get("xuelianghuifulv") + ":" + getXueliangHuiFuiLv();
        qiliangHuiFuiLabel.text =  Z_Tools.ui_chars_get("qilianghuifulv") + ":" + getQiLianghuifulv();
        jiNengFangYuLabel.text = Z_Tools.ui_chars_get("zhuangbeijinengfangyu") + ":" + getzhuangBeiJiNengFangYu();
        wuLiFangYuLabel.text =Z_Tools.ui_chars_get("zhuangbeiwulifangyu") + ":" + getWuLiFangYu();
        yiDongSpeedLabel.text = Z_Tools.ui_chars_get("yidongsudu") + ":" + getYiDongSpeed();
        gongJiSpeedLabel.text = Z_Tools.ui_chars_get("gongjisudu") + ":" + getgongjisudu();
        sifangSpeedLabel.text = Z_Tools.ui_chars_get("shifangsudu") + ":" + getshifangsudu();
        NuLabel.text = Z_Tools.ui_chars_get("nu") + ":" + getNu();
        BaoLabel.text = Z_Tools.ui_chars_get("baojilv") + ":" + getBaoJiLv();
        BaoShangLabel.text = Z_Tools.ui_chars_get("baojishanghai") + ":" + getbaojishanghai();
        JinZhunLabel.text = Z_Tools.ui_chars_get("mingzhonglv") + ":" + getmingzhonglv();
    }

    public int getRoleGongji()
    {
        
        return this.gongjiAttribute;
    }

    /// <summary>
    /// The delta is added with C#'s default unchecked int arithmetic, so a very large total wraps
    /// around; adding 30 and then calling minusRoleGongji with 10 leaves 20.
    /// </summary>
    public void addRoleGongji(int gongji)
    {
        this.gongjiAttribute += gongji;
    }
    public void minusRoleGongji(int gongji)
    {
        this.gongjiAttribute -= gongji;
    }
 
    /// <summary>
    /// Feeds getRoleFangyu, which displayRoleInfo shows on the fangyu label.
    /// </summary>
    public void addRoleFangyu(int fangyuAttribute)
    {
        this.fangyuAttribute += fangyuAttribute;
    }

         public void minusRoleFangyu(int fangyuAttribute)
    {
        this.fangyuAttribute -= fangyuAttribute;
    }

     public int getRoleFangyu()
    {
        return this.fangyuAttribute;
    }

     /// <summary>
     /// Total behind getRoleQixue and the qixue label.
     /// </summary>
     public void addRoleQixue(int RoleQixue)
     {
         this.RoleQixue += RoleQixue;
     }

     public void minusRoleQixue(int RoleQixue)
     {
         this.RoleQixue -= RoleQixue;
     }

     public int getRoleQixue()
     {
         return this.RoleQixue;
     }

     /// <summary>
     /// Writes RoleSude, which getRoleSudu returns for the sudu label.
     /// </summary>
     public void addRoleSude(int RoleSude)
     {
         this.RoleSude += RoleSude;
     }
     public void minusRoleSude(int RoleSude)
     {
         this.RoleSude -= RoleSude;
     }

     public int getRoleSudu()
     {
         return this.RoleSude;
     }

     /// <summary>
     /// Total behind getRoleQiliang and the qiliang label.
     /// </summary>
     public void addRoleQiliang(int RoleQiliang)
     {
         this.RoleQiliang += RoleQiliang;
     }

     public void minusRoleQiliang(int RoleQiliang)
     {
         this.RoleQiliang -= RoleQiliang;
     }

     public int getRoleQiliang()
     {
         return this.RoleQiliang;
     }

     public int getRoleLidao()
     {
         return this.RoleLidao;
     }
     
     /// <summary>
     /// Total behind getRoleLidao and the lidao label.
     /// </summary>
     public void addRoleLidao(int RoleLidao)
     {
         this.RoleLidao += RoleLidao;
     }

     public void minusRoleLidao(int RoleLidao)
     {
         this.RoleLidao -= RoleLidao;
     }

     /// <summary>
     /// Total behind getRoleNianli and the nianli label.
     /// </summary>
     public void addRoleNianli(int RoleNianli)
     {
         this.RoleNianli += RoleNianli;
     }

     public void minusRoleNianli(int RoleNianli)
     {
         this.RoleNianli -= RoleNianli;
     }

     public int getRoleNianli()
     {
         return this.RoleNianli;
     }

     /// <summary>
     /// Total behind getRoleYizhi and the yizhi label.
     /// </summary>
     public void addRoleYizhi(int RoleYizhi)
     {
         this.RoleYizhi += RoleYizhi;
     }

     public void minusRoleYizhi(int RoleYizhi)
     {
         this.RoleYizhi -= RoleYizhi;
     }

     public int getRoleYizhi()
     {
         return this.RoleYizhi;
     }

     /// <summary>
     /// Total behind getRoleTizhi and the tizhi label.
     /// </summary>
     public void addRoleTizhi(int RoleTizhi)
     {
         this.RoleTizhi += RoleTizhi;
     }

     public void minusRoleTizhi(int RoleTizhi)
     {
         this.RoleTizhi -= RoleTizhi;
     }

     public int getRoleTizhi()
     {
         return this.RoleTizhi;
     }
     /// <summary>
     /// Float total; deltas like 0.1 can leave small rounding remainders after matching add and
     /// minus calls.
     /// </summary>
     public void addRolejinengkangxing(float Rolejinengkangxing)
     {
         this.Rolejinengkangxing += Rolejinengkangxing;
     }

     public void minusRolejinengkangxing(float Rolejinengkangxing)
     {

         this.Rolejinengkangxing -= Rolejinengkangxing;
     }

     public float getRoleJinengkangxing()
     {
         return Rolejinengkangxing;
     }

     /// <summary>
     /// Returns the text for the given key and reads no stat of this class.
     /// </summary>
     public  string getRoleName(string name)
     {
         return Z_Tools.ui_chars_get( name);
     }

     /// <summary>
     /// Returns the fixed value 60, whatever the stats are.
     /// </summary>
     public  int getRoleGrade()
     {
         return 60;
     }

     /// <summary>
     /// Float total shown on xueliangHuiFuiLabel through getXueliangHuiFuiLv.
     /// </summary>
     public void addXueliangHuiFuiLv(float xueliangHuiFuiLv)
     {
         this.xueliangHuiFuiLv += xueliangHuiFuiLv;
     }

     public void minusXueliangHuiFuiLv(float xueliangHuiFuiLv)
     {
         this.xueliangHuiFuiLv -= xueliangHuiFuiLv;
     }

     public float getXueliangHuiFuiLv()
     {
         return this.xueliangHuiFuiLv;
     }

     /// <summary>
     /// Total shown on qiliangHuiFuiLabel through getQiLianghuifulv.
     /// </summary>
     public void addQiLianghuifulv(float qiliangHuiFuLv)
     {
         this.qiliangHuiFuLv += qiliangHuiFuLv;
     }

     public void minusQiLianghuifulv(float qiliangHuiFuLv)
     {
         this.qiliangHuiFuLv -= qiliangHuiFuLv;
     }

     public float getQiLianghuifulv()
     {
         return this.qiliangHuiFuLv ;
     }

     /// <summary>
     /// Total shown on jiNengFangYuLabel through getzhuangBeiJiNengFangYu.
     /// </summary>
     public void addzhuangBeiJiNengFangYu(float jiNengFangYu)
     {
         this.jiNengFangYu += jiNengFangYu;
     }

     public void minuszhuangBeiJiNengFangYu(float jiNengFangYu)
     {
         this.jiNengFangYu -= jiNengFangYu;
     }

     public float getzhuangBeiJiNengFangYu()
     {
         return this.jiNengFangYu;
     }

     /// <summary>
     /// Total shown on wuLiFangYuLabel through getWuLiFangYu.
     /// </summary>
     public void addWuLiFangYu(float wuLiFangYu)
     {
         this.wuLiFangYu += wuLiFangYu;
     }

     public void minusWuLiFangYu(float wuLiFangYu)
     {
         this.wuLiFangYu -= wuLiFangYu;
     }
     public float getWuLiFangYu()
     {
         return this.wuLiFangYu;
     }
     /// <summary>
     /// Paired with minusDongSpeed; both change yiDongSpeed, shown on yiDongSpeedLabel.
     /// </summary>
     public void addyiDongSpeed(float yiDongSpeed)
     {
         this.yiDongSpeed += yiDongSpeed;
     }

     public void minusDongSpeed(float yiDongSpeed)
     {
         this.yiDongSpeed -= yiDongSpeed;
     }

     public float getYiDongSpeed()
     {
         return this.yiDongSpeed;
     }

     /// <summary>
     /// Total shown on gongJiSpeedLabel through getgongjisudu.
     /// </summary>
     public void addgongjisudu(float gongJiSpeed)
     {
         this.gongJiSpeed += gongJiSpeed;
     }

     public void minusgongjisudu(float gongJiSpeed)
     {
         this.gongJiSpeed -= gongJiSpeed;
     }

     public float getgongjisudu()
     {
         return this.gongJiSpeed;
     }

     /// <summary>
     /// Changes sifangSpeed, which getshifangsudu returns for sifangSpeedLabel.
     /// </summary>
     public void addShiFangSudu(float sifangSpeed)
     {
         this.sifangSpeed += sifangSpeed;
     }

     public void minusShiFangSudu(float sifangSpeed)
     {
         this.sifangSpeed -= sifangSpeed;
     }

     public float getshifangsudu()
     {
         return this.sifangSpeed;
     }

     /// <summary>
     /// Total shown on NuLabel through getNu.
     /// </summary>
     public void addNu(float Nu)
     {
         this.Nu += Nu;
     }

     public void minusNu(float Nu)
     {
         this.Nu -= Nu;
     }

     public float getNu()
     {
         return this.Nu;
     }

     /// <summary>
     /// Bao is returned by getBao but is not shown on any label in displayRoleInfo.
     /// </summary>
     public void addBao(float Bao)
     {
         this.Bao += Bao;
     }

     public void minusBao(float Bao)
     {
         this.Bao -= Bao;
     }

     public float getBao()
     {
         return this.Bao;
     }


     /// <summary>
     /// This value, not Bao, is what BaoLabel displays.
     /// </summary>
     public float getBaoJiLv()
     {
         return this.BaoJiLv;
     }

     public void addBaoJiLv(float BaoJilv)
     {
         this.BaoJiLv += BaoJilv;
     }

     public void minusBaoJiLv(float BaoJilv)
     {
         this.BaoJiLv -= BaoJilv;
     }

     /// <summary>
     /// Changes BaoShang, which getbaojishanghai returns for BaoShangLabel.
     /// </summary>
     public void addBaoJiShangHai(float BaoShang)
     {
         this.BaoShang += BaoShang;
     }

     public void minusBaoJiShangHai(float BaoShang)
     {
         this.BaoShang -= BaoShang;
     }

     public float getbaojishanghai()
     {
         return this.BaoShang;
     }

     /// <summary>
     /// Changes JinZhun, which getmingzhonglv returns for JinZhunLabel.
     /// </summary>
     public void addMingZhongLV(float JinZhun)
     {
         this.JinZhun += JinZhun;
     }

     public void minusMingZhongLV(float JinZhun)
     {
         this.JinZhun -= JinZhun;
     }

     public float getmingzhonglv()
     {
         return this.JinZhun;
     }
}
