// Stand-in for NGUI (a UI renderer, not rebuilt here): the table that lays its children out in a
// row, each cell sized by the child's widget and scale, with only the members the project calls.
using UnityEngine;

public class UITable : MonoBehaviour
{
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public Vector2 padding = Vector2.zero;

	/// <summary>
	/// Places the children left to right, each cell padded on every side, aligned in the row by
	/// cellAlignment, the whole row placed so its pivot point sits at the table's origin.
	/// </summary>
	public void Reposition()
	{
		int n = transform.childCount;
		float[] w = new float[n], h = new float[n];
		float rowWidth = 0f, rowHeight = 0f;
		for (int i = 0; i < n; i++)
		{
			Transform t = transform.GetChild(i);
			UIWidget widget = t.GetComponent<UIWidget>();
			w[i] = widget != null ? widget.width * t.localScale.x : 0f;
			h[i] = widget != null ? widget.height * t.localScale.y : 0f;
			rowWidth += w[i] + padding.x * 2f;
			rowHeight = System.Math.Max(rowHeight, h[i] + padding.y * 2f);
		}
		float x = -Fraction(pivot, true) * rowWidth;
		float top = Fraction(pivot, false) * rowHeight;
		for (int i = 0; i < n; i++)
		{
			float free = rowHeight - h[i] - padding.y * 2f;
			float y = top - padding.y - free * Fraction(cellAlignment, false) - h[i] / 2f;
			transform.GetChild(i).localPosition = new Vector3(x + padding.x + w[i] / 2f, y, 0f);
			x += w[i] + padding.x * 2f;
		}
	}

	/// <summary>Where the pivot lies across (left 0 to right 1) or down (top 0 to bottom 1).</summary>
	static float Fraction(UIWidget.Pivot p, bool across)
	{
		int i = (int)p;
		return (across ? i % 3 : i / 3) / 2f;
	}
}
