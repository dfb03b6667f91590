using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid of its children, laid out in cells of cellWidth by cellHeight, maxPerLine to a row (0:
/// one row), in the order they joined. Setting repositionNow lays them out on the next frame;
/// when a dragged item (dragName) was dropped on another (replaceName), the two first trade
/// places.
/// </summary>
public class UIExtGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;
    public bool repositionNow = false;
    public string dragName;
    public string replaceName;

    // The items in layout order. Child order is not used: an item lifted out while dragged joins
    // the end of the children again when it is put back.
    readonly List<Transform> items = new List<Transform>();

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        items.RemoveAll(t => t == null || t.parent != transform);
        foreach (Transform child in transform)
            if (!items.Contains(child))
                items.Add(child);

        if (!string.IsNullOrEmpty(dragName) && !string.IsNullOrEmpty(replaceName))
        {
            int from = items.FindIndex(t => t.name == dragName);
            int to = items.FindIndex(t => t.name == replaceName);
            if (from >= 0 && to >= 0)
            {
                Transform dragged = items[from];
                items[from] = items[to];
                items[to] = dragged;
            }
        }
        dragName = null;
        replaceName = null;

        for (int i = 0; i < items.Count; i++)
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            items[i].localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0f);
        }
    }
}
