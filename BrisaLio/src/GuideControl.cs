/*
 * Keeps one lazily created, shared list of Guide rows. The list is written to and read from an
 * ISFSArray as a count followed by each row, and it can be searched by id.
 */
using System;
using System.Collections;
using System.Linq;

public class GuideControl
{
    public static GuideControl instance;		
		
    private ArrayList guideList = new ArrayList();		
    public GuideControl(){		
    }		
    public static GuideControl getInstance(){		
        if(instance == null){		
            instance = new GuideControl();		
        }		
        return instance;		
    }		
		
    /// <summary>
    /// The count goes first so getData knows how many rows follow.
    /// </summary>
    public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)		
    { 		
        sfsa.AddInt(this.getGuideList().Count);		
        for( int i = 0; i< this.getGuideList().Count; i++)		
        {		
            Guide t1 = this.getGuideList()[i] as Guide;		
            t1.saveData(sfsa);		
        }		
    }		
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)		
    {		
        // Clearing first makes getData replace the rows rather than append to them.
        this.getGuideList().Clear();		
        int c1 = sfsa.GetInt(index++);		
        for (int i = 0; i < c1; i++)		
        {		
            Guide t1 = new Guide();		
            index = t1.getData(sfsa, index);		
            this.getGuideList().Add(t1);		
        }		
        return index;		
    }		
    
    public System.Collections.ArrayList getGuideList() {		
        return guideList;		
    }		
    
    public void setGuideList(ArrayList guideList) {		
        this.guideList = guideList;		
    } 
    /// <summary>
    /// Returns the first entry whose id matches, skipping anything that is not a Guide, or null
    /// when none matches.
    /// </summary>
    public Guide GetGuideById(int id)
    {
        for (int i = 0; i < guideList.Count; i++)
        {
            Guide one = guideList[i] as Guide;
            if (one != null && id == one.getId())
            {
                return one;
            }
        }

        return null;
    }
}
