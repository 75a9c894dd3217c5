// Stand-in for the Facebook SDK: the access token a sign-in gives (Facebook.Unity.AccessToken) and the sign-in
// (FacebookIntegration). Nobody is signed in: Login answers null unless a test sets FacebookIntegration.accessToken.
using System;

namespace Facebook.Unity
{
    public class AccessToken
    {
        public string UserId { get; private set; }
        public string TokenString { get; private set; }

        public AccessToken(string userId, string tokenString)
        {
            UserId = userId;
            TokenString = tokenString;
        }
    }
}

public class FacebookIntegration
{
    public static readonly FacebookIntegration Instance = new FacebookIntegration();

    /// <summary>Test setting: the token of the signed-in Facebook user; null for nobody signed in.</summary>
    public static Facebook.Unity.AccessToken accessToken;

    public void Init() { }

    /// <summary>Answers the signed-in user's credentials, or null when the sign-in failed.</summary>
    public void Login(Action<LoginCredentials> callback)
    {
        callback(accessToken == null ? null : new FacebookCredentials(accessToken));
    }
}
