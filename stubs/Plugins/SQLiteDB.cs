// Stands in for the SQLite plug-in's database handle (SQLiteDB) that GameDataStorage.cs uses. It hands
// on to the served SQLite3 Multiple Ciphers build (NuGet SQLite3MC.PCLRaw.bundle, native libraries for
// x86-64 and Arm), so Key encrypts the file as the plug-in's encrypting build did.
using System;
using System.Text;
using SQLitePCL;

public class SQLiteDB
{
	static SQLiteDB()
	{
		Batteries_V2.Init();
	}

	internal sqlite3 m_Handle;

	/// <summary>
	/// Opens the file, creating it when it does not exist.
	/// </summary>
	public void Open(string filename)
	{
		int rc = raw.sqlite3_open(filename, out m_Handle);
		if (rc != raw.SQLITE_OK)
		{
			string msg = (m_Handle != null) ? raw.sqlite3_errmsg(m_Handle).utf8_to_string() : rc.ToString();
			Close();
			throw new Exception("Could not open database file: " + filename + " (" + msg + ")");
		}
	}

	/// <summary>
	/// Applies the encryption key; it must come right after Open, before any query.
	/// </summary>
	public void Key(string key)
	{
		int rc = raw.sqlite3_key(m_Handle, Encoding.UTF8.GetBytes(key));
		if (rc != raw.SQLITE_OK)
			throw new Exception("Could not apply the database key: " + raw.sqlite3_errmsg(m_Handle).utf8_to_string());
	}

	public void Close()
	{
		if (m_Handle != null)
		{
			raw.sqlite3_close_v2(m_Handle);
			m_Handle = null;
		}
	}
}
