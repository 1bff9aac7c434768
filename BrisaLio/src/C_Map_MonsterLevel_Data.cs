/*
 * Stores one level and experience-cap pair, which travels through a SmartFox array as two ints
 * with the level first.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Map_MonsterLevel_Data {

    // 魂兽等级
    private int pet_level;
    // 魂魄经验值上限
    private int petexp;

    public C_Map_MonsterLevel_Data() { }

    public int getPet_level()
    {
        return pet_level;
    }

    public void setPet_level(int pet_level)
    {
        this.pet_level = pet_level;
    }

    public int getPetexp()
    {
        return petexp;
    }

    public void setPetexp(int petexp)
    {
        this.petexp = petexp;
    }

    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(pet_level);
        sfsa.AddInt(petexp);
    }

    public int GetData(ISFSArray sfsa, int index)
    {
        // Reads the level and then the cap, and returns index + 2, the start of the next record.
        pet_level = sfsa.GetInt(index++);
        petexp = sfsa.GetInt(index++);
        return index;
    }
}
