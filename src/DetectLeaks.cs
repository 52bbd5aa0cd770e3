/*
 * Counts every live UnityEngine.Object by runtime type name and prints one "type: count" line per
 * type to ScreenLogSystem, drawing after each line.
 */
using UnityEngine;
using System.Collections.Generic;


public class DetectLeaks : MonoBehaviour
{
    public static void OnGUI()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(UnityEngine.Object));
        Dictionary<string, int> objectCounter = new Dictionary<string, int>();

        // A type seen for the first time starts at 1.
        foreach (UnityEngine.Object obj in objects)
        {
            string type = obj.GetType().ToString();
            if (objectCounter.ContainsKey(type))
                objectCounter[type]++;
            else
                objectCounter[type] = 1;
        }

        List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>(objectCounter);
        // Compares the second pair to the first, so types sort from highest count down.
        items.Sort(delegate(KeyValuePair<string, int> firstPair, KeyValuePair<string, int> nextPair) { return nextPair.Value.CompareTo(firstPair.Value); });

        foreach (KeyValuePair<string, int> entry in items)
        {
            ScreenLogSystem.SetString(entry.Key + ": " + entry.Value );
			ScreenLogSystem.OnGUIDraw();
		}
    }
}
