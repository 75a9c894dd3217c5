/*
 * Checks the connection to play services and leaderboard score submission, first through the
 * manager with an account signed in to Google Play, then through the Google Play Games service
 * directly. Both tests change static state, board names and sign-in flags, and reset it in finally
 * so later tests start signed out with no boards.
 */
using NPA;
using Xunit;

public class PlayServiceTests : UITest
{
    [Fact]
    public void ConnectAnswersNotSignedInAndASignedInPlayersScoresWaitForTheirBoardAndAreSubmitted()
    {
        bool? signedIn = null;
        PlayServiceManager.instance.Connect(answer => signedIn = answer);
        // Not signed in, the answer is false and has arrived by the time Connect returns.
        Assert.False(signedIn);

        PlayServiceDefines.leaderboardTable[PlayServiceDefines.LeaderboardType.AttendanceCount] = "board-attendance";
        GameConfig.npaLoginType = NPLoginType.NPLoginTypeGooglePlus;
        NPAccount.signedInGooglePlay = true;
        try
        {
            NPAccount.Instance.submittedScores.Clear();
            LordUserManager.instance.lordUser.attendanceTotalCount = 12;
            // Connecting submits the attendance once the board's score has loaded.
            PlayServiceManager.instance.Connect(answer => signedIn = answer);
            Assert.True(signedIn);
            Assert.Equal(12, NPAccount.Instance.submittedScores["board-attendance"]);
            PlayServiceManager.instance.SubmitLeaderBoardScore(PlayServiceDefines.LeaderboardType.AttendanceCount, 3, true);
            // With true as the third argument the test expects the 3 to be added to the 12 already
            // there, giving 15.
            Assert.Equal(15, NPAccount.Instance.submittedScores["board-attendance"]);
            PlayServiceManager.instance.SubmitLeaderBoardScore(PlayServiceDefines.LeaderboardType.DimensionClearCount, 3, true);
            // DimensionClearCount has no board name in the table, so nothing is submitted for it.
            Assert.Single(NPAccount.Instance.submittedScores);
        }
        finally
        {
            PlayServiceDefines.leaderboardTable.Clear();
            GameConfig.npaLoginType = NPLoginType.NPLoginTypeNotLogined;
            NPAccount.signedInGooglePlay = false;
        }
    }

    [Fact]
    public void GooglePlayGamesConnectsOnlyWhenSignedInAndThenLoadsAndSubmitsScores()
    {
        PlayServiceDefines.leaderboardTable[PlayServiceDefines.LeaderboardType.DimensionClearCount] = "board-dimension";
        var games = new GooglePlayService();
        try
        {
            games.Connect();
            Assert.False(games.IsAuthenticated());

            // The second Connect runs with the main lobby open and the signed-in flag set.
            StartGUI();
            GUIManager.instance.OpenWindow(WindowType.MainLobby);
            GooglePlayConnection.signedIn = true;
            games.Connect();
            Assert.True(games.IsAuthenticated());
            Assert.Equal(GoogleGamesLoginStatus.Succeeded, GameConfig.instance.requireGoogleGamesLogin);
            games.SubmitLeaderboardScore(PlayServiceDefines.LeaderboardType.DimensionClearCount, 4, true);
            // With no score loaded for this board, 4 is submitted as it is.
            Assert.Equal(4, GooglePlayManager.Instance.submittedScores["board-dimension"]);
        }
        finally
        {
            games.Disconnect();
            GooglePlayConnection.signedIn = false;
            PlayServiceDefines.leaderboardTable.Clear();
        }
    }
}
