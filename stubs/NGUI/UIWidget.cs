// Stand-in for NGUI's widgets: UIWidget (its size), UILabel (text) and UISprite (an atlas sprite),
// with UIAtlas, the sprite sheet a sprite is cut from. Nothing is drawn; each widget keeps its state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    public int width { get { return mWidth; } set { mWidth = Math.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Math.Max(value, 2); } }

    protected override float rectWidth { get { return mWidth; } }
    protected override float rectHeight { get { return mHeight; } }
    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        width = Mathf.RoundToInt(right - left);
        height = Mathf.RoundToInt(top - bottom);
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>The text as printed: the label has no line limit here, so it is the text itself.</summary>
    public string processedText { get { return mText; } }

    /// <summary>The size of the printed text, each character taking half the font size across and each line
    /// the font size down.</summary>
    public Vector2 printedSize
    {
        get
        {
            if (mText.Length == 0) return Vector2.zero;
            var lines = NGUIText.StripSymbols(mText).Split('\n');
            return new Vector2(lines.Max(l => l.Length) * mFontSize * 0.5f, lines.Length * mFontSize);
        }
    }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    /// <summary>The atlas's entry for the sprite, or null when the atlas has none.</summary>
    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    /// <summary>Takes the sprite's own size from the atlas.</summary>
    public void MakePixelPerfect()
    {
        var sprite = GetAtlasSprite();
        if (sprite == null) return;
        width = sprite.width;
        height = sprite.height;
    }

    /// <summary>Shows no sprite (this fork's member).</summary>
    public void Clear()
    {
        mAtlas = null;
        mSpriteName = null;
    }
}

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width, height;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        return mSprites.FirstOrDefault(s => s.name == name);
    }
}
