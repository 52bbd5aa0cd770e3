/*
 * Pairs an index with a random value in one small value struct.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public struct PitchAVG
{
    public int index;
    public int RandValue;
}
