using System.Collections.Generic;
using UnityEngine;

namespace cylib
{
    /// <summary>
    /// The bundles each UI module needs besides its main one, shipped as the text asset
    /// Resources/moduleDepend: one line per module, "Bag:UI/bagatlas,UI/comicons" (paths without
    /// the bundle extension).
    /// </summary>
    public static class ModuleDepend
    {
        /// <summary>
        /// Null when the module has no line, or the list is not there.
        /// </summary>
        public static List<string> getModuleDepend(string moduleName)
        {
            TextAsset ta = Resources.Load<TextAsset>("moduleDepend");
            if (ta == null)
            {
                return null;
            }
            foreach (string line in ta.text.Split('\n'))
            {
                string[] kv = line.Trim().Split(':');
                if (kv.Length == 2 && kv[0] == moduleName)
                {
                    return new List<string>(kv[1].Split(','));
                }
            }
            return null;
        }
    }
}
