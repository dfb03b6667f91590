using System.Collections.Generic;

namespace GameFramework
{
    /// <summary>
    /// The managers of the running game by name; the start registers them and LuaHelper reads
    /// them back.
    /// </summary>
    public class AppFacade
    {
        static AppFacade instance;

        public static AppFacade Instance
        {
            get
            {
                if (instance == null)
                    instance = new AppFacade();
                return instance;
            }
        }

        readonly Dictionary<string, object> managers = new Dictionary<string, object>();

        /// <summary>
        /// Replaces any manager registered under the same name.
        /// </summary>
        public void AddManager(string name, object manager)
        {
            managers[name] = manager;
        }

        public T GetManager<T>(string name) where T : class
        {
            object manager;
            managers.TryGetValue(name, out manager);
            return manager as T;
        }

        public ICollection<object> Managers
        {
            get { return managers.Values; }
        }
    }
}
