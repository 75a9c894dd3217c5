/*
 * Tests string lookups against English and French JSON tables written for the test, switching the
 * configured language between reads so each assertion shows which table answered.
 */
using Xunit;

public class StringTableTests : GameTest
{
    [Fact]
    public void TextsComeFromTheLanguagesTableAndAMissingRowGivesTheName()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.OK\": \"OK\" }");
        WriteData("Resources/StringTable/French.json", "{ \"UIText.OK\": \"D'accord\", \"26178\": \"Coupon inconnu\" }");

        Assert.Equal("OK", StringTableManager.GetString(UIText.OK));
        GameConfig.instance.language = VALRITOLanguage.French;
        Assert.Equal("D'accord", StringTableManager.GetString(UIText.OK));
        // The French table has no ConfirmLogout row, so the enum member's name is returned.
        Assert.Equal("ConfirmLogout", StringTableManager.GetString(ClientMessage.ConfirmLogout));
        Assert.Equal("Coupon inconnu", StringTableManager.GetDataWithValue(0, 26178).text);
        // No table holds 4146, so the number comes back after a § sign.
        Assert.Equal("§4146", StringTableManager.GetStringAtValue(4146));
    }
}
