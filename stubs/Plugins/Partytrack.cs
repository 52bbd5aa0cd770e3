// Stands in for the Partytrack install/payment tracking SDK: a tracker that does nothing.
public static class Partytrack
{
	public static void start(int appId, string appKey) { }
	public static void sendPayment(string itemName, int itemNum, string currency, int price) { }
}
