// Stand-in for NGUI (a UI renderer, not rebuilt here): the panel with its depth, sorting and
// clipping state, with only the members the project calls. Nothing is clipped or drawn; moving
// the clip offset tells onClipMove, as a scroll view's drag does.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public delegate void OnClippingMoved(UIPanel panel);
	public delegate void OnGeometryUpdated();

	public int depth;
	public int sortingOrder;
	public string sortingLayerName;
	public OnClippingMoved onClipMove;

	/// <summary>Centre (x, y) and size (z, w) of the clipped area.</summary>
	public Vector4 baseClipRegion;

	Vector2 mClipOffset;

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value)
				return;
			mClipOffset = value;
			if (onClipMove != null)
				onClipMove(this);
		}
	}

	public Vector2 GetViewSize()
	{
		return new Vector2(baseClipRegion.z, baseClipRegion.w);
	}
}
