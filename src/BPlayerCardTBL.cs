/*
 * Loads a comma-separated table from an asset bundle into a dictionary of card records keyed by
 * card UID, then answers queries over it. Initialize must run before any query, since every other
 * method reads the dictionary that LoadData fills. Queries either hit the dictionary by UID or
 * walk it in enumeration order, matching on kind, grade and player UID. The static GetCard reaches
 * the same data through the table registered with the global table manager, and FindItemRule joins
 * cards to a separately passed player table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BPlayerCardTBL : ClassObject
{
    /// <summary>
    /// Keyed by each row's first column; a repeated UID makes Dictionary.Add throw and stops the
    /// load.
    /// </summary>
    private Dictionary<uint, BPlayerCard> m_PlayerCardTBL;

    public BPlayerCardTBL()
    {
        m_PlayerCardTBL = new Dictionary<uint, BPlayerCard>() ;
    }
    ~BPlayerCardTBL()
    {
        m_PlayerCardTBL = null;
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYERCARD_TBL;
    }

    /// <summary>
    /// Returns false only when the asset is missing; any later problem throws instead. Each line
    /// needs at least 51 columns read in a fixed order, and extra columns are ignored.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPlayerCardTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
        StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

        string lineText = null;

        while (!streamReader.EndOfStream)
        {
            lineText = streamReader.ReadLine();
            // A plain split with no quoting, so no field can contain a comma.
            string[] contents = lineText.Split(',');

            BPlayerCard pData = new BPlayerCard();

            int iIndex = 0;

                            pData.m_UID = uint.Parse(contents[iIndex++]);
                pData.m_Kind = uint.Parse(contents[iIndex++]);
                pData.m_Grade = uint.Parse(contents[iIndex++]);
                pData.m_PlayerUID = uint.Parse(contents[iIndex++]);

                // Skipped columns advance iIndex without storing anything, keeping later fields
                // aligned; dropping a skip shifts every field after it.
                iIndex++;		//name

                pData.m_PhotoFileName = contents[iIndex++];
                pData.m_PhotoSFileName = contents[iIndex++];

                iIndex++;			//pos
                iIndex++;			//handness
                iIndex++;			//piztchturn
                iIndex++;			//batturn

                // These loops write into arrays on BPlayerCard that must already hold at least 6,
                // 3, 8, 6 and 3 entries.
                for (int i = 0; i < 6; ++i)
                {
                    pData.m_StatCommon[i] = int.Parse(contents[iIndex++]);
                }
                for (int i = 0; i < 3; ++i)
                {
                    pData.m_StatBatter[i] = int.Parse(contents[iIndex++]);
                }
                pData.m_HitParamUID = uint.Parse(contents[iIndex++]);
                pData.m_PitcherControl = uint.Parse(contents[iIndex++]);
                pData.m_PitcherSpeed = uint.Parse(contents[iIndex++]);

                // Pitch columns alternate per slot, pitch then value, so eight slots consume
                // sixteen columns.
                for (int i = 0; i < 8; ++i)
                {
                    pData.m_PitcherPitch[i] = int.Parse(contents[iIndex++]);
                    pData.m_PitchValue[i] = int.Parse(contents[iIndex++]);
                }

                pData.m_MixTryCount = int.Parse(contents[iIndex++]);

                for (int i = 0; i < 6; ++i)
                {
                    pData.m_StatCommonByMonth[i] = int.Parse(contents[iIndex++]);
                }
                
                for (int i=0; i<3; ++i)
                {
                    pData.m_StatBatterByMonth[i] = int.Parse(contents[iIndex++]);
                }
                pData.m_PitcherControlByMonth = int.Parse(contents[iIndex++]);
                pData.m_PitcherSpeedByMonth = int.Parse(contents[iIndex++]);

            m_PlayerCardTBL.Add(pData.m_UID,pData);
        }

        Debug.LogWarning("-Player Data " + m_PlayerCardTBL.Count + " Loaded!!");

        streamReader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint playerID,out BPlayerCard pData)
    {
        if (m_PlayerCardTBL.TryGetValue(playerID, out pData) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so rand is 0 to Count-1 and the
    /// walk stops at that position; with 5 cards and rand 3 the fourth enumerated card is returned.
    /// An empty table gives rand 0, the loop never runs, and null is returned.
    /// </summary>
    public BPlayerCard GetRandomPlayer()
    {
        int rand = UnityEngine.Random.Range(0,m_PlayerCardTBL.Count);

        int iCount = 0;
        Dictionary<uint, BPlayerCard>.Enumerator itor = m_PlayerCardTBL.GetEnumerator();
        while (itor.MoveNext())
        {
            if (iCount == rand)
            {
                return itor.Current.Value;
            }
            iCount ++;
        }

        return null;
    }

    /// <summary>
    /// Keeps each card whose m_Grade equals usKind and whose m_PlayerUID is found in pPlayerTBL,
    /// paired with that player; cards whose player is absent are left out.
    /// </summary>
    public Dictionary<BPlayerCard, BPlayer> FindItemRule(BPlayerTBL pPlayerTBL, ushort usKind)
    {
        Dictionary<BPlayerCard, BPlayer> sPlayer = new Dictionary<BPlayerCard, BPlayer>();

        Dictionary<uint, BPlayerCard>.Enumerator CardTbl = m_PlayerCardTBL.GetEnumerator();
        while (CardTbl.MoveNext())
        {
            if (CardTbl.Current.Value.m_Grade == usKind)
            {
                BPlayer pPlayer = null;
                if (pPlayerTBL.FindFromTBL(CardTbl.Current.Value.m_PlayerUID, out pPlayer))
                {
                    sPlayer.Add(CardTbl.Current.Value, pPlayer);
                }
            }
        }

        return sPlayer;
    }

    /// <summary>
    /// Returns the same player's card whose kind is one higher, or null when cardID is unknown, the
    /// card is LEGEND, or no such card exists. Example: card 100 is kind 2 for player 7; if card
    /// 101 is kind 3 for player 7 it returns at once, otherwise the first kind-3 card of player 7
    /// found by the scan below is returned.
    /// </summary>
    public BPlayerCard GetNextKindCardID(uint cardID)
    {
        BPlayerCard pCardSource = null;
        BPlayerCard pCardTarget = null;
        if (m_PlayerCardTBL.TryGetValue(cardID, out pCardSource))
        {
            // 카드가 최고 카드면 다음 카드는 없어요~
            if (pCardSource.m_Kind == (uint)PLAYERCARD_KIND.LEGEND)
            {
                return null;
            }

            //현재 카드의 다음 인덱스에 카드가 들어있다면,(메틀-골드와 같은 순차적 구조를 갖고있다면)
            if (m_PlayerCardTBL.TryGetValue(cardID+1, out pCardTarget) &&
                (pCardTarget.m_Kind == pCardSource.m_Kind + 1) &&
                (pCardTarget.m_PlayerUID == pCardSource.m_PlayerUID))
            {
                return pCardTarget;
            }
        }
        else
        {
            return null;
        }


        Dictionary<uint, BPlayerCard>.Enumerator itorCard = m_PlayerCardTBL.GetEnumerator();
        while (itorCard.MoveNext())
        {
            if ((itorCard.Current.Value.m_Kind == (pCardSource.m_Kind +1)) &&
                (itorCard.Current.Value.m_PlayerUID == pCardSource.m_PlayerUID))
            {
                return itorCard.Current.Value;
            }
        }
        return null;
        
    }

    /// <summary>
    /// Linear scan returning the first card in enumeration order that matches both kind and player
    /// UID, or null.
    /// </summary>
    public BPlayerCard _GetCard(uint PlayerUID, uint Kind)
    {
        Dictionary<uint, BPlayerCard>.Enumerator itorCard = m_PlayerCardTBL.GetEnumerator();
        while (itorCard.MoveNext())
        {
            if((itorCard.Current.Value.m_Kind == Kind) &&
                (itorCard.Current.Value.m_PlayerUID == PlayerUID))
            {
                return itorCard.Current.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// The card table must already be registered under eTN_PLAYERCARD_TBL and loaded before this is
    /// called.
    /// </summary>
    public static BPlayerCard GetCard(uint PlayerUID, uint Kind)
    {
        BPlayerCardTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        return tbl._GetCard(PlayerUID, Kind);
    }
}
