/*
 * Runs one TCP connection to a game server, where every packet starts with an 8-byte header: a
 * ushort size, an encrypt-type byte, a sequence byte, a ushort checksum and a ushort protocol
 * type. Callers build a packet with PacketStart and then either queue it with PacketEnd or write
 * it at once with PacketEndDirect. Update drives ReadSocket, which sends at most one queued packet
 * once the handshake is marked complete and passes received bytes to ProcessCommand.
 * ConnectWithCallBack and ReConnectAsync both reset the send and receive counters on success and
 * send a NET_CONNECT packet carrying a freshly generated AES key. Sequence numbers then run from 1
 * to 200 and wrap to 1, and the checksum is the wrapping 16-bit sum of the payload bytes as sent.
 * Incoming packets are checked for sequence and checksum, decrypted and handed to the
 * INetworkExtend delegate, which is also told about sends and disconnects.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Threading;

using com.lanralin.crypt;

public class GameNetworkManager
{
	/// <summary>
	/// Address kinds chosen by the first field of the config text; a domain is resolved to an IP
	/// string once, at load time.
	/// </summary>
	private enum E_NETWORK_ADDRESS_TYPE
	{
		eNT_IPADDRESS = 0,
		eNT_DOMAIN,
	};	
	
	/// <summary>
	/// Parsed into the Guid that is written into every NET_CONNECT packet.
	/// </summary>
	const string strUUID = "00000000-0000-0000-0000-000000000000";
	
	/// <summary>
	/// 20 KB buffers for received bytes and queued outgoing packets; each must hold every
	/// unprocessed or unsent byte, since nothing here grows them.
	/// </summary>
	const int MAX_BUFFER = 1024 * 20;
	const int MAX_READ_SIZE = 1024;
	/// <summary>
	/// Sequence numbers run from 1 to this limit and then restart at 1, for sending (IncSendCount)
	/// and receiving (IncRecvCount) alike.
	/// </summary>
	const int MAX_PACKET_SEQUENCE = 200;
	/// <summary>
	/// The size field counts these header bytes as well as the payload.
	/// </summary>
	const ushort usHeaderSize = 8;
	
	byte [] m_RecvBuffer = new byte[MAX_BUFFER];
	/// <summary>
	/// Holds the one packet being built; PacketStart rewinds over it, so a packet must be queued or
	/// sent before the next one is started.
	/// </summary>
	byte [] m_SendBuffer = new byte[MAX_READ_SIZE * 4];
	
	/// <summary>
	/// Queued outgoing packets stored back to back from offset 0; m_SendOffset is the number of
	/// bytes in use.
	/// </summary>
	byte [] m_SendRingBuffer = new byte[MAX_BUFFER];
	/// <summary>
	/// Scratch copy of the packet being sent, where its payload is encrypted in place and its
	/// header rewritten.
	/// </summary>
	byte [] m_SendTempBuffer = new byte[MAX_READ_SIZE * 4];
	
	private TcpClient				m_TCPClient;
	private NetworkStream			m_NetworkStream;

	
	MemoryStream					m_SendStream;
	
	/// <summary>
	/// Stops ReConnectAsync from starting a second attempt while one is pending.
	/// </summary>
	private bool					m_bConnecting = false;
	public bool					m_bConnected = false;
	/// <summary>
	/// Set from outside through SetConnectComplete; until it is true, ReadSocket does not drain the
	/// send queue, so packets added with PacketEnd wait.
	/// </summary>
	private bool					m_bConnectComplete = false;
	/// <summary>
	/// Once OnUserKicked sets this, nothing in this class clears it, and PacketSend stops sending.
	/// </summary>
	private bool					m_bKicked = false;
	
	/// <summary>
	/// ConnectCallback signals this on success and failure alike, so the wait in
	/// ConnectWithCallBack ends as soon as the attempt finishes.
	/// </summary>
	ManualResetEvent				m_TimeoutObject = new ManualResetEvent(false);
		
	// Ring Buffer.
	int								m_Offset = 0;
	MemoryStream					m_SendRingStream;
	int								m_SendOffset;
	/// <summary>
	/// The last sequence number sent or received; ResetCounter sets both to 0.
	/// </summary>
	int								m_SendCount;
	int								m_RecvCount;

	string							m_ServerAddress;
	int								m_ServerPort;
	
	INetworkExtend					m_Interface;

	/// <summary>
	/// Replaced with a new random key on every handshake by _NETCONNECT; used for AES and XOR
	/// payloads in both directions.
	/// </summary>
	AESCipher						m_Cipher;
	E_NETWORK_ADDRESS_TYPE			m_eAdressType;
	
	CTimeAccumulator	m_KickTimeAccumulator = new CTimeAccumulator();
		
	
	public GameNetworkManager()
	{
	}

	~GameNetworkManager()
	{
		Disconnect();
	}
	
	public bool isConnected()
	{
		return m_bConnected;
	}
	
	/// <summary>
	/// Parses "type,address,port" split on commas; type 1 sends the address through DNS. A missing
	/// field throws IndexOutOfRangeException, a non-numeric type or port throws FormatException,
	/// and a failed lookup leaves the address empty. Returns false only for null text.
	/// </summary>
	public bool LoadConfig(string text)
	{
		if(text == null)
		{
			Debug.Log( "GameConfig Data Load Failed!!");
			return false;
		}	
		
		char[] splitDeim = new char[]{','};
		string[] strArr = text.Split(splitDeim);
		
		m_eAdressType = (E_NETWORK_ADDRESS_TYPE)int.Parse(strArr[0]);
		m_ServerAddress = strArr[1];
		switch(m_eAdressType)
		{
			case E_NETWORK_ADDRESS_TYPE.eNT_DOMAIN:
				m_ServerAddress = DomainToIP(m_ServerAddress);
				break;
			case E_NETWORK_ADDRESS_TYPE.eNT_IPADDRESS:
				m_ServerAddress = strArr[1];
				break;
		}
		
			  	
		m_ServerPort = int.Parse(strArr[2]);
		return true;
	}
	
	/// <summary>
	/// Returns the first address from the DNS lookup, or an empty string if the lookup throws or
	/// yields no addresses.
	/// </summary>
	private string DomainToIP(string strDomain)
	{
		IPHostEntry ip;


		try
		{
			ip = Dns.Resolve(strDomain); 
		}
		catch (System.Exception e) 
		{
			Debug.Log( "\tUnable to resolve host: " + e.Message ); 
			return string.Empty;
		}
		
		for ( int i=0; i< ip.AddressList.Length; i++ ) {
			IPAddress ipAddress;
			ipAddress = ip.AddressList[i];
			
			return ipAddress.ToString();

		}
		return string.Empty;
	}
	
	/// <summary>
	/// IPAddress(long) reads the value in network byte order as laid out in memory, so on a
	/// little-endian machine the lowest byte of uiBinaryAddress becomes the first octet.
	/// </summary>
	public void ChangeServerInfo(uint uiBinaryAddress, ushort usPort)
	{
		IPAddress addr = new IPAddress(uiBinaryAddress);

		m_ServerAddress = addr.ToString();
		m_ServerPort = (int)usPort;

		addr = null;
	}
	
	void ResetCounter()
	{
		m_SendCount		= 0;
		m_RecvCount		= 0;
	}
	
	/// <summary>
	/// Must run before any packet is built, because it creates the streams over the send buffers.
	/// Config is loaded from the ServerData text resource only in the editor or when the patch
	/// manager skips the address download; otherwise address and port stay as they are until
	/// LoadConfig or ChangeServerInfo sets them.
	/// </summary>
	public bool Initialize()
	{		
		m_SendStream = new MemoryStream(m_SendBuffer);
			
		m_SendRingStream = new MemoryStream(m_SendRingBuffer);
		
		if(GlobalData.GetAssetPatchManager().isSkipIPDown() || Application.isEditor)
		{
			TextAsset config = Resources.Load("ServerData") as TextAsset;
			if(config == null)
			{
				Debug.Log( "GameConfig Data Load Failed!!");
				return false;
			}
			
			return LoadConfig(config.text);
		}
		return true;
	}
	
	/// <summary>
	/// Starts a new packet at offset 0 of m_SendBuffer and overwrites whatever was built before;
	/// the stream position after writing is taken as the packet length.
	/// </summary>
	public BinaryWriter PacketStart()
	{
		m_SendStream.Seek(0, SeekOrigin.Begin);
		BinaryWriter bw;

		bw = new BinaryWriter(m_SendStream);
		return bw;
	}
	
	/// <summary>
	/// Writes the built packet straight to the socket without queuing, encryption or header
	/// rewriting, so the caller must fill in the header; does nothing while not connected.
	/// </summary>
	public void PacketEndDirect()
	{
		if(!m_bConnected)
			return;
		
		m_NetworkStream.Write(m_SendBuffer, 0, (int)m_SendStream.Position);
		
		m_SendStream.Flush();
		m_Interface.OnSend();
	}
	
	/// <summary>
	/// Appends the built packet to the send queue unchanged; PacketSend later encrypts it and fills
	/// in its sequence and checksum. Example: queuing packets of 20 and 30 bytes leaves
	/// m_SendOffset at 50.
	/// </summary>
	public void PacketEnd()
	{
		m_SendRingStream.Write(m_SendBuffer, 0, (int)m_SendStream.Position);

		m_SendOffset += (int)m_SendStream.Position;
		
		m_SendStream.Flush();
	}
		
	public void SetNetDelegate(INetworkExtend Interface)
	{
		m_Interface = Interface;
	}
	
	
	/// <summary>
	/// Runs on the callback thread when BeginConnect finishes and only records success; stream
	/// setup and the handshake are left to the thread waiting in ConnectWithCallBack.
	/// </summary>
	public void ConnectCallback(IAsyncResult ar)
	{
		try
		{
			m_bConnected = false;
	        TcpClient tClient = ar.AsyncState as TcpClient;
            if (tClient.Client != null)
            {
                tClient.EndConnect(ar);
                m_bConnected = true;    
            }
            else
            {
                m_bConnected = false;
            }
		}
		catch
		{
			m_bConnected = false; 
		}
		finally
		{	
			m_TimeoutObject.Set();
        }
        
        
	}

	/// <summary>
	/// Completes a ReConnectAsync attempt on the callback thread. On success it sets up the stream,
	/// resets the counters and sends the handshake; on any failure it tears the client down and
	/// reports OnReDisconnect.
	/// </summary>
	public void ReConnectCallBack(IAsyncResult ar)
	{
		try
		{
			m_bConnected = false;
			m_bConnecting = false;

	        System.Net.Sockets.TcpClient tClient = ar.AsyncState as System.Net.Sockets.TcpClient;
            if (tClient.Client != null)
            {
                tClient.EndConnect(ar);
                m_bConnected = true;
                
                m_NetworkStream = m_TCPClient.GetStream();
		
				m_TCPClient.ReceiveTimeout = 1000;
				m_TCPClient.SendTimeout = 1000;

				m_TCPClient.Client.Blocking = true;  
				
				ResetCounter();
				_NETCONNECT();
  
            }
            else
            {
            	Disconnect();
            	m_Interface.OnReDisconnect();
            }
		}
		catch
		{
			Disconnect();
			m_Interface.OnReDisconnect();
		}
		finally
		{	
			m_bConnecting = false; 
        }
	}
	
	/// <summary>
	/// Starts a non-blocking connect and returns at once; the result arrives through
	/// ReConnectCallBack.
	/// </summary>
	public void ReConnectAsync()
	{
		if(m_bConnecting == true) 
			return;
		
		if(m_TCPClient != null && m_TCPClient.Client.Connected == true )
		{
			Debug.LogWarning(" TCP Client Aready Connected!!" );
			return;
		}
		
		m_bConnecting = true;
		m_TCPClient = new TcpClient();
		m_TCPClient.BeginConnect(m_ServerAddress, m_ServerPort, new AsyncCallback(ReConnectCallBack), m_TCPClient);

	}	
	
	/// <summary>
	/// Blocks the caller for up to timeoutMSec while the async connect runs. Returns true if
	/// already connected or once the connection is made, even when sending the handshake threw one
	/// of the caught exceptions, which are only logged.
	/// </summary>
	public bool ConnectWithCallBack(int timeoutMSec)
	{
		
		if(m_TCPClient != null && m_TCPClient.Client.Connected == true )
		{
			Debug.LogWarning(" TCP Client Aready Connected!!" );
			return true;
		}

		// Set the wait to wait only a specified time 
		m_TimeoutObject.Reset();
		m_TCPClient = new TcpClient();
		m_TCPClient.BeginConnect(m_ServerAddress, m_ServerPort, new AsyncCallback(ConnectCallback), m_TCPClient);
		
		// WaitOne returns false on timeout, and the else branch then closes the pending client and
		// clears it.
		if(m_TimeoutObject.WaitOne(timeoutMSec, false))
		{
			if(m_bConnected)
			{
				m_NetworkStream = m_TCPClient.GetStream();
		
				// One-second socket timeouts; with the socket set to blocking, reads and writes
				// wait up to these limits.
				m_TCPClient.ReceiveTimeout = 1000;
				m_TCPClient.SendTimeout = 1000;

				m_TCPClient.Client.Blocking = true;  
				
				try
				{
					ResetCounter();
					_NETCONNECT();
				}
				catch(System.ArgumentNullException e)
				{
					GlobalData.GetLevelManager().ReportLogFile(e.ToString());
				}
				catch(System.FormatException e)
				{
					GlobalData.GetLevelManager().ReportLogFile(e.ToString());
				}
				catch(System.OverflowException e)
				{
					GlobalData.GetLevelManager().ReportLogFile(e.ToString());
				}
				return true;

			}
			else
			{
				
				return false;
			}
		}
		else
		{
			m_TCPClient.Close();
			m_TCPClient = null;
			
			return false;
		}
	}
	
	public bool Connect()
	{
		try
		{
			m_TCPClient			= new TcpClient(m_ServerAddress, m_ServerPort);
			m_NetworkStream		= m_TCPClient.GetStream();
			
			m_TCPClient.ReceiveTimeout = 1000;
			m_TCPClient.SendTimeout = 1000;
			m_TCPClient.Client.Blocking = true;          
			
			m_bConnected		= true;
		}
		catch( System.Exception )
		{
			m_bConnected		= false;

			return false;
		}
		return true;
	}

	/// <summary>
	/// Does nothing when there is no client. The finally block runs even when a catch returns, so
	/// in every case the flags are cleared, the send and receive buffers are replaced and any
	/// partial received packet is discarded.
	/// </summary>
	public void Disconnect()
	{
		if(m_TCPClient != null)
		{
			m_bConnectComplete = false;
			ResetCounter();
			try
			{
				m_TCPClient.Client.Disconnect(false );
				m_TCPClient.Client.Close();
				m_TCPClient.Close();
			}
			catch( ObjectDisposedException )
			{
				return;
			}
	
			catch (System.Net.Sockets.SocketException)
			{
				return;	
			}
			catch (NullReferenceException)
			{
				return;	// a client whose connection failed or was closed holds no socket
			}
			finally
			{
				m_bConnected		= false; 
				m_TCPClient = null;
				
				m_SendBuffer = null;
				m_SendStream = null;
				m_SendBuffer = new byte[MAX_BUFFER];
				m_SendStream = new MemoryStream(m_SendBuffer);
				
				m_RecvBuffer = null;
				m_RecvBuffer = new byte[MAX_BUFFER];
				m_Offset = 0;
				
				if(m_NetworkStream != null)
				{
					m_NetworkStream.Close();
					m_NetworkStream = null;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Sends the oldest queued packet, at most one per call. Example: with packets of 20 and 30
	/// bytes queued, it copies the first 20 bytes to m_SendTempBuffer and moves the other 30 to the
	/// front of the ring buffer. m_SendOffset becomes 30 and the stream is left positioned there,
	/// so PacketEnd appends after them.
	/// </summary>
	public void PacketSend()
	{
		if(m_SendOffset > 0 && m_NetworkStream.CanWrite && !m_bKicked)
		{
			MemoryStream ms = new MemoryStream(m_SendTempBuffer);
			ms.Seek(0, SeekOrigin.Begin);
			
			m_SendRingStream.Seek(0, SeekOrigin.Begin);
			BinaryReader br = new BinaryReader(m_SendRingStream);
			
			ushort packetSize = br.ReadUInt16();
			// The byte after the size is the encrypt type that the builder wrote into its header.
			byte packetType = br.ReadByte();
			byte packetSequence = 0;
			ushort packetCheckSum = 0;
			
			m_SendOffset -= packetSize;
			m_SendRingStream.Seek(0, SeekOrigin.Begin);
			
			byte[] data = br.ReadBytes((int)packetSize);
			
			ms.Write(data, 0, data.Length);
			
			if(m_SendOffset > 0)
			{
				byte[] next = br.ReadBytes(m_SendOffset);
				System.Buffer.BlockCopy (next, 0, m_SendRingBuffer, 0, next.Length);
				m_SendRingStream.Seek(m_SendOffset, SeekOrigin.Begin);
			}
			
			ushort usSize = 0;
			// Encrypts the payload in m_SendTempBuffer and returns the new total size, which
			// differs from packetSize after AES padding.
			PacketEncrpt2(packetType, packetSize, out packetCheckSum, out usSize, out packetSequence);
		
			// Rewrites the first six header bytes; the protocol type at offset 6 is kept from the
			// queued packet.
			BinaryWriter newWriter = new BinaryWriter(ms);
			newWriter.Seek(0, SeekOrigin.Begin);
			
			newWriter.Write(usSize);
			newWriter.Write(packetType);
			newWriter.Write(packetSequence);
			newWriter.Write(packetCheckSum);
		
			try
			{
				// If the write fails, the connection is dropped; the packet has already been
				// removed from the queue and is not retried.
				m_NetworkStream.Write(m_SendTempBuffer, 0, (int)usSize);
			}
			catch (System.Exception)
			{
				Debug.LogError("OnDisconnected.....");
				Disconnect();
				m_bConnected = false;
				m_Interface.OnDisconnect();
				return;
			}
			
			IncSendCount();
			m_Interface.OnSend();
			
			// An empty queue rewinds the stream, so the next PacketEnd writes from offset 0.
			if(m_SendOffset == 0){
				m_SendRingStream.Flush();
				m_SendRingStream.Seek(0, SeekOrigin.Begin);
			}
				
		}
	}
	
	/// <summary>
	/// Works on the packet already copied into m_SendTempBuffer. It skips the header, transforms
	/// the payload in place (XOR uses the next sequence number as its key) and sums the transformed
	/// bytes into a wrapping 16-bit checksum; for example, payload bytes 0x10 and 0x20 give 0x30.
	/// The sequence is m_SendCount + 1, or 1 once the count reaches 200; the caller advances the
	/// count only after a successful write.
	/// </summary>
	void PacketEncrpt2(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
	{
		MemoryStream ms = new MemoryStream(m_SendTempBuffer);
		BinaryReader br = new BinaryReader(ms);
		ms.Seek(0, SeekOrigin.Begin);	
		
		br.ReadUInt16();
		br.ReadUInt16();
		br.ReadUInt16();
		br.ReadUInt16();
		
		byte[] bys = br.ReadBytes((int)lSize - usHeaderSize);
			
		byte [] tmpByte = null;
		switch((PACKET_ENCRYPT_TYPE)btEncriptType)
		{
			case PACKET_ENCRYPT_TYPE.pET_AES:
				tmpByte = m_Cipher.Encrypt(bys);
				System.Buffer.BlockCopy (tmpByte, 0, m_SendTempBuffer, usHeaderSize, tmpByte.Length);
				break;
			case PACKET_ENCRYPT_TYPE.pET_XOR:
				tmpByte = m_Cipher.DecryptXOR(bys, (byte)(m_SendCount + 1));
				System.Buffer.BlockCopy (tmpByte, 0, m_SendTempBuffer, usHeaderSize, tmpByte.Length);
				break;
			default:
				tmpByte = bys;
				break;
		}	
		
		uiCheckSum = 0;
		
		for(int i = 0; i < tmpByte.Length; ++i)
		{
			uiCheckSum += tmpByte[i];
		}
		
		uiSize = (ushort)(tmpByte.Length + usHeaderSize);
		if(m_SendCount >= MAX_PACKET_SEQUENCE)
		{
			btSequence = 1;
		}
		else
		{
			btSequence = (byte)(m_SendCount + 1);	
		}
	}
		
	/// <summary>
	/// First checks that the socket is still open, then sends one queued packet if the handshake is
	/// complete. It then reads the available bytes into m_RecvBuffer after any partial packet held
	/// from the last call.
	/// </summary>
	public void ReadSocket()
	{	
		if(!m_bConnected)
		{
			return;	
		}
		
		if(IsConnected() == false)
		{
			Debug.LogWarning("OnDisconnected.....");
			Disconnect();
			
			m_bConnected = false;
			m_Interface.OnDisconnect();
			return;
		}

		
		if (m_bConnectComplete)					// Connect Completed 
		{
			PacketSend();
		}
		
		if ( m_NetworkStream.DataAvailable )
		{
			int size = m_NetworkStream.Read(m_RecvBuffer, m_Offset, MAX_BUFFER - m_Offset);
			ProcessCommand(size);
		}
	}
	
	/// <summary>
	/// Poll with SelectRead is true both when data is waiting and when the peer has closed; peeking
	/// one byte tells the two apart, because a closed connection returns 0 bytes. Returns false
	/// when there is no client or on any socket error.
	/// </summary>
	public bool IsConnected()
	{	
		if(m_TCPClient == null)
			return false;
		
		if (m_TCPClient.Client.Poll(0, SelectMode.SelectRead))
		{	
			
			try
			{
				byte[] buff = new byte[1]; 
				if (m_TCPClient.Client.Receive(buff, SocketFlags.Peek) == 0)
				{
				    // Client disconnected
					buff = null;
					return false;
				}
				buff = null;
			
			}
			catch(System.Exception )
			{
				return false;	
			}
		}
		return true ; 
	}
	
	/// <summary>
	/// Poll waits up to 1000 microseconds, and the result is inverted, so true means the socket is
	/// not ready for the given mode.
	/// </summary>
	public bool ConnectCheck(SelectMode socket)
	{
		if(m_TCPClient == null)
			return false;
		
		bool blockingState  = m_TCPClient.Client.Poll (1000, socket);
		if(blockingState == true)
		{
			return false;
		}
		else
			return true;
	}
	
	/// <summary>
	/// Must be called regularly: it is the only place here that sends queued packets, reads the
	/// socket and advances the kick timer.
	/// </summary>
	public void Update()
	{
	
		ReadSocket();
		
		m_KickTimeAccumulator.Update();
	}
	
	private void OnApplicationQuit() 
	{
		Disconnect();
	}
	
	/// <summary>
	/// Adds the len newly read bytes to m_Offset and handles each complete packet at the front of
	/// m_RecvBuffer. Example: 14 bytes holding a 10-byte packet and 4 bytes of the next are handled
	/// like this: the first packet is dispatched and the 4 bytes are copied to the front. If their
	/// size field says 12, processing stops with m_Offset at 4, so the next Read appends after
	/// them.
	/// </summary>
	public void ProcessCommand(int len)
	{
		MemoryStream ms = new MemoryStream(m_RecvBuffer);
		BinaryReader br = new BinaryReader(ms);
		
		m_Offset += len;
		
		while(m_Offset > 0)
		{
			ushort packetSize = br.ReadUInt16();
			// Large packets are only logged, and processing continues.
			if(packetSize > 700)
			{
				Debug.LogWarning("packetSize : " + packetSize);
			}
			if(m_Offset >= packetSize)
			{
				ushort usPacketType;
				byte[] data = PacketDecrpt(br, packetSize, out usPacketType);
				
				// Header-only packets decode to null data and are still dispatched with their
				// protocol type; a null result for a packet with a payload means a sequence or
				// checksum mismatch, and the connection is dropped.
				if(data == null && packetSize > usHeaderSize )
				{
					Debug.LogError("PacketDecrpt Failed!! packetSize:" + packetSize);
					Disconnect();
					m_Interface.OnDisconnect();
					return;	
				}
				
				// Exceptions from the handler are logged and swallowed, so the remaining buffered
				// packets are still processed.
				try
				{
					m_Interface.OnReceivePacket((PROTOCAL_TYPE)usPacketType, data);
				}
				catch(System.NullReferenceException e)
				{
					Debug.LogWarning(e);
				}
				catch(System.ArgumentNullException e)
				{
					Debug.LogWarning(e);
				}
				catch(System.Exception e)
				{
					Debug.LogError(e.Message + " source:" + e.Source);
				}


				
				m_Offset -= packetSize;	
				if(m_Offset > 0)
				{
					byte[] next = br.ReadBytes(m_Offset);
					System.Buffer.BlockCopy (next, 0, m_RecvBuffer, 0, next.Length);
					ms.Seek(0, SeekOrigin.Begin);
					m_Offset = next.Length;
				}
				else
				{
					ms.Seek(0, SeekOrigin.Begin);
					m_Offset = 0;
					break;
				}
			}
			else
			{
				ms.Seek(0, SeekOrigin.Begin);
				byte[] next = br.ReadBytes(m_Offset);
				System.Buffer.BlockCopy (next, 0, m_RecvBuffer, 0, next.Length);
				m_Offset = next.Length;
				break;
			}
		}
	
	}
	
	/// <summary>
	/// Counts from 1 to 200 and then back to 1, matching the sequence that PacketEncrpt2 stamped on
	/// the packet just sent.
	/// </summary>
	public void IncSendCount()
	{
		if(m_SendCount < MAX_PACKET_SEQUENCE)
		{
			m_SendCount++;
		}
		else
		{
			m_SendCount = 1;
		}
	}
	
	public void IncRecvCount()
	{
		if(m_RecvCount < MAX_PACKET_SEQUENCE)
		{
			m_RecvCount++;
		}
		else
		{
			m_RecvCount = 1;
		}
	}
	
	
	/// <summary>
	/// Same transformation as PacketEncrpt2, but on m_SendBuffer, for packets sent through
	/// PacketEndDirect such as the handshake.
	/// </summary>
	public void PacketEncrpt(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
	{
		MemoryStream ms = new MemoryStream(m_SendBuffer);
		BinaryReader br = new BinaryReader(ms);
		ms.Seek(0, SeekOrigin.Begin);	
		
		br.ReadUInt16();
		br.ReadUInt16();
		br.ReadUInt16();
		br.ReadUInt16();
		
		byte[] bys = br.ReadBytes((int)lSize - 8);
		
		byte [] tmpByte = null;
		switch((PACKET_ENCRYPT_TYPE)btEncriptType)
		{
			case PACKET_ENCRYPT_TYPE.pET_AES:
				tmpByte = m_Cipher.Encrypt(bys);
				System.Buffer.BlockCopy (tmpByte, 0, m_SendBuffer, 8, tmpByte.Length);
				break;
			case PACKET_ENCRYPT_TYPE.pET_XOR:
				tmpByte = m_Cipher.DecryptXOR(bys, (byte)(m_SendCount + 1));
				System.Buffer.BlockCopy (tmpByte, 0, m_SendBuffer, 8, tmpByte.Length);
				break;
			default:
				tmpByte = bys;
				break;
		}	
		
		uiCheckSum = 0;
		
		for(int i = 0; i < tmpByte.Length; ++i)
		{
			uiCheckSum += tmpByte[i];
		}
		
		uiSize = (ushort)(tmpByte.Length + 8);
		if(m_SendCount >= MAX_PACKET_SEQUENCE)
		{
			btSequence = 1;
		}
		else
		{
			btSequence = (byte)(m_SendCount + 1);	
		}
	}

	/// <summary>
	/// Advances m_RecvCount first, so it equals the sequence the sender should have used. The
	/// checksum is taken over the payload as received, before decrypting, and XOR payloads use the
	/// receive count as their key. Returns null on a sequence or checksum mismatch and for
	/// header-only packets.
	/// </summary>
	byte[] PacketDecrpt(BinaryReader reader, ushort packetSize, out ushort usPacketType)
	{
		IncRecvCount();
		
		byte encryptType = reader.ReadByte();
		byte btSequence = reader.ReadByte();	
		ushort packetCheckSum = reader.ReadUInt16();
		usPacketType = reader.ReadUInt16();
		
		if(btSequence != m_RecvCount)
		{
			Debug.LogError("Network!! Packet sequence error!! btSequence:" + btSequence + ", m_RecvCount:" + m_RecvCount);
			return null;	
		}
		
		if(packetSize <= usHeaderSize) return null;
		
		byte[] data = reader.ReadBytes(packetSize - usHeaderSize);
		
		ushort usCheckSum = 0;
		
		for(int i = 0; i < data.Length; ++i)
		{
			usCheckSum += data[i];
		}
		
		if(usCheckSum != packetCheckSum)
		{
			Debug.LogError("Network!! Packet Check sum error!! usCheckSum:" + usCheckSum + ", packetCheckSum:" + packetCheckSum);
			return null;	
		}
		
		byte [] tmpByte = null;
		
		switch((PACKET_ENCRYPT_TYPE)encryptType)
		{
			case PACKET_ENCRYPT_TYPE.pET_AES:
				tmpByte = m_Cipher.Decrypt(data);
				break;
			case PACKET_ENCRYPT_TYPE.pET_XOR:
				tmpByte = m_Cipher.DecryptXOR(data, (byte)m_RecvCount);
				break;
			default:
				tmpByte = data;
				break;
		}
		
		return tmpByte;
	}

	/// <summary>
	/// Builds the handshake: a new AES cipher with a random key, then a NET_CONNECT packet holding
	/// the Guid bytes, a zero byte and the raw key. It is sent unencrypted with sequence 1 right
	/// after ResetCounter.
	/// </summary>
	void _NETCONNECT()
	{
		if(m_Cipher != null)
			m_Cipher = null;

		m_Cipher = new AESCipher(null,null);
		byte [] bKey = m_Cipher.GetKey();

		Guid uuid = new Guid(strUUID);

		BinaryWriter bw = PacketStart();

		// A placeholder header of three zero ushorts plus the protocol type, filled in once
		// PacketEncrpt has computed size, sequence and checksum.
		long usSizePos = bw.BaseStream.Position;
		ushort packetSize = 0;
		bw.Write(packetSize);

		bw.Write(packetSize);
		bw.Write(packetSize);
		bw.Write((ushort)PROTOCAL_TYPE.NET_CONNECT);

		bw.Write(uuid.ToByteArray(), 0, uuid.ToByteArray().Length);
		bw.Write((byte)0);
		bw.Write(bKey, 0, bKey.Length);

		long cursize = bw.BaseStream.Position;

		ushort usCheckSum = 0;
		ushort usSize = 0;
		byte usSequence = 0;

		PacketEncrpt((byte)PACKET_ENCRYPT_TYPE.pET_NONE, cursize, out usCheckSum, out usSize, out usSequence);
		bw.Seek((int)usSizePos, SeekOrigin.Begin);
		bw.Write(usSize);
		bw.Write((byte)PACKET_ENCRYPT_TYPE.pET_NONE);
		bw.Write(usSequence);
		bw.Write(usCheckSum);

		// PacketEndDirect sends Position bytes, so the position is set to the final packet size.
		bw.BaseStream.Position = usSize;
		
		bw.Flush();

		PacketEndDirect();		//send
		// Moves the send count to 1, so the next queued packet carries sequence 2.
		IncSendCount();
	}

	public void SetConnectComplete(bool bConnectedComplete)
	{
		m_bConnectComplete = bConnectedComplete;
	}
	
	public bool IsConnectComplete()
	{
		return m_bConnectComplete;
	}
	
	public string GetServerAddress()
	{
		if(m_ServerAddress == null)
			return null;
		
		return m_ServerAddress;
	}
	
	/// <summary>
	/// Blocks further sends, drops the connection and starts the kick timer; Update advances that
	/// timer, which calls the level manager's OnBack after nDelaySecond seconds. Open popups are
	/// closed and a notice is shown.
	/// </summary>
	public void OnUserKicked(byte btType, int nDelaySecond)
	{
		m_bKicked = true;
		Disconnect();
		m_KickTimeAccumulator.Init((float)nDelaySecond, 0.0f, new CTimeAccumulator.TimerDelegate(GlobalData.GetLevelManager().OnBack), true);
		GamePopupUI.ClosePopup(true, false);
		GamePopupUI.OpenPopup_Notice(new CPopupInfo_Notice(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(1170160u), true));
	}
};
