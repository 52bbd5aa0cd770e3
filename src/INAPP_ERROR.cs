/// <summary>
/// Five error codes are numbered 0 to 4 in declared order, and MAX is 5.
/// </summary>
public enum INAPP_ERROR
{
	SKErrorUnknown,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	MAX
}
