using System.Collections.Generic;
using GameFramework;
using pureMVC;

namespace veltelix
{
    /// <summary>
    /// The game's facade: notifications go through pureMVC, and Init, Step and Clear reach every
    /// registered manager that takes them.
    /// </summary>
    public class ApplicationFacade : Facade
    {
        static ApplicationFacade instance;

        /// <summary>
        /// Static access to the shared facade.
        /// </summary>
        public static ApplicationFacade GetInstance()
        {
            if (instance == null)
                instance = new ApplicationFacade();
            return instance;
        }

        public void Init()
        {
            foreach (object m in new List<object>(AppFacade.Instance.Managers))
                if (m is IInit)
                    ((IInit)m).Init();
        }

        /// <summary>
        /// Runs every frame: the timers first, then each manager's Step.
        /// </summary>
        public void Step()
        {
            Timer.step();
            foreach (object m in new List<object>(AppFacade.Instance.Managers))
                if (m is IStep)
                    ((IStep)m).Step();
        }

        public void Clear()
        {
            foreach (object m in new List<object>(AppFacade.Instance.Managers))
                if (m is IClear)
                    ((IClear)m).Clear();
        }

        public void sendNotification(INotification notification)
        {
            notifyObservers(notification);
        }
    }
}
