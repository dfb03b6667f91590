using UnityEngine;

/// <summary>
/// The loader component that LoadManager puts on its object and hands out through GetLoader.
/// </summary>
public class LoadAssets : MonoBehaviour
{
}
