// Replacement for the SmartFox 2X client library (Sfs2X): a room as the client sees it (event "room" values).
namespace Sfs2X.Entities
{
	public interface Room
	{
		int Id { get; }
		string Name { get; }
	}

	public class SFSRoom : Room
	{
		private readonly int id;
		private readonly string name;

		public SFSRoom(int id, string name)
		{
			this.id = id;
			this.name = name;
		}

		public int Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		public override string ToString()
		{
			return "[Room: " + name + ", Id: " + id + "]";
		}
	}
}
