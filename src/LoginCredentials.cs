using Common;

/// <summary>
/// Base login payload; subclasses fill token and other fields as needed by their login type.
/// </summary>
public class LoginCredentials
{
    public LoginType login_type;

    public string account_id;

    public string public_key_url;
    public byte[] signature;

    // for Facebook or Google Play Games
    public string token;

    public byte[] salt;
    public long timestamp;

    public LoginCredentials(LoginType loginType, string accountId)
    {
        login_type = loginType;
        account_id = accountId;
    }
}

/// <summary>
/// 기존 유저 로그인 정보 (신규 유저는 FacebookCredential 또는 GooglePlayLoginCredential을 사용)
/// </summary>
public class LegacyCredentials : LoginCredentials
{
    public string code;
        
    /// <summary>
    /// The npsn value becomes the account id, and the npa token goes in the shared token field.
    /// </summary>
    public LegacyCredentials(string npsn, string npaCode, string npaToken)
    : base(LoginType.TOYLegacy, npsn)
    {
        code = npaCode;
        token = npaToken;
    }
}
