/*
 * Holds one record of ten slots: an int myid followed by nine UTF strings. GetData reads them from
 * a caller-given index and returns the index after them. SavaData appends them in the same order,
 * so the two methods define the layout together and must be changed together.
 */
using UnityEngine;
using Sfs2X.Entities.Data;


public class C_Output_Individuality
{
    /// <summary>
    /// Slot 0. It is the key that C_Output_Individuality_Control matches in GetDataByID and returns
    /// from GetIDByBasiid.
    /// </summary>
    private int myid;
    private string idhun;
    private string body;
    private string building;
    private string making1;
    private string making2;
    private string making3;
    /// <summary>
    /// task1 to task3 fill slots 7 to 9. The control class tests each one for exact equality with a
    /// base id, so they must be non-null on any record it scans.
    /// </summary>
    private string task1;
    private string task2;
    private string task3;

    public int getMyid()
    {
        return myid;
    }

    public void setMyid(int myid)
    {
        this.myid = myid;
    }

    public string getIdhun()
    {
        return idhun;
    }

    public void setIdhun(string idhun)
    {
        this.idhun = idhun;
    }

    public string getBody()
    {
        return body;
    }

    public void setBody(string body)
    {
        this.body = body;
    }

    public string getBuilding()
    {
        return building;
    }

    public void setBuilding(string building)
    {
        this.building = building;
    }

    public string getMaking1()
    {
        return making1;
    }

    public void setMaking1(string making1)
    {
        this.making1 = making1;
    }

    public string getMaking2()
    {
        return making2;
    }

    public void setMaking2(string making2)
    {
        this.making2 = making2;
    }

    public string getMaking3()
    {
        return making3;
    }

    public void setMaking3(string making3)
    {
        this.making3 = making3;
    }

    public string getTask1()
    {
        return task1;
    }

    public void setTask1(string task1)
    {
        this.task1 = task1;
    }

    public string getTask2()
    {
        return task2;
    }

    public void setTask2(string task2)
    {
        this.task2 = task2;
    }

    public string getTask3()
    {
        return task3;
    }

    public void setTask3(string task3)
    {
        this.task3 = task3;
    }

    /// <summary>
    /// Always returns index + 10; for example, from index 0 it reads slots 0 to 9 and returns 10.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        setMyid(sfsa.GetInt(index++));
        setIdhun(sfsa.GetUtfString(index++));
        setBody(sfsa.GetUtfString(index++));
        setBuilding(sfsa.GetUtfString(index++));
        setMaking1(sfsa.GetUtfString(index++));
        setMaking2(sfsa.GetUtfString(index++));
        setMaking3(sfsa.GetUtfString(index++));
        setTask1(sfsa.GetUtfString(index++));
        setTask2(sfsa.GetUtfString(index++));
        setTask3(sfsa.GetUtfString(index++));
        return index;
    }

    /// <summary>
    /// Appends to the end of sfsa, using AddInt only for myid to match the GetInt read.
    /// </summary>
    public void SavaData(ISFSArray sfsa)
    {
        sfsa.AddInt(myid);
        sfsa.AddUtfString(idhun);
        sfsa.AddUtfString(body);
        sfsa.AddUtfString(building);
        sfsa.AddUtfString(making1);
        sfsa.AddUtfString(making2);
        sfsa.AddUtfString(making3);
        sfsa.AddUtfString(task1);
        sfsa.AddUtfString(task2);
        sfsa.AddUtfString(task3);
    }
}
