/*
 * Holds one row of an upgrade table: an int Step, a Part string and twenty-two stat values, all
 * kept as the strings read from the server. init fills the fields from an SFS array in declaration
 * order and returns the next position. improved_Data_Control calls init once per record and later
 * matches rows by Step and by the integers listed in Part. The fields are public and also have
 * getters and setters, so they can be read or written either way.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

public class Improved_data{
     /// <summary>
     /// Compared for equality in improved_Data_Control.getImproved. Several rows can share a step;
     /// they are told apart by Part.
     /// </summary>
     public int Step;
     /// <summary>
     /// A list of part numbers held in one string, turned into integers by
     /// Z_Tools.createIntListFromString at lookup time, so one row can serve several parts at the
     /// same step.
     /// </summary>
     public String Part;
     /// <summary>
     /// This and every stat field after it hold text exactly as received, so any arithmetic on them
     /// needs parsing where the value is used.
     /// </summary>
     public String Attack_speed;//攻击速度	状态百分比
     public String Mayhem;//狂暴物攻
	 public String Armor;//物理防御
	 public String Hit_rate;//命中
	 public String Dodge_rate;//闪避
	 public String Crit_rate;//暴击
	 public String Crit;//状态值
	 public String Hp;//生命
	 public String Mp;//蓝
	 public String Resistance;//抗性
	 public String Normal_damage;//对封印物小怪伤害 
	 public String Elite_damage;//对精英伤害
	 public String Warriosfsa_damage;//对勇士伤害
	 public String King_damage;//对王伤害
	 public String Normal_defense;//对封印物小怪防御
	 public String Elite_defense;//对精英防御
	 public String Warriosfsa_defense;//对勇士防御
	 public String King_defense;//对王防御
	 public String Attack_Hp_recover;//命中回复hp
	 public String Attack_Mp_recover;//命中回复mp
	 public String Defense_Hp_recover;//受击回复hp
	 public String Defense_Mp_recover;//受击回复mp
     /// <summary>
     /// The getters and setters below only read and write the matching public field, with no checks
     /// or conversion.
     /// </summary>
     public int getStep()
     {
     return Step;
     }
     public void setStep(int  step)
     {
     Step = step;
     }
     public String getPart()
     {
     return Part;
     }
     public void setPart(String  part)
     {
     Part = part;
     }
     public String getAttack_speed()
     {
     return Attack_speed;
     }
     public void setAttack_speed(String attack_speed)
     {
     Attack_speed = attack_speed;
     }
     public String getMayhem()
     {
     return Mayhem;
     }
     public void setMayhem(String mayhem)
     {
     Mayhem = mayhem;
     }
     public String getArmor()
     {
     return Armor;
     }
     public void setArmor(String armor)
     {
     Armor = armor;
     }
     public String getHit_rate()
     {
     return Hit_rate;
     }
     public void setHit_rate(String hit_rate)
     {
     Hit_rate = hit_rate;
     }
     public String getDodge_rate()
     {
     return Dodge_rate;
     }
     public void setDodge_rate(String dodge_rate)
     {
     Dodge_rate = dodge_rate;
     }
     public String getCrit_rate()
     {
     return Crit_rate;
     }
     public void setCrit_rate(String crit_rate)
     {
     Crit_rate = crit_rate;
     }
     public String getCrit()
     {
     return Crit;
     }
     public void setCrit(String crit)
     {
     Crit = crit;
     }
     public String getHp()
     {
     return Hp;
     }
     public void setHp(String hp)
     {
     Hp = hp;
     }
     public String getMp()
     {
     return Mp;
     }
     public void setMp(String mp)
     {
     Mp = mp;
     }
     public String getResistance()
     {
     return Resistance;
     }
     public void setResistance(String resistance)
     {
     Resistance = resistance;
     }
     public String getNormal_damage()
     {
     return Normal_damage;
     }
     public void setNormal_damage(String normal_damage)
     {
     Normal_damage = normal_damage;
     }
     public String getElite_damage()
     {
     return Elite_damage;
     }
     public void setElite_damage(String elite_damage)
     {
     Elite_damage = elite_damage;
     }
     public String getWarriosfsa_damage()
     {
     return Warriosfsa_damage;
     }
     public void setWarriosfsa_damage(String warriosfsa_damage)
     {
     Warriosfsa_damage = warriosfsa_damage;
     }
     public String getKing_damage()
     {
     return King_damage;
     }
     public void setKing_damage(String king_damage)
     {
     King_damage = king_damage;
     }
     public String getNormal_defense()
     {
     return Normal_defense;
     }
     public void setNormal_defense(String normal_defense)
     {
     Normal_defense = normal_defense;
     }
     public String getElite_defense()
     {
     return Elite_defense;
     }
     public void setElite_defense(String elite_defense)
     {
     Elite_defense = elite_defense;
     }
     public String getWarriosfsa_defense()
     {
     return Warriosfsa_defense;
     }
     public void setWarriosfsa_defense(String warriosfsa_defense)
     {
     Warriosfsa_defense = warriosfsa_defense;
     }
     public String getKing_defense()
     {
     return King_defense;
     }
     public void setKing_defense(String king_defense)
     {
     King_defense = king_defense;
     }
     public String getAttack_Hp_recover()
     {
     return Attack_Hp_recover;
     }
     public void setAttack_Hp_recover(String attack_Hp_recover)
     {
     Attack_Hp_recover = attack_Hp_recover;
     }
     public String getAttack_Mp_recover()
     {
     return Attack_Mp_recover;
     }
     public void setAttack_Mp_recover(String attack_Mp_recover)
     {
     Attack_Mp_recover = attack_Mp_recover;
     }
     public String getDefense_Hp_recover()
     {
     return Defense_Hp_recover;
     }
     public void setDefense_Hp_recover(String defense_Hp_recover)
     {
     Defense_Hp_recover = defense_Hp_recover;
     }
     public String getDefense_Mp_recover()
     {
     return Defense_Mp_recover;
     }
     public void setDefense_Mp_recover(String defense_Mp_recover)
     {
     Defense_Mp_recover = defense_Mp_recover;
     }
    
   /// <summary>
   /// Reads twenty-four consecutive slots: Step with GetInt, then Part and the twenty-two stats
   /// with GetUtfString. Starting at index 1 it reads slots 1 through 24 and returns 25, where the
   /// next record begins. The order of these calls must match the server's column order, because
   /// each value is placed purely by position; swapping two lines silently swaps two stats.
   /// </summary>
   public int init(ISFSArray sfsa,int index)
   {
        setStep(sfsa.GetInt(index++));
	    setPart(sfsa.GetUtfString(index++));
        setAttack_speed(sfsa.GetUtfString(index++));
        setMayhem(sfsa.GetUtfString(index++));
        setArmor(sfsa.GetUtfString(index++));
        setHit_rate(sfsa.GetUtfString(index++));
        setDodge_rate(sfsa.GetUtfString(index++));
        setCrit_rate(sfsa.GetUtfString(index++));
        setCrit(sfsa.GetUtfString(index++));
        setHp(sfsa.GetUtfString(index++));
        setMp(sfsa.GetUtfString(index++));
        setResistance(sfsa.GetUtfString(index++));
        setNormal_damage(sfsa.GetUtfString(index++));
        setElite_damage(sfsa.GetUtfString(index++));
        setWarriosfsa_damage(sfsa.GetUtfString(index++));
        setKing_damage(sfsa.GetUtfString(index++));
        setNormal_defense(sfsa.GetUtfString(index++));
        setElite_defense(sfsa.GetUtfString(index++));
        setWarriosfsa_defense(sfsa.GetUtfString(index++));
        setKing_defense(sfsa.GetUtfString(index++));
        setAttack_Hp_recover(sfsa.GetUtfString(index++));
        setAttack_Mp_recover(sfsa.GetUtfString(index++));
        setDefense_Hp_recover(sfsa.GetUtfString(index++));
        setDefense_Mp_recover(sfsa.GetUtfString(index++));
       // Returning the advanced index rather than a count lets the caller chain records without
       // knowing how many slots each one takes.
       return index;
   }  
}
