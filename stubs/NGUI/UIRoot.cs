// Stand-in for NGUI (a UI renderer, not rebuilt here): the root of the UI hierarchy, with only the
// members the project calls.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public float pixelSizeAdjustment
	{
		get { return 1f; }
	}
}
