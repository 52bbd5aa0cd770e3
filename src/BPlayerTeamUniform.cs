/*
 * Holds one team uniform's table row and picks the back-number mesh name for a body type.
 * GetBackNumberTypeString takes the number style from slot 9 of m_Mesh and the body variant from
 * the last decimal digit of the body type. It then returns the name of the matching enum member.
 */
using UnityEngine;

public class BPlayerTeamUniform
{
	public uint 	m_UID;
	public ushort 	m_Year = 1900;
	public string 	m_Name;
	public uint 	m_TeamUID;
	public string 	m_DugOut;
	public string 	m_UniformPhoto;
	/// <summary>
	/// Mesh selections per uniform part. Only slot 9 is read here, cast to TEAM_UNIFORM_NUMBER_TYPE
	/// as the back-number style.
	/// </summary>
	public int[] 	m_Mesh			= new int[19];
	public uint[] 	m_ColorID		= new uint[4];
	public byte 	m_NameTexture_Condition;



    public string GetBackNumberTypeString(uint bodyType)
    {
        // Only the last decimal digit matters. bodyType 13 gives 3, which takes the F branch
        // below, while 21 gives 1 and keeps the N name.
        uint Indexg = bodyType % 10;

        switch ((TEAM_UNIFORM_NUMBER_TYPE)this.m_Mesh[9])
        {
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_A:
                {
                    if (Indexg > 2) // F 체형일 때
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_A.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_A.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_B:
                {
                    if (Indexg > 2) // F 체형일 때
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_B.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_B.ToString();

                }


            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_C:
                {
                    if (Indexg > 2) // F 체형일 때
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_C.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_C.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_D:
                {
                    if (Indexg > 2) // F 체형일 때
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_D.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_D.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_E:
                {
                    if (Indexg > 2) // F 체형일 때
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_E.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_E.ToString();
                }
        }

        // Reached when slot 9 holds none of the five N-series values, so callers get null instead
        // of a name.
        return null;
    }
}
