/*
 * Holds one server notice read from five consecutive ISFSArray slots.
 */
using System;

using Sfs2X.Entities.Data;

public class ServerNotice

{



    private int notice_id;



    private string title;



	private string content;



    private string tag;

	

    private int priority;
    public ServerNotice()

    {

    }



    public String getTag()
    {
        return tag;
    }

    public void setTag(String tag)
    {
        this.tag = tag;
    }

    public int getPriority()
    {
        return priority;
    }

    public void setPriority(int priority)
    {
        this.priority = priority;
    }

    public int getNotice_id()

    {

        return notice_id;

    }

    public void setNotice_id(int notice_id)

    {

        this.notice_id = notice_id;

    }

    public String getTitle()

    {

        return title;

    }

    public void setTitle(String title)

    {

        this.title = title;

    }

    public String getContent()

    {

        return content;

    }

    public void setContent(String content)

    {

        this.content = content;

    }

    /// <summary>
    /// Order is id (int), then title, content and tag (UTF strings), then priority (int). Returns
    /// start + 5, so from slot 2 it returns 7 and the next notice starts there.
    /// </summary>
    public int getData(ISFSArray sfa, int index)

    {

        

        setNotice_id(sfa.GetInt(index++));

        setTitle(sfa.GetUtfString(index++));

        setContent(sfa.GetUtfString(index++));

        setTag(sfa.GetUtfString(index++));
        setPriority(sfa.GetInt(index++));
        return index;

    }

    

}
