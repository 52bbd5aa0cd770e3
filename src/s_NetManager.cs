using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The network component of the NetManager object. It wraps GameNetworkManager, which sends the
/// hello itself, writes requests through Write, reads the reply in hand through Read, and hands each
/// reply to the current scene and to the managers that read replies of their own (the daily missions
/// and the one-time offers' list end with their managers).
/// </summary>
public class s_NetManager : MonoBehaviour, INetworkExtend
{
	// Answer codes of NETCONNECT_RESULT, the server's answer to the hello.
	const byte						CONNECT_RESULT_OK				= 0;
	const byte						CONNECT_RESULT_INVALID_CLIENT	= 1;
	const byte						CONNECT_RESULT_MAINTENANCE		= 2;

	const int						CONNECT_TIMEOUT					= 3000;

	public GameNetworkManager		m_NetworkManager				= null;

	public PacketWriter				Write							= null;
	public PacketReader				Read							= null;

	public bool						InvalidClient					= false;
	public bool						ServerMaintenace				= false;

	INetwork						m_Interface						= null;
	s_LevelManager					LEVEL_MANAGER					= null;

	bool							m_bReConnecting					= false;
	// Set by OnReDisconnect, which runs on a pool thread; Update acts on it.
	volatile bool					m_bReConnectFailed				= false;
	bool							m_bReConnectFail_GotoLogo		= false;

	void Awake()
	{
		// The connection outlives scene loads; when LogoScene loads again, the kept one goes on.
		if (GameObject.Find("NetManager") != gameObject)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		m_NetworkManager = new GameNetworkManager();
		m_NetworkManager.SetNetDelegate(this);
		m_NetworkManager.Initialize();

		Write = new PacketWriter();
		Write.SetNetworkManager(m_NetworkManager);
		Read = new PacketReader();
	}

	void Update()
	{
		if (m_bReConnectFailed)
		{
			m_bReConnectFailed = false;
			OnReConnectFail();
		}

		m_NetworkManager.Update();
	}

	void OnApplicationQuit()
	{
		m_NetworkManager.Disconnect();
	}

	public void SetInterface(INetwork Interface)
	{
		m_Interface = Interface;
	}

	public void SetDataManager(s_LevelManager levelManager)
	{
		LEVEL_MANAGER = levelManager;
		LEVEL_MANAGER.m_MissionManager._SetNetManager(this);
		LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(this);
	}

	/// <summary>
	/// Called every frame by the logo scene: connects once and then reports the open connection.
	/// </summary>
	public bool ConnectServer()
	{
		if (m_NetworkManager.isConnected() || m_bReConnecting)
			return true;

		return m_NetworkManager.ConnectWithCallBack(CONNECT_TIMEOUT);
	}

	public void Disconnect()
	{
		m_bReConnecting = false;
		m_NetworkManager.Disconnect();
	}

	/// <summary>
	/// Drops the connection and connects again; requests written meanwhile stay queued and go out
	/// once the new connection is complete.
	/// </summary>
	public void DisconnectForce()
	{
		m_NetworkManager.Disconnect();
		ReConnect();
	}

	public bool IsConnected()
	{
		return m_NetworkManager.IsConnected();
	}

	public bool IsConnect()
	{
		return m_NetworkManager.isConnected();
	}

	public bool IsConnectComplete()
	{
		return m_NetworkManager.IsConnectComplete();
	}

	public bool IsReConnectFail_GotoLogo()
	{
		return m_bReConnectFail_GotoLogo;
	}

	public void ClearReConnectFail()
	{
		m_bReConnectFail_GotoLogo = false;
	}

	void ReConnect()
	{
		m_bReConnecting = true;
		m_NetworkManager.ReConnectAsync();
	}

	void OnReConnectFail()
	{
		m_bReConnecting = false;
		m_bReConnectFail_GotoLogo = true;
		m_NetworkManager.Disconnect();
		LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
	}

	// After a reconnect the server learns again whose connection this is, before any queued request.
	void _REQ_GAMEACCOUNT_RECONNECT()
	{
		Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT);
		Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName);
		Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey);
		Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
		Write.SerializeEndDirect();
	}

	void OnConnectResult()
	{
		byte btResult = Read.ReadByte();

		InvalidClient = (btResult == CONNECT_RESULT_INVALID_CLIENT);
		ServerMaintenace = (btResult == CONNECT_RESULT_MAINTENANCE);
		if (btResult != CONNECT_RESULT_OK)
			return;

		if (m_bReConnecting)
		{
			m_bReConnecting = false;
			_REQ_GAMEACCOUNT_RECONNECT();
		}

		m_NetworkManager.SetConnectComplete(true);

		if (m_Interface != null)
			m_Interface.OnConnectServer();
	}

	#region INetworkExtend
	public void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket)
	{
		Read.SetPacket(pPacket);

		switch (pType)
		{
		case PROTOCAL_TYPE.NETCONNECT_RESULT:
			OnConnectResult();
			return;

		case PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT:
			if (Read.ReadByte() != 0)
				OnReConnectFail();
			return;

		case PROTOCAL_TYPE.N_USER_KICK:
			m_NetworkManager.OnUserKicked(Read.ReadByte(), Read.ReadInt32());
			return;

		case PROTOCAL_TYPE.A_MISSION_OKCANCEL:
		case PROTOCAL_TYPE.A_MISSION_COMPLETE:
		case PROTOCAL_TYPE.A_MISSION_OBTAIN:
			LEVEL_MANAGER.m_MissionManager.OnReceivePacket(pType);
			break;

		case PROTOCAL_TYPE.A_MISSION_DAILY:
			LEVEL_MANAGER.m_MissionManager.OnReceivePacket(pType);
			return;

		case PROTOCAL_TYPE.A_TEAMITEM_USECARD:
			LEVEL_MANAGER.m_MyTeamPlayerCardManager._OnRecvPacket(pType);
			break;

		case PROTOCAL_TYPE.A_GOOGLE_START:
		case PROTOCAL_TYPE.A_GOOGLE_END:
		case PROTOCAL_TYPE.A_PAY_START:
		case PROTOCAL_TYPE.A_PAY_END:
		case PROTOCAL_TYPE.A_APPSTORE_END:
		case PROTOCAL_TYPE.E_PAY_RESULT:
		case PROTOCAL_TYPE.E_CHARGE_RESULT:
			GlobalUIManager.Instance.OnReceiveServerMessage(pType);
			break;

		case PROTOCAL_TYPE.A_ONETIME_SALES_LIST:
			Singlton<OneTimePopUpManager>.I.OnReceiveServerMessage(pType);
			return;

		case PROTOCAL_TYPE.A_ONETIME_SALES_BUY:
			Singlton<OneTimePopUpManager>.I.OnReceiveServerMessage(pType);
			break;
		}

		if (m_Interface != null)
		{
			Read.SetPacket(pPacket);
			m_Interface.OnReceiveServerMessage(pType);
		}
	}

	public void OnConnect()
	{
	}

	/// <summary>
	/// The connection is gone: the scene is told, and a player who has logged in is connected again.
	/// </summary>
	public void OnDisconnect()
	{
		if (m_Interface != null)
			m_Interface.OnDisconnectServer();

		if (LEVEL_MANAGER != null && LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin)
			ReConnect();
	}

	public void OnSend()
	{
	}

	public void OnReDisconnect()
	{
		m_bReConnectFailed = true;
	}
	#endregion

	/// <summary>
	/// Writes one request in GameNetworkManager's frame: u16 size, u8 encryption type, u8 sequence,
	/// u16 checksum, u16 protocol, then the payload. Strings are a u16 byte length and UTF-16LE bytes,
	/// GUIDs their 16 bytes, as in the save files.
	/// </summary>
	public class PacketWriter
	{
		const int				ENCRYPT_OFFSET		= 2;

		GameNetworkManager		m_NetworkManager	= null;
		BinaryWriter			m_Writer			= null;

		public void SetNetworkManager(GameNetworkManager networkManager)
		{
			m_NetworkManager = networkManager;
		}

		public void SerializeStart(PROTOCAL_TYPE pType)
		{
			m_Writer = m_NetworkManager.PacketStart();
			m_Writer.Write((ushort)0);
			m_Writer.Write((byte)PACKET_ENCRYPT_TYPE.pET_NONE);
			m_Writer.Write((byte)0);
			m_Writer.Write((ushort)0);
			m_Writer.Write((ushort)pType);
		}

		public void SetEncrpt(PACKET_ENCRYPT_TYPE eType)
		{
			long lPos = m_Writer.BaseStream.Position;
			m_Writer.BaseStream.Position = ENCRYPT_OFFSET;
			m_Writer.Write((byte)eType);
			m_Writer.BaseStream.Position = lPos;
		}

		public void Serialize(byte value)		{ m_Writer.Write(value); }
		public void Serialize(short value)		{ m_Writer.Write(value); }
		public void Serialize(ushort value)		{ m_Writer.Write(value); }
		public void Serialize(int value)		{ m_Writer.Write(value); }
		public void Serialize(uint value)		{ m_Writer.Write(value); }
		public void Serialize(float value)		{ m_Writer.Write(value); }

		public void Serialize(string value)
		{
			WriteText(Encoding.Unicode, value);
		}

		public void Serialize(Guid value)
		{
			m_Writer.Write(value.ToByteArray());
		}

		// The one-byte-per-character form, for the store receipt.
		public void SerializeA(string value)
		{
			WriteText(Encoding.ASCII, value);
		}

		void WriteText(Encoding encoding, string value)
		{
			byte[] bytes = encoding.GetBytes(value == null ? string.Empty : value);
			m_Writer.Write((ushort)bytes.Length);
			m_Writer.Write(bytes);
		}

		/// <summary>
		/// Queues the request; GameNetworkManager encrypts it, numbers it and sends it once the
		/// connection is complete.
		/// </summary>
		public void SerializeEnd()
		{
			long lSize = m_Writer.BaseStream.Position;
			m_Writer.Seek(0, SeekOrigin.Begin);
			m_Writer.Write((ushort)lSize);
			m_Writer.BaseStream.Position = lSize;
			m_Writer.Flush();

			m_NetworkManager.PacketEnd();
		}

		/// <summary>
		/// Sends the request at once, ahead of the queue, as the hello is sent.
		/// </summary>
		public void SerializeEndDirect()
		{
			long lSize = m_Writer.BaseStream.Position;
			m_Writer.BaseStream.Position = ENCRYPT_OFFSET;
			byte btEncrypt = (byte)m_Writer.BaseStream.ReadByte();

			ushort usCheckSum = 0;
			ushort usSize = 0;
			byte btSequence = 0;
			m_NetworkManager.PacketEncrpt(btEncrypt, lSize, out usCheckSum, out usSize, out btSequence);

			m_Writer.Seek(0, SeekOrigin.Begin);
			m_Writer.Write(usSize);
			m_Writer.Write(btEncrypt);
			m_Writer.Write(btSequence);
			m_Writer.Write(usCheckSum);
			m_Writer.BaseStream.Position = usSize;
			m_Writer.Flush();

			m_NetworkManager.PacketEndDirect();
			m_NetworkManager.IncSendCount();
		}
	}

	/// <summary>
	/// Reads the decrypted payload of the reply in hand, in the encoding PacketWriter writes.
	/// </summary>
	public class PacketReader
	{
		BinaryReader			m_Reader			= new BinaryReader(new MemoryStream(new byte[0]));

		public void SetPacket(byte[] pPacket)
		{
			m_Reader = new BinaryReader(new MemoryStream(pPacket == null ? new byte[0] : pPacket));
		}

		public byte ReadByte()			{ return m_Reader.ReadByte(); }
		public short ReadInt16()		{ return m_Reader.ReadInt16(); }
		public ushort ReadUInt16()		{ return m_Reader.ReadUInt16(); }
		public int ReadInt32()			{ return m_Reader.ReadInt32(); }
		public uint ReadUInt32()		{ return m_Reader.ReadUInt32(); }
		public float ReadFloat()		{ return m_Reader.ReadSingle(); }
		public double ReadDouble()		{ return m_Reader.ReadDouble(); }

		public string ReadString()
		{
			ushort usLength = m_Reader.ReadUInt16();
			return Encoding.Unicode.GetString(m_Reader.ReadBytes(usLength));
		}

		public Guid ReadGuid()
		{
			return new Guid(m_Reader.ReadBytes(16));
		}
	}
}
