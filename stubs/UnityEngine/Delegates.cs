// Stand-in for the Unity engine: types the project names only for their delegates (DelegateFactory
// makes them from Lua functions) and the enums those delegates take.
namespace UnityEngine
{
	public enum KeyCode
	{
	}

	public enum LogType
	{
	}

	public class Camera : Behaviour
	{
		public delegate void CameraCallback(Camera cam);
	}

	public static partial class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
