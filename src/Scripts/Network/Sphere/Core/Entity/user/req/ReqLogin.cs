/// <summary>
/// Builds the login request. The CreateReqBase override passes only userKey and sessionToken to the
/// base, then sets key from userKey and sets country, language and server ID from its arguments.
/// CreateReqLineBase skips the base, sets accessToken, uses verifyToken as key and takes the
/// lowercased language from MUPreference. Both choose the login type from
/// GameInfoManager.IsGuestLogin and set fixed OS, coin and cp values.
/// </summary>
public class ReqLogin : ReqBase
{
    public string key;
    public LoginType loginType;
    public override void CreateReqBase(string userKey, string sessionToken = "", string memberNo = "", int serverId = 0, string accessToken = "", string country = "", string languageCode = "")
    {
        base.CreateReqBase(userKey, sessionToken, string.Empty, 0, string.Empty, string.Empty, string.Empty);
        this.key = userKey;
        this.loginType = GameInfoManager.IsGuestLogin ? LoginType.GUEST_USER : LoginType.LINE_USER;
        this.osType = OsType.ANDROID;
        this.cointype = "FD";
        this.cpid = "RUSH_GG";
        this.countryCode = country;
        this.acceptLanguage = languageCode;
        this.serverID = serverId;
    }

    public void CreateReqLineBase(string accessToken, string verifyToken, string countryCode, string languageCode)
    {
        this.accessToken = accessToken;
        this.key = verifyToken;
        this.countryCode = countryCode;
        this.acceptLanguage = MUPreference.GetLanguage().ToString().ToLower();
        this.loginType = GameInfoManager.IsGuestLogin ? LoginType.GUEST_USER : LoginType.LINE_USER;
        this.osType = OsType.ANDROID;
        this.cointype = "FD";
        this.cpid = "RUSH_GG";
    }
}
