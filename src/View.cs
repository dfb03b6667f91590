using UnityEngine;

/// <summary>
/// Base of the managers and the Lua-scripted components: a plain MonoBehaviour, so subclasses get
/// Unity's messages and coroutines.
/// </summary>
public class View : MonoBehaviour
{
}
