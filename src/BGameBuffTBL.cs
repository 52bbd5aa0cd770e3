/*
 * Loads a comma-separated table of in-game buff items from an asset bundle into a dictionary keyed
 * by UID, then answers lookups from it. Initialize must run first: it passes the table name to
 * LoadData, which parses each line into a BGameBuff in a fixed column order. FindFromTBL then only
 * reads the dictionary.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;


// 인게임버프아이템
public class BGameBuff
{
	/// <summary>
	/// Read from the first column and used as the dictionary key, so two rows with the same UID
	/// make LoadData throw on Add.
	/// </summary>
	public UInt32		m_UID;		

	public byte			m_InningType;

	public string		m_Name;

	public byte			m_Type;

	/// <summary>
	/// Value and cost fields use byte.Parse, so each of those columns must hold a whole number from
	/// 0 to 255 or parsing throws.
	/// </summary>
	public byte			m_ValueType;
	public byte			m_Value;

	public byte			m_CostType;
	public byte			m_Cost;
};

public class BGameBuffTBL : ClassObject
{
	Dictionary< UInt32, BGameBuff> m_buffTBL;

	public BGameBuffTBL()
	{
		m_buffTBL = new Dictionary< UInt32, BGameBuff >();		
	}

	~BGameBuffTBL()
	{}	
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BGAME_BUFF_TBL;		
	}

	private bool LoadData( string tblName )
	{
		TextAsset tbl = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		
		if( tbl == null ) {
			Debug.LogError(" BGameBuffTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
			
		MemoryStream TBLData = new MemoryStream( tbl.bytes );
		StreamReader readerTBL = new StreamReader(TBLData, Encoding.UTF8 );

		string tLine = null;
		while ( !readerTBL.EndOfStream )
		{
			tLine = readerTBL.ReadLine();
			
			// Columns are read by position: UID, inning type, name, type, value type, value, cost
			// type, cost. A row with fewer than eight fields throws IndexOutOfRangeException, and
			// any extra fields are ignored.
			string[] fields	= tLine.Split(',');
			BGameBuff	tempInfo = new BGameBuff();
				
			int index = 0;
			tempInfo.m_UID			= UInt32.Parse( fields[index++] );
			tempInfo.m_InningType	= byte.Parse( fields[index++] );

			tempInfo.m_Name			= fields[index++];

			tempInfo.m_Type			= byte.Parse( fields[index++] );
			tempInfo.m_ValueType	= byte.Parse( fields[index++] );
			tempInfo.m_Value		= byte.Parse( fields[index++] );

			tempInfo.m_CostType		= byte.Parse( fields[index++] );
			tempInfo.m_Cost			= byte.Parse( fields[index++] );			

			m_buffTBL.Add(tempInfo.m_UID, tempInfo);
		}
		
		Debug.LogWarning("-BGameBuffTBL Data "+ m_buffTBL.Count +" Loaded!!");

		readerTBL.Close();
		TBLData.Close();
		
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		if(LoadData(tblName) == false)
		{
			return false;
		}
		return true;
	}

	public bool FindFromTBL( UInt32 ID , out BGameBuff pData) {

		// When the ID is absent, TryGetValue leaves pData at null and the method returns false.
		if(m_buffTBL.TryGetValue(ID, out pData)){
			return true;
		}

		return false;
	}
};
