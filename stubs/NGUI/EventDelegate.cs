// Stand-in for NGUI (a UI renderer, not rebuilt here): a callback held as an object, with only the
// members the project calls.
public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public void Execute()
	{
		mCallback();
	}
}
