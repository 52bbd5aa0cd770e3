/// <summary>
/// Implementers receive each packet's raw bytes with its PROTOCAL_TYPE, along with notices of
/// connection, sending and disconnection.
/// </summary>
public interface INetworkExtend
{
	void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket);

	void OnConnect();

	void OnDisconnect();

	void OnSend();

	void OnReDisconnect();
}
