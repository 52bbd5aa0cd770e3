/*
 * Holds one emblem row: the item ID, the condition string ID, and four per-step arrays indexed 0
 * to 3.
 */
using System;


public class EmblemData
{
    public UInt32 ItemID;
    public UInt32 ConditionStringID;
    public UInt32[] MissionID = new UInt32[4];
    public UInt32[] RewardItemID = new UInt32[4];
    public string[] StepIcon = new string[4];
    public UInt32[] CountCondition = new UInt32[4];
}
