// Stand-in for the Facebook SDK: the access token a sign-in gives (Facebook.Unity.AccessToken) and the sign-in
// (FacebookIntegration). Nobody is signed in: Login answers null unless a test sets FacebookIntegration.accessToken.
// Facebook's store sells nothing: it has no product at any price tier and no user currency.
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

    /// <summary>The store's product at a price tier; null when there is none.</summary>
    public FacebookProduct GetProduct(int tier) { return null; }

    public string UserCurrency { get { return string.Empty; } }
}
