// Stand-in for NGUI's widgets: UIWidget (size, colour, depth), UILabel (text) and UISprite (an atlas sprite),
// with UIAtlas, the sprite sheet a sprite is cut from. Nothing is drawn; each widget keeps its state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = Mathf.Clamp01(value); } }
    public int width { get { return mWidth; } set { mWidth = Math.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Math.Max(value, 2); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }

    protected override float rectWidth { get { return mWidth; } }
    protected override float rectHeight { get { return mHeight; } }
    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        width = Mathf.RoundToInt(right - left);
        height = Mathf.RoundToInt(top - bottom);
    }

    /// <summary>Sizes the widget to its content.</summary>
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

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

    public override void MakePixelPerfect()
    {
        var size = printedSize;
        width = Mathf.CeilToInt(size.x);
        height = Mathf.CeilToInt(size.y);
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
    public override void MakePixelPerfect()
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
    public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value; } }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        return mSprites.FirstOrDefault(s => s.name == name);
    }
}
