// Stand-in for NGUI's widgets: they keep the state the game gives them (text, sprite, colour, size, depth)
// and tell it through ToString, which the engine loop's `show` prints. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; } = 1f;
    public Transform cachedTransform { get { return transform; } }
    public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public bool autoResizeBoxCollider;
    public override float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    /// <summary>
    /// Empty here, while NGUI marks the widget for redraw.
    /// </summary>
    public void MarkAsChanged() { }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UISpriteData
{
    public string name;
    public int width, height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UIFont : MonoBehaviour
{
    public UIAtlas atlas;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
    public UISpriteData GetAtlasSprite()
    {
        // the atlas is art that is not here: a sprite of the widget's own size
        UISpriteData data = atlas != null ? atlas.GetSprite(spriteName) : null;
        // NGUI gives null when the atlas or the sprite is absent; this never returns null.
        return data ?? new UISpriteData { name = spriteName, width = width, height = height };
    }
    public override string ToString() { return "UISprite " + spriteName + (fillAmount < 1 ? " fill " + fillAmount.ToString("0.##") : ""); }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public override string ToString() { return "UITexture " + (mainTexture != null ? mainTexture.name : ""); }
}

public class UILabel : UIWidget
{
    string __text = string.Empty;
    public UIFont bitmapFont;
    public int fontSize = 20;
    public string text { get { return __text; } set { __text = value ?? string.Empty; } }
    /// <summary>The link ([url=...]) of the text; without drawn glyphs the first link stands for the spot.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int i = __text.IndexOf("[url=");
        if (i < 0) return null;
        int end = __text.IndexOf(']', i);
        return end < 0 ? null : __text.Substring(i + 5, end - i - 5);
    }
    public override string ToString() { return "UILabel \"" + __text + "\""; }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : UIRect
{
    public int depth;
    public UIDrawCall.Clipping clipping;
}

public class UIRoot : MonoBehaviour
{
    public int activeHeight = 720;
}

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset;
    public Camera uiCamera;
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public Color defaultColor = Color.white;
}

public class UIButton : UIButtonColor
{
    public string normalSprite;
    public bool isEnabled = true;
    public override string ToString() { return "UIButton " + (isEnabled ? "enabled" : "disabled"); }
}

public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = string.Empty;
    public bool loop = true;
    public bool isPlaying { get; private set; } = true;
    public void Play() { isPlaying = true; }
    public void Pause() { isPlaying = false; }
    /// <summary>
    /// NGUI also rewinds to the first frame; with no frames here, it only resumes playing.
    /// </summary>
    public void ResetToBeginning() { isPlaying = true; }
}
