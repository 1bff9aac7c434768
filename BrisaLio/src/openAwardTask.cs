/*
 * Holds one task row: four ints (id, openday, title, tag) and four strings stored as received.
 * getData assigns the fields directly in that order and returns the next read position for
 * openAwardTaskControl.
 */
using System;
using UnityEngine;
using Sfs2X.Entities.Data;
public class openAwardTask {
    /// <summary>
    /// Key used by openAwardTaskControl.GetDataByID.
    /// </summary>
    private int id;
    private int openday;
    private int title;
    private int tag;
    private String description;
    private String condtion;
    private String bouns;
    private String jumpto;

    public openAwardTask()
    {


    }
    public int getTitle()
    {
        return title;
    }

    public void setTitle(int title)
    {
        this.title = title;
    }

    public int getTag()
    {
        return tag;
    }

    public void setTag(int tag)
    {
        this.tag = tag;
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public int getOpenday()
    {
        return openday;
    }

    public void setOpenday(int openday)
    {
        this.openday = openday;
    }

    public String getDescription()
    {
        return description;
    }

    public void setDescription(String description)
    {
        this.description = description;
    }

    public String getCondtion()
    {
        return condtion;
    }

    public void setCondtion(String condtion)
    {
        this.condtion = condtion;
    }

    public String getBouns()
    {
        return bouns;
    }

    public void setBouns(String bouns)
    {
        this.bouns = bouns;
    }

    public String getJumpto()
    {
        return jumpto;
    }

    public void setJumpto(String jumpto)
    {
        this.jumpto = jumpto;
    }
    /// <summary>
    /// Reads eight slots, four with GetInt and then four with GetUtfString, and returns index plus
    /// eight; starting at 1 it returns 9. The fields are set directly, so any logic added to a
    /// setter does not run here.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {
        id = sfsa.GetInt(index++);
        openday = sfsa.GetInt(index++);
        title = sfsa.GetInt(index++);
        tag = sfsa.GetInt(index++);
        description = sfsa.GetUtfString(index++);
        condtion = sfsa.GetUtfString(index++);
        bouns = sfsa.GetUtfString(index++);
        jumpto = sfsa.GetUtfString(index++);
        return index;
    }
    
}
