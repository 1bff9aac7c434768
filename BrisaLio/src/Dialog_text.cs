/*
 * Name and content pair that writes itself to an ISFSArray with saveData and reads itself back
 * with getData. Both methods use the same order, id then content, so reading a written pair from
 * its start index returns that index plus 2.
 */
using Sfs2X.Entities.Data;

public class Dialog_text
{
	private   string  dialog_id;
	private string content;

	public  Dialog_text ()
	{
	}
	
	public  string  getDialog_id()
	{
		return this.dialog_id;
	}
	
	public  void  setDialog_id (string dialog_id ){
		
		this.dialog_id = dialog_id;
	}

	public string getContent() {
		return content;
	}

	public void setContent(string content) {
		this.content = content;
	}

	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddUtfString(this.dialog_id);
		sfsa.AddUtfString(this.content);
	}
	
	public  int  getData(ISFSArray sfsa,int index)
	{
		this.setDialog_id(sfsa.GetUtfString(index++));
		this.setContent(sfsa.GetUtfString(index++));
		return index;
	}
}
