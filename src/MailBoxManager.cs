/*
 * Collects mail entries in a list; Initialize must run before AddMailData because the list is
 * created only there.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailBoxManager
{    
    List<MailDesc> m_MailList;

    public MailBoxManager()
	{
        
	}
	
	public bool Initialize()
	{
        m_MailList = new List<MailDesc>();
		return true;
	}	
	
	public bool AddMailData( MailDesc desc )
	{
        m_MailList.Add(desc);
		return true;
	}	

	public List<MailDesc> GetList()
    {
        return m_MailList;
    }
}
