/*
 * GetMacAddress returns the physical address of the first network interface that has a non-empty
 * one, or a fixed error string otherwise; BytesToStructure copies one struct's worth of bytes
 * through unmanaged memory and marshals them into an object.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;


public class NetworkUtil
{
	public NetworkUtil()
    {

    }

	// 맥어드레스 가져오기
	public static string GetMacAddress()
	{
		NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
		
		foreach (NetworkInterface adapter in nics)
		{
			PhysicalAddress address = adapter.GetPhysicalAddress();
			
			if(address.ToString() != string.Empty)
			{
				return address.ToString();
			}
		}	
		return "error mac address";
	}

	public static void BytesToStructure(byte[] bValue, ref object obj, System.Type t)
	{
		int Size = Marshal.SizeOf(t);
		IntPtr A = Marshal.AllocHGlobal(Size);
		Marshal.Copy(bValue, 0, A, Size);
		obj = Marshal.PtrToStructure(A, t);
		Marshal.FreeHGlobal(A);
	}
}
