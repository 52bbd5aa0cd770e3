/*
 * Sorts pitcher entries into ascending order of the play order in each pitcher's record for today.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
			
public class PitcherRecordSortClass {
	
	public PlayerCard Pitcher;
}
			
public class PlayerOrderCompare : IComparer<PitcherRecordSortClass> {
	
	public int Compare(PitcherRecordSortClass a, PitcherRecordSortClass b) {
		// Neither entry nor its Pitcher may be null; equal play orders compare as zero.
		return a.Pitcher.GetTodayRecord().m_PlayOrder.CompareTo(b.Pitcher.GetTodayRecord().m_PlayOrder);
	}
}
