// Stands in for the game's TCP server (not part of the project): reads a request payload.
using System;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>
	/// A request payload as s_NetManager writes it: little-endian numbers, strings as a u16 byte length
	/// and UTF-16LE bytes (SerializeA: one byte a character), GUIDs as their 16 bytes.
	/// </summary>
	internal class Request
	{
		readonly BinaryReader m_Reader;

		public Request(byte[] payload)
		{
			m_Reader = new BinaryReader(new MemoryStream(payload));
		}

		public byte Byte() { return m_Reader.ReadByte(); }
		public short Int16() { return m_Reader.ReadInt16(); }
		public ushort UInt16() { return m_Reader.ReadUInt16(); }
		public int Int32() { return m_Reader.ReadInt32(); }
		public uint UInt32() { return m_Reader.ReadUInt32(); }
		public float Float() { return m_Reader.ReadSingle(); }

		public string String()
		{
			ushort length = m_Reader.ReadUInt16();
			return Encoding.Unicode.GetString(m_Reader.ReadBytes(length));
		}

		public string StringA()
		{
			ushort length = m_Reader.ReadUInt16();
			return Encoding.ASCII.GetString(m_Reader.ReadBytes(length));
		}

		public Guid Guid()
		{
			return new Guid(m_Reader.ReadBytes(16));
		}
	}
}
