/// <summary>
/// Implementers receive a PROTOCAL_TYPE for each server message, plus notices of connection and
/// disconnection.
/// </summary>
public interface INetwork
{
	void OnReceiveServerMessage(PROTOCAL_TYPE pType);

	void OnConnectServer();

	void OnDisconnectServer();
}
