// Stands in for the SQLite plug-in's prepared statement (SQLiteQuery) that GameDataStorage.cs uses:
// Bind fills the '?' parameters in order, Step returns true while a row is read, GetBlob reads a
// column of the current row by name, Release finalizes. Runs on the served SQLite build (see SQLiteDB).
using System;
using SQLitePCL;

public class SQLiteQuery
{
	sqlite3 m_DB;
	sqlite3_stmt m_Stmt;
	int m_BindIndex = 1;

	public SQLiteQuery(SQLiteDB db, string query)
	{
		m_DB = db.m_Handle;
		int rc = raw.sqlite3_prepare_v2(m_DB, query, out m_Stmt);
		if (rc != raw.SQLITE_OK)
			throw new Exception("Error with prepare query: " + query + " (" + raw.sqlite3_errmsg(m_DB).utf8_to_string() + ")");
	}

	public void Bind(string str)
	{
		int rc = (str == null) ? raw.sqlite3_bind_null(m_Stmt, m_BindIndex) : raw.sqlite3_bind_text(m_Stmt, m_BindIndex, str);
		Check(rc);
	}

	public void Bind(byte[] blob)
	{
		int rc = (blob == null) ? raw.sqlite3_bind_null(m_Stmt, m_BindIndex) : raw.sqlite3_bind_blob(m_Stmt, m_BindIndex, blob);
		Check(rc);
	}

	public void Bind(int value)
	{
		Check(raw.sqlite3_bind_int(m_Stmt, m_BindIndex, value));
	}

	void Check(int rc)
	{
		if (rc != raw.SQLITE_OK)
			throw new Exception("Error with bind: " + raw.sqlite3_errmsg(m_DB).utf8_to_string());
		m_BindIndex++;
	}

	/// <summary>
	/// True when a row was read; false when the statement has run to its end.
	/// </summary>
	public bool Step()
	{
		int rc = raw.sqlite3_step(m_Stmt);
		if (rc == raw.SQLITE_ROW)
			return true;
		if (rc == raw.SQLITE_DONE)
			return false;
		throw new Exception("Error with step: " + raw.sqlite3_errmsg(m_DB).utf8_to_string());
	}

	public byte[] GetBlob(string field)
	{
		int n = raw.sqlite3_column_count(m_Stmt);
		for (int i = 0; i < n; i++)
		{
			if (raw.sqlite3_column_name(m_Stmt, i).utf8_to_string() == field)
				return raw.sqlite3_column_blob(m_Stmt, i).ToArray();
		}
		throw new Exception("No column named " + field);
	}

	public void Release()
	{
		if (m_Stmt != null)
		{
			raw.sqlite3_finalize(m_Stmt);
			m_Stmt = null;
		}
	}
}
