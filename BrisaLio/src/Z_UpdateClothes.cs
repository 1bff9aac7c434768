/*
 * Unity component that keeps a character's clothes and equipment lists and hands them to the
 * sibling Z_Clothes for drawing. Redraws are deferred: SetAllMyEquipClothes and
 * StartUpdateOneClothes only record flags and arguments. Update applies them on the next frame and
 * clears the flags, so several requests in one frame collapse into one that uses the latest
 * values. Each Init method fills the lists from a player manager, from given lists, or from
 * main-menu attribute data, then requests a full redraw.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Z_Clothes))]
public class Z_UpdateClothes : MonoBehaviour
{
    public ArrayList clother_list = new ArrayList();
    public ArrayList equip_list = new ArrayList();
    public Z_Clothes clothes_manager;
    private Z_Player_Manager player_manager;
    public int profession;
    public int player_zhuanzhi_num;
    private Transform myTransform;
    private Transform MainBone_tran;
    private bool isWeaponLogoActive;
    private Color WeaponLogoColor;
    private bool isUpdateOneMyClothes;
    private int one_clothes_profession;
    private itemObject one_clothes_io;
    private int one_clothes_part_index;
    private bool isNeedShadow;
    public bool isUpdateMyClothes;
    public int tao;
    public int hao;
    public bool isUpdateTempClothese;

    private void Start()
    {

    }
    /// <summary>
    /// A positive m_profession overrides the player's own profession; the default -1, or 0, falls
    /// back to the player info. The player manager's lists are stored directly in the fields.
    /// </summary>
    public void InitMyClothes(Z_Player_Manager m_player_manager, int m_profession = -1, bool isTrailer = false)
    {
        player_manager = m_player_manager;
        if (m_profession > 0)
        {
            profession = m_profession;
        }
        else
        {
            profession = player_manager.getPlayeInfo().getProfession();
        }
        clother_list = player_manager.GetClothesList();
        equip_list = player_manager.GetEquipList();
        player_zhuanzhi_num = player_manager.getPlayeInfo().getZhuanzhi_num();
        clothes_manager = GetComponent<Z_Clothes>();
        SetAllMyEquipClothes();
        // For trailers it loads an animator controller matching the profession; if none matches or
        // loading yields nothing, the existing controller stays, and "stand01" plays either way.
        if (isTrailer)
        {
            MainBone_tran = transform.FindChild("MainBone");
            Animator m_MainBone_anim = MainBone_tran.GetComponent<Animator>();
            RuntimeAnimatorController RunAniController = null;
            if (profession == Const.PLAYER_KIND_CK)
            {
                RunAniController = Resources.Load("Prefabs/Actor/AnimatorController/ChikuangController") as RuntimeAnimatorController;
            }
            else if (profession == Const.PLAYER_KIND_XSS)
            {
                RunAniController = Resources.Load("Prefabs/Actor/AnimatorController/Xingshushi01Controller") as RuntimeAnimatorController;
            }
            else if (profession == Const.PLAYER_KIND_MX)
            {
                RunAniController = Resources.Load("Prefabs/Actor/AnimatorController/MoxiaController") as RuntimeAnimatorController;
            }
            if (RunAniController != null)
            {
                m_MainBone_anim.runtimeAnimatorController = RunAniController;
            }
            m_MainBone_anim.Play("stand01");
        }
    }
    public void InitMyClothes(int m_profession, ArrayList m_clother_list, ArrayList m_equip_list, int m_zhuanzhi_num)
    {
        profession = m_profession;
        clother_list = m_clother_list;
        equip_list = m_equip_list;
        player_zhuanzhi_num = m_zhuanzhi_num;
        clothes_manager = GetComponent<Z_Clothes>();
        SetAllMyEquipClothes(false);
    }

    public void InitMainMenuClothes(int m_profession, ArrayList equip_atrribute_list, int m_zhuanzhi_num)
    {
        // Both lists are cleared in place, so list objects assigned by an earlier Init are emptied
        // too; a null attribute list then returns with no redraw requested.
        equip_list.Clear();
        clother_list.Clear();
        profession = m_profession;
        if(equip_atrribute_list==null)
            return;
        for (int i = 0; i < equip_atrribute_list.Count; i++)
        {
            Z_Equip_Atrribute cEA = (Z_Equip_Atrribute)equip_atrribute_list[i];
            int part = cEA.getPart();
            itemObject temp_clother = new itemObject();
            // Entries with id -1 become null placeholders, so every slot keeps its position.
            if (cEA.getId() != -1)
            {
                temp_clother.InitMainMenuEquip(cEA);
            }
            else if (cEA.getId() == -1)
            {
                temp_clother = null;
            }
            // Position decides the list: 0 to 10 go to equip_list, 11 to 21 go to clother_list,
            // and later entries are dropped, so 22 entries give 11 each.
            if (i >= 0 && i <= 10)
            {//武器
                equip_list.Add(temp_clother);
            }
            else if (i >= 11 && i <= 21)
            {//衣服
                clother_list.Add(temp_clother);
            }
        }
        player_zhuanzhi_num = m_zhuanzhi_num;
        Z_Tools.DebugLog("init main menu clothes");
        clothes_manager = GetComponent<Z_Clothes>();
        SetAllMyEquipClothes();
    }

    /// <summary>
    /// Caches the transform and MainBone on first use, then tints the first material of each active
    /// direct child whose name ends in "00"; Renderer.materials returns per-renderer instances.
    /// </summary>
    public void UpdateWeaponLogo()
    {
        if (myTransform == null)
        {
            myTransform = transform;
            MainBone_tran = myTransform.FindChild("MainBone");
        }

        foreach (Transform tran in MainBone_tran)
        {
            if (tran.gameObject.activeSelf == false)
                continue;
            if (tran.name.EndsWith("00"))
            {//衣服才能改颜色
                SkinnedMeshRenderer sr = tran.GetComponent<SkinnedMeshRenderer>();
                if (sr != null)
                {
                    if (sr.materials.Length > 0)
                    {
                        Material m_mat = sr.materials[0];
                        if (isWeaponLogoActive)
                        {
                            m_mat.SetColor("_ColorTint", WeaponLogoColor);
                        }
                        else
                        {
                            m_mat.SetColor("_ColorTint", Color.black);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only records the arguments; a second call before the next Update replaces the first.
    /// </summary>
    public void StartUpdateOneClothes(int profession, itemObject io, int m_part_index)
    {
        isUpdateOneMyClothes = true;
        one_clothes_profession = profession;
        one_clothes_io = io;
        one_clothes_part_index = m_part_index;
    }
    public void UpdateOneMyClothes()
    {
        if (isUpdateOneMyClothes == true)
        {
            SetOneMyClothes(one_clothes_profession, one_clothes_io, one_clothes_part_index);
            isUpdateOneMyClothes = false;
        }
    }
    
    /// <summary>
    /// A null io or null Data skips straight to HideHair. Otherwise the surface string is split
    /// into ints, and for part 11 its first value selects an effect index; unlisted values select
    /// none.
    /// </summary>
    public void SetOneMyClothes(int profession, itemObject io, int m_part_index)
    {
        if (io != null && io.Data != null)
        {
            Z_Equip_data zeq = (Z_Equip_data)io.Data;
            int[] surfaces = Z_Tools.SplitStringToIntArray(zeq.getSurface());
            if (zeq.getPart() == 11)
            {//翅膀
                if (surfaces[0] == 1904)
                {//羽翼·无影翅
                    clothes_manager.my_collider_manager.ShowChiBang(0);
                }
                else if (surfaces[0] == 1901)
                {//灵组
                    clothes_manager.my_collider_manager.ShowChiBang(1);
                }
                else if (surfaces[0] == 1900)
                {//光辉翅膀
                    clothes_manager.my_collider_manager.ShowChiBang(2);
                }
                else if (surfaces[0] == 1902)
                {//羽翼·御风翼
                    clothes_manager.my_collider_manager.ShowChiBang(3);
                }
                else if (surfaces[0] == 1903)
                {//羽翼·立地翅
                    clothes_manager.my_collider_manager.ShowChiBang(4);
                }
            }
            else if (zeq.getPart() == 12)
            {//套装
                // surfaces[1] is read only when surfaces[0] matches, because && short-circuits.
                if (surfaces[0] == 1002 && surfaces[1] == 2)
                {
                    clothes_manager.my_collider_manager.ShowTaoZhuangEff(0);
                }
                else if (surfaces[0] == 1002 && surfaces[1] == 1)
                {
                    clothes_manager.my_collider_manager.ShowTaoZhuangEff(1);
                }
                clothes_manager.HideAllEquipClothes(false);

                // Inside this branch the part is always 12, so the loop runs. It sets the shared
                // Z_Equip_data part to 12 through 18 in turn and calls SetMyClothes for each, then
                // restores the original part so later readers of io see it unchanged.
                int initial_part_num = zeq.getPart();
                if (zeq.getPart() >= 11)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        zeq.setPart(12 + j);
                        clothes_manager.SetMyClothes(profession, io, 0);
                    }
                }

                zeq.setPart(initial_part_num);
            }

        }
        clothes_manager.HideHair(profession);
    }
    /// <summary>
    /// Applies the set change in Z_Clothes at once, but the full redraw it requests waits for the
    /// next Update.
    /// </summary>
    public void SetClothesTaoHao(int tao, int hao, int qh, int jingjie_lv, int pulse_num)
    {
        clothes_manager.SetClothesTaoHao(tao, hao, qh, jingjie_lv, pulse_num);
        SetAllMyEquipClothes();
    }
    public void SetAllMyEquipClothes(bool m_isNeedShadow = true)
    {
        isNeedShadow = m_isNeedShadow;
        isUpdateMyClothes = true;
    }
    /// <summary>
    /// Passes the profession, both lists, the shadow flag and the zhuanzhi count in one call, then
    /// clears the request.
    /// </summary>
    public void UpdateAllMyEquipClothes()
    {
        if (isUpdateMyClothes == true)
        {
            clothes_manager.UpdateAllEquipClothes(this.profession, clother_list, equip_list, isNeedShadow, player_zhuanzhi_num);
            isUpdateMyClothes = false;
        }
    }

    /// <summary>
    /// The full redraw runs before the single-item update. The temporary set request at the end
    /// only queues a full redraw, which then runs on the following frame.
    /// </summary>
    void Update()
    {
        UpdateAllMyEquipClothes();
        UpdateOneMyClothes();
        if (isUpdateTempClothese == true)
        {
            SetClothesTaoHao(tao, hao, 0, 0, 0); isUpdateTempClothese = false;
        }
    }
}
