/*
 * A base click-event payload plus a generic subclass carrying one typed value.
 */
using UnityEngine;

public class ClickEventData
{
	//UI事件分发附加数据，无附加数据时使用
	public ClickEventData() { }
}

public class ClickEventDataT<T> : ClickEventData
{
	public T m_Data;
	public ClickEventDataT(T data){ m_Data = data; }
}
