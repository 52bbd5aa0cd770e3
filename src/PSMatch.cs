/*
 * Holds GameObject references for two lines, two names, a group, two teams and one more line, with
 * no behavior.
 */
using UnityEngine;
					
public class PSMatch
{
        public GameObject m_Line1;
        public GameObject m_Line2;
        public GameObject m_Name1;
        public GameObject m_Name2;
        public GameObject m_Group;
        public GameObject m_Team1;
        public GameObject m_Team2;

        public GameObject m_Line;

}
