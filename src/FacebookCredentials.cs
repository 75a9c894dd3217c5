/*
 * Turns a Facebook access token into credentials: user id as account, token string as token.
 */
using Facebook.Unity;
using IXMERO.Network;

public class FacebookCredentials : LoginCredentials
{
    public FacebookCredentials(AccessToken accessToken)
    : base(LoginType.Facebook, accessToken.UserId)
    {
        token = accessToken.TokenString;
    }
}
