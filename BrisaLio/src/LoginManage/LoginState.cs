namespace LoginManage
{
	/// <summary>
	/// One step of the game's start, run by GameLoginManager: onEnter runs as a coroutine when the
	/// step begins, IsFinish is asked every frame, and onExit runs before the next step begins.
	/// </summary>
	public interface LoginState
	{
		System.Collections.IEnumerator onEnter();
		void onExit();
		bool IsFinish();
	}
}
