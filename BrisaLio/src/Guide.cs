/*
 * Holds one row of nine values: an id, an explain string, a nextguide number, a series, a type, a
 * value string and three more strings. saveData appends them to an ISFSArray in a fixed order.
 * getData reads them back in that order and returns the index past the ninth value, so
 * GuideControl can read rows one after another. The value string is rewritten on every set,
 * including the one made during getData.
 */
using System;

public class Guide
{
	private int id;
	private String explain;
	private int nextguide;
	private int series;
	private int guide_type;
	private String guide_value;
	private string appear;
	private string disappear1;
	private string disappear2;
	public int getId() {
		return id;
	}
	public void setId(int id) {
		this.id = id;
	}
	public String getExplain() {
		return explain;
	}
	public void setExplain(String explain) {
		this.explain = explain;
	}
	public int getNextguide() {
		return nextguide;
	}
	public void setNextguide(int nextguide) {
		this.nextguide = nextguide;
	}
	public int getSeries() {
		return series;
	}
	public void setSeries(int series) {
		this.series = series;
	}
	public int getGuide_type() {
		return guide_type;
	}
	public void setGuide_type(int guide_type) {
		this.guide_type = guide_type;
	}
	public String getGuide_value() {
		return guide_value;
	}
	public void setGuide_value(String guide_value) {
        // Every ">" becomes "]" before storing, so "a>b" is kept as "a]b" and saveData writes the
        // rewritten text. A null value throws here because Replace is called on it.
        guide_value = guide_value.Replace(">", "]");
		this.guide_value = guide_value;
	}
	public string getAppear() {
		return appear;
	}
	public void setAppear(string appear) {
		this.appear = appear;
	}
	public string getDisappear1() {
		return disappear1;
	}
	public void setDisappear1(string disappear1) {
		this.disappear1 = disappear1;
	}
	public string getDisappear2() {
		return disappear2;
	}
	public void setDisappear2(string disappear2) {
		this.disappear2 = disappear2;
	}
    public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(this.getId());
        sfsa.AddUtfString(this.getExplain());
        sfsa.AddInt(this.getNextguide());
        sfsa.AddInt(this.getSeries());
        sfsa.AddInt(this.getGuide_type());
        sfsa.AddUtfString(this.getGuide_value());
        sfsa.AddUtfString(this.getAppear());
        sfsa.AddUtfString(this.getDisappear1());
        sfsa.AddUtfString(this.getDisappear2());
    }
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        this.setId(sfsa.GetInt(index++));
        this.setExplain(sfsa.GetUtfString(index++));
        this.setNextguide(sfsa.GetInt(index++));
        this.setSeries(sfsa.GetInt(index++));
        this.setGuide_type(sfsa.GetInt(index++)); 
        this.setGuide_value(sfsa.GetUtfString(index++));
        this.setAppear(sfsa.GetUtfString(index++));
        this.setDisappear1(sfsa.GetUtfString(index++));
        this.setDisappear2(sfsa.GetUtfString(index++));
        // Post-increment yields the value before adding one, so the caller gets the index just
        // past the ninth slot; starting at index 0 returns 9.
        return index++;
    }
}
