// Stand-in for the Unity engine's UI module (UnityEngine.UI): a file names the namespace and
// uses nothing from it, so one type is enough.
namespace UnityEngine.UI
{
	public class Text
	{
	}
}
