/*
 * Checks that a client message and a server error alarm show their texts from the English string
 * table, the server one with its parameter filled in.
 */
using Xunit;

public class AlarmTests : UITest
{
    [Fact]
    public void AClientAndAServerAlarmReachTheScreenWithTheirTexts()
    {
        WriteData("Resources/StringTable/English.json",
            "{ \"ClientMessage.ConfirmLogout\": \"Log out now?\", \"ErrorCodes.ERROR_FRIEND_NOT_FOUND\": \"{0} is not on the list.\" }");
        StartGUI();

        AlarmManager.instance.AlarmClientMessage(ClientMessage.ConfirmLogout);
        Assert.Contains("label: Log out now?", Touchscreen.Describe());
        Type("OK");

        var reply = new ResultPacket { CMD = "REQ_ADD_FRIEND", ERROR = ErrorCodes.ERROR_FRIEND_NOT_FOUND };
        // The key is the error code's name under ErrorCodes, and "Kim" fills its {0}.
        AlarmManager.instance.AlarmServerMessageWithParams(reply.CMD, reply, null, false, "Kim");
        Assert.Contains("label: Kim is not on the list.", Touchscreen.Describe());
    }
}
