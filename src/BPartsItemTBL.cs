/*
 * Loads equipment part definitions from a comma-separated asset into BPartsItem records keyed by
 * UID, which FindFromTBL returns after Initialize.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// One row of the parts table, filled in column order: UID, name, equip type, mesh name, texture
/// name.
/// </summary>
public class BPartsItem
{
	public uint m_UID;
	public string m_Name;
	public ITEM_EQUIP m_EquipType;		//파츠 타입, 상의/하의
	public string m_MeshName;	//LCapNormal/UCapNormal/UUniformNormal/LUniformNormal		//UIuniformNormal/UIuniform2Normal/LIuniformNormal/LIuniform2Normal  중에 하나
	public string m_textureName;	//파츠 텍스쳐 명
};

public class BPartsItemTBL : ClassObject
{
	private Dictionary<uint, BPartsItem> m_PlayerItemTBL;
	
	public BPartsItemTBL()
	{
		m_PlayerItemTBL = new Dictionary<uint, BPartsItem>();
	}
	
	~BPartsItemTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_PARTSITEM_TBL;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BPartsItemTBL LoadData Resource Error!!");
			return false;
		}
		
		MemoryStream mStream = new MemoryStream(tblText.bytes);
		StreamReader sr = new StreamReader(mStream, Encoding.UTF8);

		if (null != sr)
		{
			string lineString = null;
			while (sr.EndOfStream == false)
			{
				lineString = sr.ReadLine();
				
				string[] vString = lineString.Split(","[0]);
				
				BPartsItem playerItemTBLData = new BPartsItem();
				int i = 0;
				playerItemTBLData.m_UID = uint.Parse(vString[i++]);
				playerItemTBLData.m_Name = vString[i++];
				// The equip type is parsed as int and cast to ITEM_EQUIP with no range check, so
				// any integer is accepted, including values that no member names.
				playerItemTBLData.m_EquipType = (ITEM_EQUIP)(int.Parse(vString[i++]));
				playerItemTBLData.m_MeshName = vString[i++];
				playerItemTBLData.m_textureName = vString[i++];
				
				// A repeated UID throws from Dictionary.Add. A comma inside the name shifts the
				// mesh and texture columns.
				m_PlayerItemTBL.Add(playerItemTBLData.m_UID, playerItemTBLData);
			}
			
			Debug.LogWarning("-Player m_PlayerItemTBL Data " + m_PlayerItemTBL.Count+ " Loaded!!");
			
			sr.Close();
		}
		
		mStream.Close();
		
		return true;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
	
	/// <summary>
	/// The parameter is matched against the item UID; pData is null when nothing matches.
	/// </summary>
	public bool FindFromTBL(uint playerID, out BPartsItem pData)
	{
		if (m_PlayerItemTBL.TryGetValue(playerID, out pData))
			return true;
		
		return false;
	}
}
