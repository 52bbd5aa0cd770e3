/*
 * Plain data for one mail entry: its sender, message text, attached item and remaining hours.
 */
using UnityEngine;

public class MailDesc
{
	public uint		MailID;
	public byte 	MailType;
	
	public int		SenderKey;
	public string 	SenderName; 
	
	public bool		isRecvItem; 
	public byte		ItemType;
	public uint		ItemCode;	
	
	public string 	Contents;
	
	public ushort	usRemainHour;
	public int 		nItemCount;
}
