using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows a long list or grid in a scroll view with a few re-used children. The children sit in
/// columns itemHorizontalSize apart and rows itemVerticalSize apart (a size of 0: one column or
/// row), from this object's origin, rows going down. As the panel's clip moves, a child that
/// falls behind the view on one side moves to the far end on the other, and onInitializeItem
/// tells which item (column and row) it now shows. min/max index bound the columns and rows
/// (equal: no bound). A "Left" move distance is how far past the view a child may go left or
/// down before it moves, a "Right" one right or up.
/// </summary>
public class UIExtWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int xIndex, int yIndex);

    public int itemHorizontalSize = 0;
    public int itemVerticalSize = 100;
    public int minVerticalIndex = 0;
    public int maxVerticalIndex = 0;
    public int minHorizontalIndex = 0;
    public int maxHorizontalIndex = 0;
    public float horizontalRightMoveDis = 0f;
    public float horizontalLeftMoveDis = 0f;
    public float verticalRightMoveDis = 0f;
    public float verticalLeftMoveDis = 0f;
    public OnInitializeItem onInitializeItem;
    /// <summary>Start lays the children out from the origin, in the order of their places.</summary>
    public bool ifResetPosition = true;
    /// <summary>Children more than one item outside the view are deactivated.</summary>
    public bool cullContent = true;
    /// <summary>No copies of the first child are made when too few children fill the view.</summary>
    public bool notCreateNew = false;

    Transform mTrans;
    UIPanel mPanel;
    int xCnt = 1;
    int yCnt = 1;
    List<Transform> mChildren = new List<Transform>();

    public void Start()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(mTrans);
        if (mPanel != null)
            mPanel.onClipMove = OnMove;
        initXYCnt();
        initMChildren();
        if (ifResetPosition)
            SortBasedOnScrollMovement();
        WrapContent(true);
    }

    void OnMove(UIPanel panel)
    {
        WrapContent(false);
    }

    /// <summary>The columns and rows needed: those the view shows plus one, within the bounds.</summary>
    public void initXYCnt()
    {
        Vector2 view = mPanel != null ? mPanel.GetViewSize() : Vector2.zero;
        xCnt = Count(view.x, itemHorizontalSize, minHorizontalIndex, maxHorizontalIndex);
        yCnt = Count(view.y, itemVerticalSize, minVerticalIndex, maxVerticalIndex);
    }

    static int Count(float view, int size, int min, int max)
    {
        if (size <= 0)
            return 1;
        int cnt = (int)Math.Ceiling(view / size) + 1;
        return min == max ? cnt : Math.Min(cnt, max - min + 1);
    }

    /// <summary>Takes the children, copying the first until there are enough to fill the view.</summary>
    public void initMChildren()
    {
        mChildren.Clear();
        foreach (Transform child in mTrans)
            mChildren.Add(child);
        while (!notCreateNew && mChildren.Count > 0 && mChildren.Count < xCnt * yCnt)
        {
            GameObject go = Instantiate(mChildren[0].gameObject);
            go.name = mChildren[0].name;
            go.transform.parent = mTrans;
            mChildren.Add(go.transform);
        }
    }

    /// <summary>Orders the children by place, row by row, and lays them out again.</summary>
    public void SortBasedOnScrollMovement()
    {
        mChildren = mChildren.OrderBy(t => -t.localPosition.y).ThenBy(t => t.localPosition.x).ToList();
        ResetChildPositions();
    }

    public void ResetChildPositions()
    {
        int perRow = itemHorizontalSize > 0 ? xCnt : 1;
        for (int i = 0; i < mChildren.Count; i++)
            mChildren[i].localPosition = new Vector3(i % perRow * itemHorizontalSize, -(i / perRow) * itemVerticalSize, 0f);
    }

    /// <summary>
    /// Moves the children that fell behind the view to the far end and tells onInitializeItem of
    /// each moved one, or of every child when initAll is set.
    /// </summary>
    public void WrapContent(bool initAll)
    {
        if (mPanel == null)
            return;
        Vector4 clip = mPanel.baseClipRegion;
        Vector2 offset = mPanel.clipOffset;
        Vector3 center = new Vector3(clip.x + offset.x, clip.y + offset.y, 0f) + mPanel.transform.position - mTrans.position;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            Vector3 pos = t.localPosition;
            bool moved = Wrap(ref pos.x, center.x, itemHorizontalSize, xCnt, horizontalLeftMoveDis, horizontalRightMoveDis, minHorizontalIndex, maxHorizontalIndex, 1);
            moved |= Wrap(ref pos.y, center.y, itemVerticalSize, yCnt, verticalLeftMoveDis, verticalRightMoveDis, minVerticalIndex, maxVerticalIndex, -1);
            t.localPosition = pos;
            if ((moved || initAll) && onInitializeItem != null)
                onInitializeItem(t.gameObject, i, Index(pos.x, itemHorizontalSize, 1), Index(pos.y, itemVerticalSize, -1));
            if (cullContent)
                t.gameObject.SetActive(Visible(pos.x - center.x, mPanel.GetViewSize().x, itemHorizontalSize)
                    && Visible(pos.y - center.y, mPanel.GetViewSize().y, itemVerticalSize));
        }
    }

    /// <summary>
    /// Moves one coordinate by whole spans of cnt items toward the centre while it lies further
    /// than half a span (plus the move distance) from it and its index stays in bounds.
    /// </summary>
    static bool Wrap(ref float p, float center, int size, int cnt, float leftDis, float rightDis, int min, int max, int sign)
    {
        if (size <= 0)
            return false;
        float span = size * cnt;
        bool moved = false;
        while (true)
        {
            float d = p - center;
            float next = d < -(span / 2f + leftDis) ? p + span : d > span / 2f + rightDis ? p - span : p;
            int index = Index(next, size, sign);
            if (next == p || (min != max && (index < min || index > max)))
                return moved;
            p = next;
            moved = true;
        }
    }

    static int Index(float p, int size, int sign)
    {
        return size > 0 ? (int)Math.Round(sign * p / size) : 0;
    }

    static bool Visible(float d, float view, int size)
    {
        return Math.Abs(d) <= view / 2f + size;
    }
}
