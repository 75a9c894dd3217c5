// Stand-in for the Google Sign-In plug-in (GoogleSignInPlugin): nobody is signed in, so SignIn answers null
// unless a test sets GoogleSignInPlugin.credentials.
using System;

public class GoogleSignInPlugin
{
    public static readonly GoogleSignInPlugin Instance = new GoogleSignInPlugin();

    /// <summary>Test setting: the credentials of the signed-in Google account; null for nobody signed in.</summary>
    public static LoginCredentials credentials;

    public void SignIn(Action<LoginCredentials> callback)
    {
        callback(credentials);
    }
}
