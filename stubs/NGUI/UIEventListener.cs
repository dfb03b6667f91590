// Stand-in for NGUI (a UI renderer, not rebuilt here): the event listener that NGUI's camera
// tells of clicks by sending OnClick to the object, with only the members the project calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
