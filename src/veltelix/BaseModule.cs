using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// A UI module kept by AssetManager: mainAsset is its root object.
    /// </summary>
    public class BaseModule : MonoBehaviour
    {
        public GameObject mainAsset;

        /// <summary>
        /// Deactivates the root object; it is kept for the next show.
        /// </summary>
        public void hideModule()
        {
            if (mainAsset)
            {
                mainAsset.SetActive(false);
            }
        }
    }
}
