// Stands in for RalratiaBinding, the iOS binding of the publisher's live sign-in SDK: no live dialog is
// open, a login request gets no answer (nobody is signed in), and purchase items are not sent anywhere.
public static class RalratiaBinding
{
	public static bool IsLiveDlg() { return false; }
	public static void RequestLogin() { }
	public static void UnityPause() { }
	public static void addPurchasesItem(int uid, string pid) { }
}
