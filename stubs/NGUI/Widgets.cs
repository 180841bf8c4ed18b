// Stand-in for the NGUI library: the widget classes (UIRect, UIWidget, UIBasicSprite, UISprite,
// UILabel, UITexture, UIAtlas). Nothing is drawn; each widget keeps the state the game sets on it
// and reports it through Describe() for the host's `show` screen.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>Something with an alpha that lays out on the interface: the base of widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    internal static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);
}

/// <summary>A rectangle of the interface with a size, a depth and a colour.</summary>
public class UIWidget : UIRect
{
    protected Color mColor = Color.white;
    protected int mWidth = 100;
    protected int mHeight = 100;

    public int depth;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = Mathf.Clamp01(value); mColor = c; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    /// <summary>The widget's size as a vector.</summary>
    public Vector2 localSize => new Vector2(width, height);

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Sizes the widget to its content's own size, where the content has one.</summary>
    public virtual void MakePixelPerfect() { }

    public override string Describe() => GetType().Name + " " + width + "x" + height;
}

/// <summary>A widget drawn from an image: sprites and textures share its flip and fill.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum Flip { Nothing, Horizontally, Vertically, Both }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    float mFillAmount = 1f;

    public Type type = Type.Simple;
    public Flip flip = Flip.Nothing;
    public FillDirection fillDirection = FillDirection.Radial360;
    public bool invert;

    /// <summary>How much of the image shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    /// <summary>The extra state of a sprite for the screen print: fill, flip and alpha where not plain.</summary>
    protected string Extras()
    {
        var sb = new StringBuilder();
        if (mFillAmount < 1f) sb.Append(" fill=").Append(F(mFillAmount));
        if (flip != Flip.Nothing) sb.Append(" flip=").Append(flip);
        if (alpha < 1f) sb.Append(" alpha=").Append(F(alpha));
        return sb.ToString();
    }
}

/// <summary>A sprite of an atlas, named by spriteName.</summary>
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Sizes the sprite to its atlas entry, where the atlas knows it.</summary>
    public override void MakePixelPerfect()
    {
        UISpriteData data = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (data != null && data.width > 0 && data.height > 0)
            SetDimensions(data.width, data.height);
    }

    public override string Describe() => "UISprite sprite=" + (spriteName ?? "") + Extras();
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    public Texture mainTexture;

    /// <summary>Sizes the widget to its texture.</summary>
    public override void MakePixelPerfect()
    {
        if (mainTexture != null && mainTexture.width > 0 && mainTexture.height > 0)
            SetDimensions(mainTexture.width, mainTexture.height);
    }

    public override string Describe() =>
        "UITexture texture=" + (mainTexture != null ? mainTexture.name : "none") + Extras();
}

/// <summary>One sprite of an atlas: its name and size.</summary>
[System.Serializable]
public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}

/// <summary>A set of named sprites.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// <summary>The sprite of that name, or null when the atlas does not hold it.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in spriteList)
            if (s != null && s.name == name) return s;
        return null;
    }
}

/// <summary>A line or block of text.</summary>
public class UILabel : UIWidget
{
    /// <summary>What the label does when its text does not fit its size.</summary>
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Effect { None, Shadow, Outline, Outline8 }

    string mText = "";

    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public int fontSize = 20;
    public int spacingX;
    public int spacingY;
    public bool supportEncoding = true;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>A label that resizes freely is as wide as its printed text.</summary>
    public override int width
    {
        get { return overflowMethod == Overflow.ResizeFreely ? Mathf.Max(2, Mathf.CeilToInt(printedSize.x)) : mWidth; }
        set { base.width = value; }
    }

    /// <summary>A label that resizes freely or in height is as high as its printed text.</summary>
    public override int height
    {
        get
        {
            return overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight
                ? Mathf.Max(2, Mathf.CeilToInt(printedSize.y)) : mHeight;
        }
        set { base.height = value; }
    }

    /// <summary>
    /// The size the text takes once printed, estimated: every character is fontSize wide (half that
    /// for ASCII) plus spacingX, every line fontSize plus spacingY high. Colour codes do not print.
    /// Unless the label resizes freely, lines wrap at the label's width.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            string plain = supportEncoding ? NGUIText.StripSymbols(mText) : mText;
            if (plain.Length == 0) return Vector2.zero;
            float maxWidth = overflowMethod == Overflow.ResizeFreely ? float.MaxValue : mWidth;
            float widest = 0f;
            int lines = 0;
            foreach (string line in plain.Split('\n'))
            {
                float w = 0f;
                foreach (char c in line)
                    w += (c < 128 ? fontSize / 2f : fontSize) + spacingX;
                int wraps = w > maxWidth && maxWidth > 0 ? Mathf.CeilToInt(w / maxWidth) : 1;
                lines += wraps;
                widest = Mathf.Max(widest, wraps > 1 ? maxWidth : w);
            }
            return new Vector2(widest, lines * fontSize + (lines - 1) * spacingY);
        }
    }

    /// <summary>Sizes the label to its printed text.</summary>
    public override void MakePixelPerfect()
    {
        Vector2 s = printedSize;
        SetDimensions(Mathf.CeilToInt(s.x), Mathf.CeilToInt(s.y));
    }

    public override string Describe() => "UILabel text=\"" + mText.Replace("\n", "\\n") + "\"";
}
