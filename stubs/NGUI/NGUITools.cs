// Stand-in for NGUI (a UI renderer, not rebuilt here): the NGUITools helpers the project calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new child object named "Sprite" holding a sprite of the atlas.</summary>
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		GameObject child = new GameObject("Sprite");
		child.transform.parent = go.transform;
		UISprite sprite = child.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>The first T on the transform or one of its parents.</summary>
	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
				return comp;
		}
		return null;
	}

	/// <summary>NGUI re-anchors the widgets below go; nothing is anchored here.</summary>
	public static void MarkParentAsChanged(GameObject go)
	{
	}
}
