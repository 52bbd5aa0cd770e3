/// <summary>
/// Four callbacks are declared, and each one takes a single string argument.
/// </summary>
public interface IRalraTiaMessageDelegater
{
	void onGetGift(string arg);

	void onGetGiftFailed(string arg);

	void RalratiaLiveOnEvent(string arg);

	void onGameResume(string arg);
}
