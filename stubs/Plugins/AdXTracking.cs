// Stands in for the AdX tracking SDK: a tracker that does nothing.
public static class AdXTracking
{
	public static void reportAppOpen(string id) { }
	public static void SendAdXEvent(string eventName, string data, string currency) { }
}
