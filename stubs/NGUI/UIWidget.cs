// Stand-in for NGUI (a UI renderer, not rebuilt here): widgets, sprites, atlases and draw calls,
// holding their state with only the members the project calls. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public delegate void OnDimensionsChanged();
	public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset);
	public delegate bool HitCheck(Vector3 worldPos);

	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public int depth;
	public int width = 100;
	public int height = 100;
	public UIDrawCall drawCall;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	/// <summary>Sizes the sprite to its size in the atlas.</summary>
	public void MakePixelPerfect()
	{
		UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sp != null)
		{
			width = sp.width;
			height = sp.height;
		}
	}
}

public class UILabel : UIWidget
{
}

public class UITexture : UIWidget
{
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>The sprite of that name, or null.</summary>
	public UISpriteData GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UIDrawCall : MonoBehaviour
{
	public delegate void OnRenderCallback(Material mat);

	public int renderQueue { get; set; }
}
