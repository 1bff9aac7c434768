/*
 * Keeps the buffs on one actor and turns each buff's kind2 code into bits in a shared
 * special_state mask, stat recalculations, animation changes and pooled effect objects. recivebuf
 * either creates and inits a new RENLETEC_Buff or stacks the existing one with the same id.
 * addBuff then applies the buff, and addBuffEffect shows its effect under one of four child slots
 * chosen by priority. updataBuff advances timers each frame, applies periodic HP or SP changes for
 * kind2 1 to 5, and expires a buff once its alive time passes its duration, removing it from the
 * list before clearBuff undoes it. initBuffManager must run first, since it looks up the slot
 * transforms from the actor's transform.
 */
using System;
using System.Collections;
using UnityEngine;

public class RENLETEC_BuffManager
{
    /// <summary>
    /// Holds RENLETEC_Buff objects. Buffs added through recivebuf are unique by id, because
    /// continsBuf matches on id alone.
    /// </summary>
    public ArrayList buffList = new ArrayList();
    /// <summary>
    /// Bit mask of active special states. SetSpecialState ORs bits in and ClearSpecialState masks
    /// them out, and different buff kinds can share one bit, for example kinds 0x1d and 0x29 both
    /// set 0x10000000.
    /// </summary>
    public long special_state;
    public RENLETEC_ActorBasic actor_basic;
    /// <summary>
    /// The child named State under the actor, parent of the slot transforms State_01 to State_04
    /// that hold the effect objects.
    /// </summary>
    public Transform State_Tx_tran;
    private Transform state_parent_01_tran;
    private Transform state_parent_02_tran;
    private Transform state_parent_03_tran;
    private Transform state_parent_04_tran;

    public RENLETEC_BuffManager()
    {
    }

    public void initBuffManager(RENLETEC_ActorBasic actorBasic)
    {
        this.actor_basic = actorBasic;
        this.GetStateTxTran();
    }

    /// <summary>
    /// True when any bit of state is set, not only when all of them are, so for a two-bit argument
    /// one set bit is enough.
    /// </summary>
    public bool isSpecialState(long state)
    {
        return ((this.special_state & state) != 0L);
    }

    public void SetSpecialState(long state)
    {
        this.special_state |= state;
        // After the OR, at most one visual reaction runs. It is chosen by the first of three bits
        // found set in the whole mask, not in the argument. With 0x20000000 already set, setting
        // 0x8000000 pauses the animation again and skips the colour change.
        if (this.isSpecialState(0x20000000L))
        {
            if (this.actor_basic != null)
            {
                this.actor_basic.SetAnimPause();
            }
        }
        else if (this.isSpecialState(0x10000000L))
        {
            if (this.actor_basic.actor_control_ui != null)
            {
                this.actor_basic.actor_control_ui.SetMyColor(Const.Color_8Ti, 10f);
            }
        }
        else if (this.isSpecialState(0x8000000L) && (this.actor_basic.actor_control_ui != null))
        {
            this.actor_basic.actor_control_ui.SetMyColor(Const.Color_wudi, 10f);
        }
    }

    public void ClearSpecialState(long state)
    {
        // A visual undo runs only when the bit is active and also named in the argument, and as in
        // SetSpecialState at most one of the three branches runs.
        if (this.isSpecialState(0x20000000L) && ((state & 0x20000000L) != 0L))
        {
            this.actor_basic.SetAnimResum();
        }
        else if (this.isSpecialState(0x10000000L) && ((state & 0x10000000L) != 0L))
        {
            if (this.actor_basic.actor_control_ui != null)
            {
                this.actor_basic.actor_control_ui.SetMyColor(Color.white, 10f);
            }
        }
        else if ((this.isSpecialState(0x8000000L) && ((state & 0x8000000L) != 0L)) && (this.actor_basic.actor_control_ui != null))
        {
            this.actor_basic.actor_control_ui.SetMyColor(Color.white, 10f);
        }
        // For type 1 actors with enemy data, initial_state protects one bit. A call whose argument
        // includes that bit returns before any bit is cleared, so the whole argument stays set,
        // although the visual undo above has already run. For example, with initial_state 2 and
        // state 0x8000000 the colour resets to white but the bit stays set.
        if (this.actor_basic.ActorType == 1)
        {
            if (this.actor_basic.enemy_InfoData != null)
            {
                if (this.actor_basic.enemy_InfoData.getInitial_state() == 1)
                {
                    if ((state & 0x10000000L) != 0L)
                    {
                        return;
                    }
                }
                else if (this.actor_basic.enemy_InfoData.getInitial_state() == 2)
                {
                    if ((state & 0x8000000L) != 0L)
                    {
                        return;
                    }
                }
                else if (this.actor_basic.enemy_InfoData.getInitial_state() == 3)
                {
                    if ((state & 0x10000000L) != 0L)
                    {
                        return;
                    }
                }
                else if (this.actor_basic.enemy_InfoData.getInitial_state() == 4)
                {
                    if ((state & 0x80000L) != 0L)
                    {
                        return;
                    }
                }
                else if (this.actor_basic.enemy_InfoData.getInitial_state() == 5)
                {
                    if ((state & 0x40000L) != 0L)
                    {
                        return;
                    }
                }
                else if ((this.actor_basic.enemy_InfoData.getInitial_state() == 7) && ((state & 0x100000L) != 0L))
                {
                    return;
                }
            }
        }
        // Only the bits named in state are removed; all others stay.
        this.special_state &= ~state;
    }

    /// <summary>
    /// The buffs are cleared before the bits are zeroed, so ClearSpecialState inside clearBuff
    /// still finds its bits set and runs its colour and animation undo.
    /// </summary>
    public void ClearAllSpecialState()
    {
        foreach (RENLETEC_Buff buff in this.buffList)
        {
            this.clearBuff(buff, false);
        }
        this.special_state = 0L;
        this.buffList.Clear();
        // Runs after Clear, so any read of buffList inside the recalculation finds it empty.
        this.actor_basic.battleInfo.battleValue.CalculateBuffValue(this.actor_basic, false, this.actor_basic.ActorType == 1);
    }

    public void GetStateTxTran()
    {
        // Finds the State child once and caches it. If State was cached earlier but the slots are
        // still null, the second branch retries only the slot lookup. FindChild returns null for a
        // missing child, which leaves that slot null, and effects for it are then skipped.
        if (this.State_Tx_tran == null)
        {
            this.State_Tx_tran = this.actor_basic.myTransform.FindChild("State");
            if (this.State_Tx_tran != null)
            {
                this.state_parent_01_tran = this.State_Tx_tran.FindChild("State_01");
                this.state_parent_02_tran = this.State_Tx_tran.FindChild("State_02");
                this.state_parent_03_tran = this.State_Tx_tran.FindChild("State_03");
                this.state_parent_04_tran = this.State_Tx_tran.FindChild("State_04");
            }
        }
        else if (this.state_parent_01_tran == null)
        {
            this.state_parent_01_tran = this.State_Tx_tran.FindChild("State_01");
            this.state_parent_02_tran = this.State_Tx_tran.FindChild("State_02");
            this.state_parent_03_tran = this.State_Tx_tran.FindChild("State_03");
            this.state_parent_04_tran = this.State_Tx_tran.FindChild("State_04");
        }
    }

    public void UpdateState04TranPos(Vector3 pos)
    {
        // Uses Unity's object-to-bool conversion, so a destroyed slot counts as missing.
        if (this.state_parent_04_tran)
        {
            this.state_parent_04_tran.position = pos;
        }
    }

    /// <summary>
    /// Matches on id only and ignores lv, so a cast of the same id at another level stacks onto the
    /// existing buff instead of adding a second one.
    /// </summary>
    public RENLETEC_Buff continsBuf(int m_id, int lv)
    {
        for (int i = 0; i < this.buffList.Count; i++)
        {
            RENLETEC_Buff buff = this.buffList[i] as RENLETEC_Buff;
            if (buff.id == m_id)
            {
                return buff;
            }
        }
        return null;
    }

    public void recivebuf(RENLETEC_ActorBasic attacker, int m_id, int m_lv, float attacker_damage = 0f, bool isStone = false)
    {
        // Actors of type 2 never receive buffs.
        if (this.actor_basic.ActorType != 2)
        {
            RENLETEC_Buff state_info = this.continsBuf(m_id, m_lv);
            if (state_info == null)
            {
                state_info = new RENLETEC_Buff();
                state_info.Init(this.actor_basic, attacker, m_id, m_lv, attacker_damage);
                // Init leaves data null when neither the requested level nor level 1 has a row,
                // and such a buff is dropped without being listed.
                if (state_info.data != null)
                {
                    // Teaching levels block kind2 1, 2, 0x17 and 0x18, and trailer playback blocks
                    // the same kinds plus 30. These checks run before the buff is listed, so a
                    // blocked buff leaves no state behind.
                    if (G_GameDataCentre.IsTeachLevel() && ((((state_info.data.getKind2() == 1) || (state_info.data.getKind2() == 2)) || (state_info.data.getKind2() == 0x17)) || (state_info.data.getKind2() == 0x18)))
                    {
                        return;
                    }
                    if ((G_GameDataCentre.Trailer_Data != null) && G_GameDataCentre.Trailer_Data.IsPlaying)
                    {
                        if ((((state_info.data.getKind2() == 1) || (state_info.data.getKind2() == 2)) || ((state_info.data.getKind2() == 0x17) || (state_info.data.getKind2() == 0x18))) || (state_info.data.getKind2() == 30))
                        {
                            return;
                        }
                    }
                    // isStone blocks kinds 30, 0x19, 0x17 and 20 for new buffs only; the stacking
                    // branch below has no such check.
                    if (isStone && ((((state_info.data.getKind2() == 30) || (state_info.data.getKind2() == 0x19)) || (state_info.data.getKind2() == 0x17)) || (state_info.data.getKind2() == 20)))
                    {
                        return;
                    }
                    // The buff joins the list before addBuff, so any stat pass inside addBuff runs
                    // with it present.
                    this.buffList.Add(state_info);
                    this.addBuff(state_info, true);
                }
            }
            else
            {
                if (G_GameDataCentre.IsTeachLevel() && ((((state_info.data.getKind2() == 1) || (state_info.data.getKind2() == 2)) || (state_info.data.getKind2() == 0x17)) || (state_info.data.getKind2() == 0x18)))
                {
                    return;
                }
                if (((G_GameDataCentre.Trailer_Data != null) && G_GameDataCentre.Trailer_Data.IsPlaying) && ((((state_info.data.getKind2() == 1) || (state_info.data.getKind2() == 2)) || ((state_info.data.getKind2() == 0x17) || (state_info.data.getKind2() == 0x18))) || (state_info.data.getKind2() == 30)))
                {
                    return;
                }
                // Stacking raises ceng up to its cap and restarts the alive time. addBuff then
                // reapplies the state bits, stats and effect for the stacked value.
                state_info.AddCeng();
                this.addBuff(state_info, false);
            }
            // The cast assumes the actor is an RENLETEC_ActorControl. Any other subtype gives a
            // null here.
            if ((this.actor_basic as RENLETEC_ActorControl).isSelf())
            {
                Const.UpdateSelfStateIcon = true;
            }
        }
    }

    /// <summary>
    /// Removes only the first buff that matches both id and level, and returns false when none
    /// match. Because the loop returns right after Remove, the index shift caused by removal never
    /// affects it.
    /// </summary>
    public bool clearbufByIDAndLv(int m_id, int m_lv)
    {
        for (int i = 0; i < this.buffList.Count; i++)
        {
            RENLETEC_Buff info = this.buffList[i] as RENLETEC_Buff;
            if ((info.id == m_id) && (info.lv == m_lv))
            {
                this.clearBuff(info, false);
                this.buffList.Remove(info);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Like clearbufByIDAndLv but matched by kind2. Only the first match is removed, so removing
    /// several needs repeated calls.
    /// </summary>
    public bool clearbufByKind2(int m_kind2)
    {
        for (int i = 0; i < this.buffList.Count; i++)
        {
            RENLETEC_Buff info = this.buffList[i] as RENLETEC_Buff;
            if (info.data.getKind2() == m_kind2)
            {
                this.clearBuff(info, false);
                this.buffList.Remove(info);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps kind2 to its apply step. Most kinds set one or two bits, kind2 0x25 raises max HP, and
    /// kinds not named that are also outside 0x10, 0x11, 20, 0x1a and 0x1b trigger a stat
    /// recalculation. Every kind then reaches addBuffEffect.
    /// </summary>
    public void addBuff(RENLETEC_Buff state_info, bool isNew)
    {
        if ((state_info == null) || (state_info.data == null))
        {
            return;
        }
        if (state_info.data.getKind2() == 0x18)
        {
            // The stun applies only while the actor's world y is exactly 0. Otherwise no bit or
            // state change happens, but the effect is still shown.
            if (this.actor_basic.myTransform.position.y == 0f)
            {
                this.actor_basic.changeState("stun");
                this.SetSpecialState(0x800000L);
            }
        }
        else if (state_info.data.getKind2() == 0x19)
        {
            this.SetSpecialState(0x1000000L);
        }
        else if (state_info.data.getKind2() == 0x1c)
        {
            this.SetSpecialState(0x8000000L);
            // This colour call follows the one inside SetSpecialState and passes the buff duration
            // instead of the fixed 10.
            this.actor_basic.actor_control_ui.SetMyColor(Const.Color_wudi, state_info.time);
        }
        else if (state_info.data.getKind2() == 0x1d)
        {
            this.SetSpecialState(0x10000000L);
            if (this.actor_basic.actor_control_ui != null)
            {
                this.actor_basic.actor_control_ui.SetMyColor(Const.Color_8Ti, state_info.time);
            }
        }
        else if (state_info.data.getKind2() == 30)
        {
            this.actor_basic.changeState("freeze");
            this.SetSpecialState(0x20000000L);
        }
        else if (state_info.data.getKind2() == 0x25)
        {
            int maxHpBonus = 0;
            // Types 0 and 2 give a flat amount and other types a fraction, which is scaled by max
            // HP.
            if ((state_info.GetAddAttrubuitType() == 0) || (state_info.GetAddAttrubuitType() == 2))
            {
                maxHpBonus = (int) state_info.GetAddAttrubuit();
            }
            else
            {
                // Example: a max HP of 2000 and a type 1 value of 15 (0.15) give 300 extra max HP.
                // A stacking call runs this again and adds the current stacked value once more.
                maxHpBonus = (int) (this.actor_basic.battleInfo.battleValue.getActormax_hp() * state_info.GetAddAttrubuit());
            }
            this.actor_basic.battleInfo.battleValue.AddMaxHp(maxHpBonus, this.actor_basic.getPlayerManager());
        }
        else if (state_info.data.getKind2() == 0x29)
        {
            // Kind 0x29 sets two bits, and clearBuff clears both.
            this.SetSpecialState(0x100L);
            this.SetSpecialState(0x10000000L);
        }
        else if (state_info.data.getKind2() == 0x30)
        {
            this.actor_basic.actor_control_ui.BianShen(this.actor_basic.getPlayerManager().getPlayeInfo().getProfession());
        }
        else if (state_info.data.getKind2() == 0x31)
        {
            this.SetSpecialState(0x10000L);
            this.actor_basic.changeState("zhuanquan");
        }
        else if ((state_info.data.getKind2() != 0x10) && (state_info.data.getKind2() != 0x11) && (state_info.data.getKind2() != 20) && (state_info.data.getKind2() != 0x1a) && (state_info.data.getKind2() != 0x1b))
        {
            this.actor_basic.battleInfo.battleValue.CalculateBuffValue(this.actor_basic, false, this.actor_basic.ActorType == 1);
        }
        this.addBuffEffect(state_info);
    }

    public void addBuffEffect(RENLETEC_Buff state_info)
    {
        // Shows the effect prefab numbered by statetexiao under the slot chosen by priority. An
        // existing child with the same name is reused, so repeated or stacked buffs toggle one
        // object instead of creating copies. With statetexiao 0 the method does nothing. When the
        // prefab fails to load, it logs and returns before the sound and label steps.
        if (this.actor_basic != null)
        {
            RENLETEC_Buff buff = state_info;
            if (buff.data.getStatetexiao() != 0)
            {
                GameObject present = Z_Tools.LoadResourcesPrefab("Effect/State/State_tx_" + buff.data.getStatetexiao());
                if (present == null)
                {
                    Debug.LogError("buff id = " + buff.data.getStateid() + " texiao is null");
                    Debug.LogError("ArgumentException: The thing you want to instantiate is null.!!!Effect/State/State_tx_" + buff.data.getStatetexiao());
                    LogSender.getInstants().sendLogError("Exception", "RENLETEC_BuffManager ArgumentException: The thing you want to instantiate is null.!!!Effect/State/State_tx_" + buff.data.getStatetexiao());
                    return;
                }
                else if (buff.data.getPriority() == 1)
                {
                    if (this.state_parent_01_tran != null)
                    {
                        this.state_parent_01_tran.gameObject.SetActive(true);
                        Transform effect = this.state_parent_01_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                        if (effect == null)
                        {
                            // The new instance is renamed below to the same State_tx_ name that
                            // FindChild searched for. That name is what lets later calls, and
                            // clearBuffEffect, find this instance.
                            effect = (UnityEngine.Object.Instantiate(present) as GameObject).transform;
                        }
                        effect.gameObject.SetActive(true);
                        effect.parent = this.state_parent_01_tran;
                        effect.name = "State_tx_" + buff.data.getStatetexiao();
                        // Slot 1 effects sit 35 units up in local space, while the other slots use
                        // the slot origin.
                        effect.localPosition = new Vector3(0f, 35f, 0f);
                        effect.localScale = Vector3.one;
                        effect.GetComponent<Z_StateTx>().Init(this.actor_basic, this.actor_basic.myTransform, this.actor_basic.direction, buff.data.getStatetexiao());
                    }
                }
                else if (buff.data.getPriority() == 2)
                {
                    if (this.state_parent_02_tran != null)
                    {
                        this.state_parent_02_tran.gameObject.SetActive(true);
                        Transform effect = this.state_parent_02_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                        if (effect == null)
                        {
                            effect = (UnityEngine.Object.Instantiate(present) as GameObject).transform;
                        }
                        effect.gameObject.SetActive(true);
                        effect.parent = this.state_parent_02_tran;
                        effect.name = "State_tx_" + buff.data.getStatetexiao();
                        effect.localPosition = Vector3.zero;
                        effect.localScale = Vector3.one;
                        effect.GetComponent<Z_StateTx>().Init(this.actor_basic, this.actor_basic.myTransform, this.actor_basic.direction, buff.data.getStatetexiao());
                    }
                }
                else if (buff.data.getPriority() == 3)
                {
                    if (this.state_parent_03_tran != null)
                    {
                        this.state_parent_03_tran.gameObject.SetActive(true);
                        Transform effect = this.state_parent_03_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                        if (effect == null)
                        {
                            effect = (UnityEngine.Object.Instantiate(present) as GameObject).transform;
                        }
                        effect.gameObject.SetActive(true);
                        effect.parent = this.state_parent_03_tran;
                        effect.name = "State_tx_" + buff.data.getStatetexiao();
                        effect.localPosition = Vector3.zero;
                        effect.localScale = Vector3.one;
                        effect.GetComponent<Z_StateTx>().Init(this.actor_basic, this.actor_basic.myTransform, this.actor_basic.direction, buff.data.getStatetexiao());
                    }
                }
                else if ((buff.data.getPriority() == 4) && (this.state_parent_04_tran != null))
                {
                    this.state_parent_04_tran.gameObject.SetActive(true);
                    Transform effect = this.state_parent_04_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                    if (effect == null)
                    {
                        effect = (UnityEngine.Object.Instantiate(present) as GameObject).transform;
                    }
                    effect.gameObject.SetActive(true);
                    effect.parent = this.state_parent_04_tran;
                    effect.name = "State_tx_" + buff.data.getStatetexiao();
                    effect.localPosition = Vector3.zero;
                    effect.localScale = Vector3.one;
                    effect.GetComponent<Z_StateTx>().Init(this.actor_basic, this.actor_basic.myTransform, this.actor_basic.direction, buff.data.getStatetexiao());
                }
                // The sound and the label run after the slot choice, even when the slot transform
                // was missing.
                if (buff.data.getKind1() == 2)
                {
                    G_MusicManager.playEffectMusic("fightmon01", this.actor_basic.isSelf(), false, this.actor_basic.ActorType, 2);
                }
                if (buff.data.getDamage() != 0f)
                {
                    // Only RENLETEC_ActorControl actors with a collider manager get the label,
                    // since the as cast gives null for any other actor type.
                    RENLETEC_ActorControl actor = this.actor_basic as RENLETEC_ActorControl;
                    if ((actor != null) && (actor.collider_manager != null))
                    {
                        // The label text has the form StateName;<name>;<damage>.
                        actor.collider_manager.SetMyActorLabel("StateName;" + buff.data.getStatename() + ";" + buff.data.getDamage());
                    }
                }
            }
        }
    }

    public bool clearBuff(RENLETEC_Buff state_info, bool isTimeOut)
    {
        // Undoes one buff's bits, state changes and effect, but does not remove it from buffList,
        // so callers remove it themselves. Returns true on every path, including null input.
        if ((state_info == null) || (state_info.data == null))
        {
            return true;
        }
        if (state_info.data.getKind2() == 0x10)
        {
            this.ClearSpecialState(0x100000L);
        }
        else if (state_info.data.getKind2() == 0x11)
        {
            this.ClearSpecialState(0x200000L);
        }
        else if (state_info.data.getKind2() == 20)
        {
            this.ClearSpecialState(0x400000L);
        }
        else if (state_info.data.getKind2() == 0x18)
        {
            this.ClearSpecialState(0x800000L);
        }
        else if (state_info.data.getKind2() == 0x19)
        {
            this.ClearSpecialState(0x1000000L);
        }
        else if (state_info.data.getKind2() == 0x1a)
        {
            this.ClearSpecialState(0x2000000L);
        }
        else if (state_info.data.getKind2() == 0x1b)
        {
            this.ClearSpecialState(0x4000000L);
        }
        else if (state_info.data.getKind2() == 0x1c)
        {
            this.ClearSpecialState(0x8000000L);
        }
        else if (state_info.data.getKind2() == 0x1d)
        {
            this.ClearSpecialState(0x10000000L);
        }
        else if (state_info.data.getKind2() == 30)
        {
            this.ClearSpecialState(0x20000000L);
        }
        else if (state_info.data.getKind2() == 0x29)
        {
            // isTimeOut is true only for an expiry in updataBuff. Manual removals skip the state
            // change and leave the current animation state in place; a timed-out buff picks stand1
            // or AerialUp by whether local y is 0.
            if (isTimeOut)
            {
                if (this.actor_basic.myTransform.localPosition.y == 0f)
                {
                    this.actor_basic.changeState("stand1");
                }
                else
                {
                    this.actor_basic.changeState("AerialUp");
                }
            }
            this.ClearSpecialState(0x100L);
            this.ClearSpecialState(0x10000000L);
        }
        else if (state_info.data.getKind2() == 0x31)
        {
            if (isTimeOut)
            {
                if (this.actor_basic.myTransform.localPosition.y == 0f)
                {
                    this.actor_basic.changeState("stand1");
                }
                else
                {
                    this.actor_basic.changeState("AerialUp");
                }
            }
            this.ClearSpecialState(0x10000L);
        }
        else if (state_info.data.getKind2() != 0x30)
        {
            // Every kind not named above except 0x30, including the periodic kinds 1 to 5,
            // recalculates stats here.
            this.actor_basic.battleInfo.battleValue.CalculateBuffValue(this.actor_basic, false, this.actor_basic.ActorType == 1);
        }
        this.clearBuffEffect(state_info);
        if ((this.actor_basic as RENLETEC_ActorControl).isSelf())
        {
            Const.UpdateSelfStateIcon = true;
        }
        return true;
    }

    public void clearBuffEffect(RENLETEC_Buff state_info)
    {
        // Hides the effect child but never destroys it, so addBuffEffect can reuse it, and the
        // slot itself is set active. Lookup is by name, so two buffs with the same statetexiao in
        // one slot share one object, and clearing either one hides it.
        RENLETEC_Buff buff = state_info;
        if (buff.data.getPriority() == 1)
        {
            if (this.state_parent_01_tran != null)
            {
                this.state_parent_01_tran.gameObject.SetActive(true);
                Transform effect = this.state_parent_01_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                if (effect != null)
                {
                    effect.gameObject.SetActive(false);
                }
            }
        }
        else if (buff.data.getPriority() == 2)
        {
            if (this.state_parent_02_tran != null)
            {
                this.state_parent_02_tran.gameObject.SetActive(true);
                Transform effect = this.state_parent_02_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                if (effect != null)
                {
                    effect.gameObject.SetActive(false);
                }
            }
        }
        else if (buff.data.getPriority() == 3)
        {
            if (this.state_parent_03_tran != null)
            {
                this.state_parent_03_tran.gameObject.SetActive(true);
                Transform effect = this.state_parent_03_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
                if (effect != null)
                {
                    effect.gameObject.SetActive(false);
                }
            }
        }
        else if ((buff.data.getPriority() == 4) && (this.state_parent_04_tran != null))
        {
            this.state_parent_04_tran.gameObject.SetActive(true);
            Transform effect = this.state_parent_04_tran.FindChild("State_tx_" + buff.data.getStatetexiao());
            if (effect != null)
            {
                effect.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only the 0x100 bit is mapped, to the kind 0x29 visual in slot 4. Other bits leave priority at 0
    /// and nothing is hidden.
    /// </summary>
    public void clearBuffEffectByState(long state)
    {
        int texiao = 0;
        int priority = 0;
        if ((state & 0x100L) != 0L)
        {
            texiao = 0x29;
            priority = 4;
        }
        if (((priority == 1) && (this.state_parent_01_tran != null)) && (this.state_parent_01_tran.FindChild("State_tx_" + texiao) != null))
        {
            this.state_parent_01_tran.FindChild("State_tx_" + texiao).gameObject.SetActive(false);
        }
        if (((priority == 2) && (this.state_parent_02_tran != null)) && (this.state_parent_02_tran.FindChild("State_tx_" + texiao) != null))
        {
            this.state_parent_02_tran.FindChild("State_tx_" + texiao).gameObject.SetActive(false);
        }
        if (((priority == 3) && (this.state_parent_03_tran != null)) && (this.state_parent_03_tran.FindChild("State_tx_" + texiao) != null))
        {
            this.state_parent_03_tran.FindChild("State_tx_" + texiao).gameObject.SetActive(false);
        }
        if (((priority == 4) && (this.state_parent_04_tran != null)) && (this.state_parent_04_tran.FindChild("State_tx_" + texiao) != null))
        {
            this.state_parent_04_tran.FindChild("State_tx_" + texiao).gameObject.SetActive(false);
        }
    }

    public void updataBuff()
    {
        // Meant to run each frame. For every buff in state 400 it advances rate_time and aliveTime
        // by Time.deltaTime. Kinds 1 to 5 set their bit again every frame and tick whenever
        // rate_time reaches the rate, subtracting the rate so leftover time carries over. Example:
        // with a rate of 1.0 and frames of 0.4 after the first tick, rate_time goes 0.4, 0.8, then
        // 1.2, which ticks and keeps 0.2.
        for (int i = 0; i < this.buffList.Count; i++)
        {
            RENLETEC_Buff buff = this.buffList[i] as RENLETEC_Buff;
            if (buff.state == 400)
            {
                buff.rate_time += Time.deltaTime;
                switch (buff.data.getKind2())
                {
                    case 1:
                    {
                        this.SetSpecialState(1L);
                        if (buff.rate_time >= buff.data.getRate())
                        {
                            buff.rate_time -= buff.data.getRate();
                            int hpChange = 0;
                            // Kinds 1 to 3 negate the amount as damage, while kinds 4 and 5 add
                            // it. With type 1 the amount is a fraction of max HP or SP, so a value
                            // of 5 on a max of 1000 gives 50 per tick.
                            if ((buff.GetAddAttrubuitType() == 0) || (buff.GetAddAttrubuitType() == 2))
                            {
                                hpChange = -((int) buff.GetAddAttrubuit());
                            }
                            else
                            {
                                hpChange = -((int) (this.actor_basic.battleInfo.battleValue.getActormax_hp() * buff.GetAddAttrubuit()));
                            }
                            // HPLogic shows the number and AddCurrentHp applies it, with different
                            // integer codes per kind. The direct cast requires the actor to be an
                            // RENLETEC_ActorControl and throws for any other type.
                            this.actor_basic.actor_control_ui.HPLogic(null, hpChange, 2, -((RENLETEC_ActorControl) this.actor_basic).direction, -1, false);
                            this.actor_basic.battleInfo.battleValue.AddCurrentHp(hpChange, 14, null, false, (RENLETEC_ActorControl) this.actor_basic, buff.attacker);
                        }
                        break;
                    }
                    case 2:
                    {
                        this.SetSpecialState(2L);
                        if (buff.rate_time >= buff.data.getRate())
                        {
                            buff.rate_time -= buff.data.getRate();
                            int hpChange = 0;
                            if ((buff.GetAddAttrubuitType() == 0) || (buff.GetAddAttrubuitType() == 2))
                            {
                                hpChange = -((int) buff.GetAddAttrubuit());
                            }
                            else
                            {
                                hpChange = -((int) (this.actor_basic.battleInfo.battleValue.getActormax_hp() * buff.GetAddAttrubuit()));
                            }
                            this.actor_basic.actor_control_ui.HPLogic(null, hpChange, 3, -((RENLETEC_ActorControl) this.actor_basic).direction, -1, false);
                            this.actor_basic.battleInfo.battleValue.AddCurrentHp(hpChange, 12, null, false, (RENLETEC_ActorControl) this.actor_basic, buff.attacker);
                        }
                        break;
                    }
                    case 3:
                    {
                        this.SetSpecialState(4L);
                        if (buff.rate_time >= buff.data.getRate())
                        {
                            buff.rate_time -= buff.data.getRate();
                            int hpChange = 0;
                            if ((buff.GetAddAttrubuitType() == 0) || (buff.GetAddAttrubuitType() == 2))
                            {
                                hpChange = -((int) buff.GetAddAttrubuit());
                            }
                            else
                            {
                                hpChange = -((int) (this.actor_basic.battleInfo.battleValue.getActormax_hp() * buff.GetAddAttrubuit()));
                            }
                            this.actor_basic.actor_control_ui.HPLogic(null, hpChange, 4, -((RENLETEC_ActorControl) this.actor_basic).direction, -1, false);
                            this.actor_basic.battleInfo.battleValue.AddCurrentHp(hpChange, 15, null, false, (RENLETEC_ActorControl) this.actor_basic, buff.attacker);
                        }
                        break;
                    }
                    case 4:
                    {
                        this.SetSpecialState(8L);
                        if (buff.rate_time >= buff.data.getRate())
                        {
                            buff.rate_time -= buff.data.getRate();
                            int hpChange = 0;
                            if ((buff.GetAddAttrubuitType() == 0) || (buff.GetAddAttrubuitType() == 2))
                            {
                                hpChange = (int) buff.GetAddAttrubuit();
                            }
                            else
                            {
                                hpChange = (int) (this.actor_basic.battleInfo.battleValue.getActormax_hp() * buff.GetAddAttrubuit());
                            }
                            this.actor_basic.actor_control_ui.HPLogic(null, hpChange, 5, -((RENLETEC_ActorControl) this.actor_basic).direction, -1, false);
                            this.actor_basic.battleInfo.battleValue.AddCurrentHp(hpChange, 2, null, false, (RENLETEC_ActorControl) this.actor_basic, buff.attacker);
                        }
                        break;
                    }
                    case 5:
                    {
                        this.SetSpecialState(0x10L);
                        if (buff.rate_time >= buff.data.getRate())
                        {
                            buff.rate_time -= buff.data.getRate();
                            int spChange = 0;
                            if ((buff.GetAddAttrubuitType() == 0) || (buff.GetAddAttrubuitType() == 2))
                            {
                                spChange = (int) buff.GetAddAttrubuit();
                            }
                            else
                            {
                                spChange = (int) (this.actor_basic.battleInfo.battleValue.getActormax_sp() * buff.GetAddAttrubuit());
                            }
                            this.actor_basic.actor_control_ui.HPLogic(null, spChange, 6, -((RENLETEC_ActorControl) this.actor_basic).direction, -1, false);
                            this.actor_basic.battleInfo.battleValue.AddCurrentSp(spChange, null, false);
                        }
                        break;
                    }
                    default:
                    {
                        // These kinds only refresh their bit each frame, so a bit cleared by
                        // another buff's removal while this buff lasts comes back on the next
                        // update.
                        if (buff.data.getKind2() == 0x1c)
                        {
                            this.SetSpecialState(0x8000000L);
                        }
                        else if ((buff.data.getKind2() == 0x1d) || (buff.data.getKind2() == 0x29))
                        {
                            this.SetSpecialState(0x10000000L);
                        }
                        break;
                    }
                }
                buff.aliveTime += Time.deltaTime;
                // The comparison is strict, so expiry happens on the first frame after aliveTime
                // passes time.
                if (buff.aliveTime > buff.time)
                {
                    buff.state = 520;
                    // Removed before clearBuff. Returning right after ends this pass, so buffs
                    // after this index are not ticked this frame, and at most one buff expires per
                    // call.
                    this.buffList.Remove(buff);
                    this.clearBuff(buff, true);
                    return;
                }
            }
        }
    }
}
