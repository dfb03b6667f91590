/*
 * Lets an NGUI widget be dragged by one touch and returned to its grid on release. Starting a drag
 * claims the touch, moves the item under the drag root if one exists, and writes its name to the
 * enclosing UIExtGrid. Each move shifts it by the scaled delta. While moving, touching a trigger
 * under a "SpecialGrid" parent sets the grid's replaceName, and leaving any trigger clears both
 * names.
 */
using UnityEngine;

public class UIExtDragDropItem : MonoBehaviour 
{
	protected Transform mTrans;
	protected Transform mParent;
	protected UIRoot mRoot;
	protected UIExtGrid mGrid;
	protected float mPressTime = 0f;//Last time the item was pressed
	protected bool canTrigger;
	/// <summary>
	/// int.MinValue means no touch owns the drag; OnDragStart only begins a drag in this state, so
	/// a second finger cannot take it over.
	/// </summary>
	protected int mTouchID = int.MinValue;

	protected virtual void Start()
	{
		mTrans = transform;
	}

	void OnPress (bool isPressed)
	{
		if (isPressed) {
			mPressTime = RealTime.time;
		}
	}
		
	void OnDragStart ()
	{		
		if (enabled && mTouchID == int.MinValue) {
			OnDragDropStart();
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (!enabled || mTouchID != UICamera.currentTouchID) {
			return;
		}
		// The delta is scaled by the root's pixelSizeAdjustment to local units, e.g. a delta of 10
		// with adjustment 2 moves the item 20.
		OnDragDropMove((Vector3)delta * mRoot.pixelSizeAdjustment);
	}

	void OnDragEnd ()
	{
		if (enabled && mTouchID == UICamera.currentTouchID) {
			OnDragDropRelease(UICamera.hoveredObject);
		}
	}

	protected virtual void OnDragDropStart ()
	{
		mTouchID = UICamera.currentTouchID;
		mParent = mTrans.parent;
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);
		mGrid = NGUITools.FindInParents<UIExtGrid>(mParent);
		if (UIDragDropRoot.root != null)
		{
			mTrans.parent = UIDragDropRoot.root;
		}
		Vector3 pos = mTrans.localPosition;
		pos.z = 0f;
		mTrans.localPosition = pos;		
		TweenPosition tweenPos = GetComponent<TweenPosition>();
		if (tweenPos != null){
			tweenPos.enabled = false;
		}
		SpringPosition spring = GetComponent<SpringPosition>();
		if (spring != null){
			spring.enabled = false;
		}	
		NGUITools.MarkParentAsChanged(gameObject);

		if (mGrid != null)
		{
			mGrid.dragName = mTrans.name;
		}
	}

	protected virtual void OnDragDropMove (Vector3 delta)
	{
		// Set only once the item has moved and cleared on release, so trigger contacts count only
		// mid-drag.
		canTrigger = true;
		mTrans.localPosition += delta;
	}

	protected virtual void OnDragDropRelease (GameObject surface)
	{
		canTrigger = false;
		mTouchID = int.MinValue;
		// The parent is restored before the grid lookup so repositionNow reaches the item's
		// original grid.
		mTrans.parent = mParent;
		mParent = mTrans.parent;
		mGrid = NGUITools.FindInParents<UIExtGrid>(mParent);
		NGUITools.MarkParentAsChanged(gameObject);
		if (mGrid != null)
		{
			mGrid.repositionNow = true;
		}
	}
		
	void OnTriggerEnter2D (Collider2D other)
	{
		if (canTrigger) {
			if (other.transform.parent.name == "SpecialGrid") {
				mGrid = NGUITools.FindInParents<UIExtGrid>(mParent);
				if (mGrid != null) {
					mGrid.dragName = this.gameObject.name;
					mGrid.replaceName = other.name;
				}
			}
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		// Clears the target on exit even when canTrigger is false. The grid is looked up from the
		// parent the item had before its drag, as it may be under the drag root now.
		mGrid = NGUITools.FindInParents<UIExtGrid>(mParent);
		if (mGrid != null) {
			mGrid.dragName = null;
			mGrid.replaceName = null;
		}
	}
}
