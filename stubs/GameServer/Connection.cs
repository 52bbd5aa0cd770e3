// Stands in for the game's TCP server (not part of the project): one client connection.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace GameServer
{
	/// <summary>
	/// One client connection in GameNetworkManager's framing, both ways: u16 total size, u8 encryption
	/// type, u8 sequence (1..200, then 1 again), u16 checksum (sum of the payload bytes as sent),
	/// u16 protocol id, payload. The payload is AES-ECB/PKCS7 with the key from the client's hello,
	/// XOR with one key byte, or plain. Replies use the encryption of the request they answer.
	/// </summary>
	internal class Connection
	{
		internal const byte ENCRYPT_NONE = 14;		// PACKET_ENCRYPT_TYPE.pET_NONE
		internal const byte ENCRYPT_XOR = 25;		// PACKET_ENCRYPT_TYPE.pET_XOR
		internal const byte ENCRYPT_AES = 13;		// PACKET_ENCRYPT_TYPE.pET_AES

		const int HEADER_SIZE = 8;
		const int MAX_SEQUENCE = 200;
		const byte CONNECT_RESULT_OK = 0;

		readonly Server m_Server;
		readonly TcpClient m_Client;
		readonly NetworkStream m_Stream;
		readonly object m_SendLock = new object();
		Aes m_Aes;
		int m_RecvCount;		// mirrors the client's send counter
		int m_SendCount;
		byte m_ReplyEncrypt = ENCRYPT_NONE;

		public Connection(Server server, TcpClient client)
		{
			m_Server = server;
			m_Client = client;
			m_Client.NoDelay = true;
			m_Stream = client.GetStream();
		}

		public Server Server { get { return m_Server; } }
		public Tables Tables { get { return m_Server.Tables; } }
		public Accounts Accounts { get { return m_Server.Accounts; } }

		/// <summary>The account this connection logged in as (null before login).</summary>
		public Account Account;

		public void Run()
		{
			try
			{
				byte[] sizeBytes = new byte[2];
				while (ReadFully(sizeBytes, 2))
				{
					int size = BitConverter.ToUInt16(sizeBytes, 0);
					if (size < HEADER_SIZE)
						break;
					byte[] frame = new byte[size];
					frame[0] = sizeBytes[0];
					frame[1] = sizeBytes[1];
					if (!ReadFully(frame, size - 2, 2))
						break;
					if (!Receive(frame))
						break;
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			catch (SocketException) { }
			finally
			{
				Close();
			}
		}

		public void Close()
		{
			try { m_Client.Close(); } catch (Exception) { }
		}

		bool ReadFully(byte[] buffer, int count, int offset = 0)
		{
			// The client's socket waits for the ACK of one small frame before it sends the next (Nagle),
			// and a delayed ACK holds that for ~40 ms: the game's frames run on game time, far faster, so
			// its replies would lag behind. Linux: acknowledge at once (TCP_QUICKACK, which each read resets).
			if (OperatingSystem.IsLinux())
				m_Client.Client?.SetRawSocketOption(6, 12, BitConverter.GetBytes(1));	// null once Stop closed it: the read ends
			int done = 0;
			while (done < count)
			{
				int n = m_Stream.Read(buffer, offset + done, count - done);
				if (n <= 0)
					return false;
				done += n;
			}
			return true;
		}

		/// <summary>Checks, decrypts and handles one frame; false drops the connection.</summary>
		bool Receive(byte[] frame)
		{
			byte encrypt = frame[2];
			byte sequence = frame[3];
			ushort checkSum = BitConverter.ToUInt16(frame, 4);
			PROTOCAL_TYPE type = (PROTOCAL_TYPE)BitConverter.ToUInt16(frame, 6);

			byte expected = (byte)(m_RecvCount >= MAX_SEQUENCE ? 1 : m_RecvCount + 1);
			byte xorKey = (byte)(m_RecvCount + 1);
			m_RecvCount = m_RecvCount < MAX_SEQUENCE ? m_RecvCount + 1 : 1;
			if (sequence != expected)
				return false;

			byte[] wire = new byte[frame.Length - HEADER_SIZE];
			Buffer.BlockCopy(frame, HEADER_SIZE, wire, 0, wire.Length);
			ushort sum = 0;
			foreach (byte b in wire)
				sum += b;
			if (sum != checkSum)
				return false;

			byte[] payload;
			switch (encrypt)
			{
			case ENCRYPT_AES:
				if (m_Aes == null)
					return false;
				payload = m_Aes.DecryptEcb(wire, PaddingMode.PKCS7);
				break;
			case ENCRYPT_XOR:
				payload = Xor(wire, xorKey);
				break;
			default:
				payload = wire;
				break;
			}

			if (type == PROTOCAL_TYPE.NET_CONNECT)
				return Hello(payload);

			Handler handler = m_Server.Handlers.Find(type);
			if (handler == null)
				return true;
			lock (m_Server.Lock)
			{
				m_ReplyEncrypt = (encrypt == ENCRYPT_AES || encrypt == ENCRYPT_XOR) ? encrypt : ENCRYPT_NONE;
				try
				{
					handler(this, new Request(payload));
				}
				catch (Exception e)
				{
					System.Diagnostics.Debug.WriteLine("GameServer: " + type + ": " + e);
				}
				m_Server.Save();
			}
			return true;
		}

		// The hello: a 16-byte id, one byte, then the 16-byte AES key of this connection.
		bool Hello(byte[] payload)
		{
			if (payload.Length < 33)
				return false;
			byte[] key = new byte[16];
			Buffer.BlockCopy(payload, 17, key, 0, 16);
			m_Aes = Aes.Create();
			m_Aes.Key = key;
			m_ReplyEncrypt = ENCRYPT_NONE;
			Send(PROTOCAL_TYPE.NETCONNECT_RESULT, new Packet().Byte(CONNECT_RESULT_OK));
			return true;
		}

		/// <summary>Sends a reply (or a push that follows it) with the encryption of the request being handled.</summary>
		public void Send(PROTOCAL_TYPE type, Packet packet)
		{
			byte encrypt = m_ReplyEncrypt;
			byte[] payload = packet.ToArray();
			lock (m_SendLock)
			{
				byte sequence = (byte)(m_SendCount >= MAX_SEQUENCE ? 1 : m_SendCount + 1);
				m_SendCount = sequence;

				byte[] wire;
				switch (encrypt)
				{
				case ENCRYPT_AES:
					wire = m_Aes.EncryptEcb(payload, PaddingMode.PKCS7);
					break;
				case ENCRYPT_XOR:
					wire = Xor(payload, sequence);
					break;
				default:
					wire = payload;
					break;
				}

				ushort sum = 0;
				foreach (byte b in wire)
					sum += b;

				byte[] frame = new byte[HEADER_SIZE + wire.Length];
				BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
				frame[2] = encrypt;
				frame[3] = sequence;
				BitConverter.GetBytes(sum).CopyTo(frame, 4);
				BitConverter.GetBytes((ushort)type).CopyTo(frame, 6);
				Buffer.BlockCopy(wire, 0, frame, HEADER_SIZE, wire.Length);
				try
				{
					m_Stream.Write(frame, 0, frame.Length);
				}
				catch (IOException) { }
				catch (ObjectDisposedException) { }
			}
		}

		static byte[] Xor(byte[] data, byte key)
		{
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; ++i)
				result[i] = (byte)(data[i] ^ key);
			return result;
		}
	}
}
