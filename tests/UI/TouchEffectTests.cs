using UnityEngine;
using Xunit;

public class TouchEffectTests : UITest
{
    [Fact]
    public void TouchEffectPlaysAtThePointAndIsRemovedWithItsPanel()
    {
        WriteData("Resources/Effect/ButtonOk.prefab.json", "{ \"name\": \"ButtonOk\" }");
        var gui = StartGUI();
        var button = new GameObject("Button");
        button.transform.SetParent(gui.uiAnchor, false);

        gui.touchEffectManager.PlayEffect(EffectId.ButtonOk, button, new Vector3(3f, 4f, 0f));
        var effect = gui.touchEffectManager.transform.Find("ButtonOk");
        Assert.NotNull(effect);
        Assert.Equal(new Vector3(3f, 4f, 0f), effect.position);
        Assert.NotNull(effect.GetComponent<DestoryEffectTimer>());

        gui.touchEffectManager.RemoveAllEffect();
        UnityEngine.Player.Frame();
        Assert.Null(gui.touchEffectManager.transform.Find("ButtonOk"));
    }
}
