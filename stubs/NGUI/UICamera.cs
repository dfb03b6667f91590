// Stand-in for NGUI (a UI renderer, not rebuilt here): the touch state of NGUI's event camera, the
// drag-and-drop root, the position tweens and NGUI's clock, with only the members the project
// calls. The touch state is set by whoever sends the touch messages.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate bool GetKeyStateFunc(KeyCode key);
	public delegate float GetAxisFunc(string name);
	public delegate void OnScreenResize();
	public delegate void OnCustomInput();
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
	public delegate void MoveDelegate(Vector2 delta);
	public delegate int GetTouchCountCallback();
	public delegate Vector2 GetTouchCallback(int index);

	public static int currentTouchID = -100;
	public static GameObject hoveredObject;
}

public class UIDragDropRoot : MonoBehaviour
{
	public static Transform root;
}

public class TweenPosition : MonoBehaviour
{
}

public class SpringPosition : MonoBehaviour
{
}

public static class RealTime
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}
}
