/// <summary>
/// Command codes with explicit values from 10 to 400; zero matches no member.
/// </summary>
public enum LGCommandValue
{
	init = 10,
	login = 100,
	leadLineLogin = 101,
	deleteAuthInfo = 102,
	detectRootingAndGameCheating = 200,
	showNotice = 300,
	doInAppPurchase = 400
}
