// A plain stand-in for the billing service's client, not the service: it keeps what it is given and
// answers unpaid (no activation, no billing result); only a test's own call may set its answers.
public class CmBillingAndroid
{
	public static CmBillingAndroid Instance = new CmBillingAndroid ();
	public string gameName, gameName2, phone;
	public bool musicEnabled = true, activated;
	public int billingResult;

	public void InitializeApp (string gameName, string gameName2, string phone)
	{
		this.gameName = gameName;
		this.gameName2 = gameName2;
		this.phone = phone;
	}

	public bool IsMusicEnabled ()
	{
		return musicEnabled;
	}

	public bool GetActivateFlag (string code)
	{
		return activated;
	}

	public int GetBillingResult (string code)
	{
		return billingResult;
	}
}
