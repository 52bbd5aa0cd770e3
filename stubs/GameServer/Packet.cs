// Stands in for the game's TCP server (not part of the project): writes a reply payload.
using System;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>
	/// A reply payload in the encoding s_NetManager reads: little-endian numbers, strings as a u16
	/// byte length and UTF-16LE bytes, GUIDs as their 16 bytes.
	/// </summary>
	internal class Packet
	{
		readonly MemoryStream m_Stream = new MemoryStream();
		readonly BinaryWriter m_Writer;

		public Packet()
		{
			m_Writer = new BinaryWriter(m_Stream);
		}

		public Packet Byte(int value) { m_Writer.Write((byte)value); return this; }
		public Packet Int16(int value) { m_Writer.Write((short)value); return this; }
		public Packet UInt16(int value) { m_Writer.Write((ushort)value); return this; }
		public Packet Int32(int value) { m_Writer.Write(value); return this; }
		public Packet UInt32(uint value) { m_Writer.Write(value); return this; }
		public Packet Float(float value) { m_Writer.Write(value); return this; }
		public Packet Double(double value) { m_Writer.Write(value); return this; }

		public Packet String(string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value ?? string.Empty);
			m_Writer.Write((ushort)bytes.Length);
			m_Writer.Write(bytes);
			return this;
		}

		public Packet Guid(Guid value)
		{
			m_Writer.Write(value.ToByteArray());
			return this;
		}

		public Packet Bytes(byte[] bytes)
		{
			m_Writer.Write(bytes);
			return this;
		}

		public byte[] ToArray()
		{
			m_Writer.Flush();
			return m_Stream.ToArray();
		}
	}
}
