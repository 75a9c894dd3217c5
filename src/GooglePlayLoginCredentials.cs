using Common;

/// <summary>
/// 안드로이드에서는 구글 로그인을 사용
/// </summary>
internal class GooglePlayLoginCredentials : LoginCredentials
{
    /// <summary>
    /// Google Play login with the account id and its token.
    /// </summary>
    public GooglePlayLoginCredentials(string accountId, string token) : base(LoginType.GooglePlay, accountId)
    {
        this.token = token;
    }
}
