using System.Timers;
using UnityEngine;
using ModelData;
using SBPacket;
using ControlData;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Pairs a pitch index with its random weight value.
/// </summary>
public struct PitchAVG
{
    public int index;
    public int RandValue;
}
