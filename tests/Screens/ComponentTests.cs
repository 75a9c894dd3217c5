using System.Reflection;
using UnityEngine;
using Xunit;

public class ComponentTests : UITest
{
    [Fact]
    public void SpriteSheetStepsThroughItsFramesAndStopsAfterItsCycles()
    {
        var sheet = new GameObject("Sheet");
        sheet.SetActive(false);
        var quad = new GameObject("Quad");
        quad.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
        quad.transform.SetParent(sheet.transform, false);
        var animator = sheet.AddComponent<SpriteSheetAnimator>();
        animator.duration = 1f; animator.slicesX = 2; animator.slicesY = 2; animator.cycles = 1; animator.deactivateOnFinish = true;
        sheet.SetActive(true);
        var material = sheet.GetComponentInChildren<MeshRenderer>().material;
        Assert.Equal(new Vector2(0.5f, 0.5f), material.mainTextureScale);

        Frames(6);    // 0.3 s: the second of four frames
        Assert.Equal(new Vector2(0.5f, 0f), material.mainTextureOffset);
        Frames(6);    // 0.6 s: the third, a row down
        Assert.Equal(new Vector2(0f, 0.5f), material.mainTextureOffset);
        Frames(10);
        Assert.False(sheet.activeSelf);
    }

    [Fact]
    public void TextureSwapShowsTheHitTextureForItsRepeatsThenTheOriginal()
    {
        WriteData("Resources/Effect/Body.mat", "");
        WriteData("Resources/Effect/Hit.png", "");
        WriteData("Resources/Effect/Swap.prefab.json", "{ \"name\": \"Swap\", \"components\": { \"MeshRenderer\": { \"sharedMaterial\": \"Effect/Body\" }, "
            + "\"TextureSwapAnimator\": { \"_repeatCount\": 2, \"_swapTime\": 0.2, \"_swapTextures\": [\"Effect/Hit\"] } } }");
        var swap = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Effect/Swap"));
        var renderer = swap.GetComponent<MeshRenderer>();
        var body = renderer.sharedMaterial;

        swap.GetComponent<TextureSwapAnimator>().StartAnimation();
        Frames(1);
        Assert.Equal("Hit", renderer.material.mainTexture.name);
        Frames(3);
        Assert.Equal("Hit", renderer.material.mainTexture.name);
        Frames(2);    // the second swap was the last: the body's own material is back
        Assert.Same(body, renderer.material);
    }

    [Fact]
    public void TextFlowWrapsAColouredTextAtItsWidthWithoutCountingTheColour()
    {
        var flow = new TextFlowController();
        Assert.Equal("[00FF00]green apples\nare sweet", flow.ChangeTextWithLine("[00FF00]green apples are sweet", 12, true));
        // Word wrap: a line that runs past the width goes back to its last blank and starts the word anew.
        Assert.Equal("[FF0000]roses \nare red \nand\nviolets \nare blue", flow.ChangeTextWithLine("[FF0000]roses are red and violets are blue", 6, false));
        // A word too long for its line stays whole after the break before it: no letter is read twice.
        Assert.Equal("ab cd \nefghijklmnop", flow.ChangeTextWithLine("ab cd efghijklmnop", 6, false));
    }
}

public class TouchInputTests : NetworkTest
{
    [Fact]
    public void ATouchOnAButtonPlaysTheTouchEffectOnceInItsGap()
    {
        WriteData("Resources/Effect/ButtonOk.prefab.json", "{ \"name\": \"ButtonOk\" }");
        StartNetwork();
        // The gap is kept from the last touch of the program; this one starts anew, as its clock does.
        typeof(TouchEffectController).GetField("preEffectTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
        var button = new GameObject("Hit");
        button.transform.SetParent(GUIManager.instance.uiAnchor, false);
        button.transform.position = new Vector3(3f, 4f, 1f);
        button.AddComponent<UIButton>();
        Frames(5);

        Type("Hit");
        Type("Hit");

        var effects = GUIManager.instance.touchEffectManager.GetComponentsInChildren<DestoryEffectTimer>(false);
        Assert.Single(effects);
        Assert.Equal(new Vector3(3f, 4f, 0.5f), effects[0].transform.position);
    }
}
