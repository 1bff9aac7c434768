/*
 * Holds one ranking row with a user id, rank, profession, level, name, layers, time and title.
 * saveData and getData share that 8-slot order, mixing strings and ints. getDataList decodes a
 * counted list of rows.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class FututaRank
{

    /// <summary>
    /// The fields are public as well as having accessors, so they can be changed directly without
    /// going through the setters.
    /// </summary>
    public String u_id;
    public int rank;
    //职业
    public int profession;
    public int level;
    public String name;
    public int layers;
    public int time;
    public int title;

    public String getU_id()
    {
        return u_id;
    }
    public void setU_id(String u_id)
    {
        this.u_id = u_id;
    }


    public int getRank()
    {
        return rank;
    }
    public void setRank(int rank)
    {
        this.rank = rank;
    }



    public int getProfession()
    {
        return profession;
    }
    public void setProfession(int profession)
    {
        this.profession = profession;
    }

    public int getLevel()
    {
        return level;
    }
    public void setLevel(int level)
    {
        this.level = level;
    }


    public String getName()
    {
        return name;
    }
    public void setName(String name)
    {
        this.name = name;
    }


    public int getLayers()
    {
        return layers;
    }

    public void setLayers(int layers)
    {
        this.layers = layers;
    }

    public int getTime()
    {
        return time;
    }

    public void setTime(int time)
    {
        this.time = time;
    }

    public int getTitle()
    {
        return title;
    }

    public void setTitle(int title)
    {
        this.title = title;
    }

    /// <summary>
    /// Appends the eight values in the exact order getData reads them, with the strings in slots 1
    /// and 5.
    /// </summary>
    public void saveData(ISFSArray sfArray)
    {

        sfArray.AddUtfString(getU_id());
        sfArray.AddInt(getRank());
        sfArray.AddInt(getProfession());
        sfArray.AddInt(getLevel());
        sfArray.AddUtfString(getName());
        sfArray.AddInt(getLayers());
        sfArray.AddInt(getTime());
        sfArray.AddInt(getTitle());
    }
    /// <summary>
    /// Reads eight consecutive slots and returns index + 8.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setU_id(sfsa.GetUtfString(index++));
        setRank(sfsa.GetInt(index++));
        setProfession(sfsa.GetInt(index++));
        setLevel(sfsa.GetInt(index++));
        setName(sfsa.GetUtfString(index++));
        setLayers(sfsa.GetInt(index++));
        setTime(sfsa.GetInt(index++));
        setTitle(sfsa.GetInt(index++));

        return index;
    }

    /// <summary>
    /// Reads a count and then that many rows from consecutive slots. With index 0 and a count of 3,
    /// the rows start at 1, 9 and 17 and the data ends at 25. That end index is not returned, so a
    /// caller reading further must work it out as index + 1 + 8*count.
    /// </summary>
    public static List<FututaRank> getDataList(ISFSArray sfsa, int index)
    {
        List<FututaRank> futuLevelDatas = new List<FututaRank>();
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            FututaRank futuLevel = new FututaRank();
            index = futuLevel.getData(sfsa, index);
            futuLevelDatas.Add(futuLevel);
        }
        return futuLevelDatas;
    }
}
