/*
 * Value type holding one mission packet's protocol type, two integer values and a sent flag.
 */
using UnityEngine;

public struct SendMissionPacketQueue
{
    public bool             send;
	public PROTOCAL_TYPE    type;
	public int              val1;
	public int              val2;

    public void SetSend()
    {
        this.send = true;
    }
}
