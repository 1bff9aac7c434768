/// <summary>
/// An empty class whose one member is a constructor that does nothing.
/// </summary>
public class RENLETEC_ActorValue {

	public RENLETEC_ActorValue(){
	}
}
