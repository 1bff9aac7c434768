/*
 * Holds one NPC record. init reads eleven consecutive elements (ID, name, scene, coordinate,
 * dialog, function, graphic, level, sound, hire and price) and returns index + 11. getPosition
 * turns the coordinate string into a Vector2.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// NPC数据类</summary>
public class Z_Npc_data
{
    public int NpcID;

    public string Npc_name = string.Empty;

    public int Npc_scenes;

    public string Npc_coordinate = string.Empty;

    public string Npc_dialog = string.Empty;

    public string Npc_function = string.Empty;

    public string Npc_graphic = string.Empty;

    public int Npc_level;

    public string Npc_sound;

    public string Npc_hire;

    public string Npc_price;

    public Z_Npc_data()
    {
    }

    public Vector2 getPosition()
    {
        Vector2 result = Vector2.zero;
        // An empty or null coordinate gives Vector2.zero.
        if (!string.IsNullOrEmpty(this.Npc_coordinate))
        {
            string[] array = this.Npc_coordinate.Split(new char[]
            {
                ';'
            });
            // Only exactly two parts are used; for example, 12.5;30 gives (12.5, 30), and any
            // other count gives zero. float.Parse follows the current culture and throws on a part
            // that is not a number.
            if (array.Length == 2)
            {
                result = new Vector2(float.Parse(array[0]), float.Parse(array[1]));
            }
        }
        return result;
    }

    public void init()
    {
    }

    public int init(ISFSArray sfsa,int index)
    {
       this.NpcID = sfsa.GetInt(index++);//0-Npc_id

       this.Npc_name = sfsa.GetUtfString(index++);//1-Npc_name

       this.Npc_scenes = sfsa.GetInt(index++);//2-Npc_scenes

       this.Npc_coordinate = sfsa.GetUtfString(index++);//3-Npc_coordinate

       this.Npc_dialog = sfsa.GetUtfString(index++);//4-Npc_nichename

       this.Npc_function = sfsa.GetUtfString(index++);//5-Npc_function

       this.Npc_graphic = sfsa.GetUtfString(index++);//6-Npc_graphic

       this.Npc_level = sfsa.GetInt(index++);//7-Npc_level

       this.Npc_sound = sfsa.GetUtfString(index++);//8-Npc_sound

       this.Npc_hire = sfsa.GetUtfString(index++);//9-Npc_hire

       this.Npc_price = sfsa.GetUtfString(index++);//10-Npc_price
       // Eleven reads in total, so a call at index 1 returns 12, which is where the next record
       // starts.
       return index;
    }
}
