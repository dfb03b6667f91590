// Stand-in for NGUI (a UI renderer, not rebuilt here): NGUI classes that the project names only
// for their delegate types, which DelegateFactory makes from Lua functions.
using UnityEngine;

public static class Localization
{
	public delegate byte[] LoadFunction(string path);
	public delegate void OnLocalizeNotification();
}

public class UIToggle : MonoBehaviour
{
	public delegate bool Validate(bool choice);
}

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished();
}

public class UIGrid : MonoBehaviour
{
	public delegate void OnReposition();
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
}

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
}
