/*
 * Declares the row shape for player-acquisition ratio rules and a table object that looks them up
 * by rule ID. The table reports itself under the shop card-rule table type. Initialize returns
 * whatever LoadRuleData returns, and FindFromTBL answers from the dictionary created at
 * construction.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerGetRule
{
	public enum E_RATIO
	{
		E_MAX_RATIO_COUNT = 10,
		E_MAX_RATIO = (10000),
	}
	
	public UInt32 	RuleID;
	public string   RuleName;
    public UInt16   RuleYear;
    public UInt16   RuleTeam;
	public UInt16 	RulePosition;
	/// <summary>
	/// Sized by E_MAX_RATIO_COUNT, so it has ten slots. The cast turns the enum member into a plain
	/// int for the array length.
	/// </summary>
	public UInt32[] arrRuleRatio = new UInt32[(int)E_RATIO.E_MAX_RATIO_COUNT];	//(0~10000)
}

public class BRulePlayerGetTBL : ClassObject
{
	Dictionary<uint, PlayerGetRule> m_dicRuleList;

	public BRulePlayerGetTBL()
	{
		m_dicRuleList	= new Dictionary<uint, PlayerGetRule>();
	}
	~BRulePlayerGetTBL()
	{
		m_dicRuleList = null;
	}

	// TABALE Geometry를 정의할때, ClassObject의 virtual 함수를 정의해야 한다.
	public override int				GetClassType()								{ return (int)TBL_NAME.eTN_SHOP_CARDRULE_TBL;	}

	public bool						Initialize( string tblName )				{ return LoadRuleData(tblName);				}

	//private
	private bool LoadRuleData(string tblName)
	{
		return true;
	}
	
	public bool FindFromTBL(UInt32 RuleID, out PlayerGetRule pData)
	{
		// TryGetValue leaves pData null when RuleID is absent, so callers must check the returned
		// bool before using pData.
		if (m_dicRuleList.TryGetValue(RuleID, out pData) != false)
		{
			return true;
		}
		
		return false;
	}
}
