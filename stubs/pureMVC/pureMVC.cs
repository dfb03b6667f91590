// Replacement for the pureMVC library (outside code, not served as a package): a small working
// facade with commands, mediators and their notification interests, proxies and notifications,
// written from its callers in src/ (the pureMVC_*Wrap files and veltelix.ApplicationFacade).
using System;
using System.Collections.Generic;

namespace pureMVC
{
	/// <summary>
	/// Every Notifier and every facade object send into one set of static registries: a
	/// notification goes first to each mediator whose interest list holds its name, in a copy of
	/// the list so handlers may add or remove mediators meanwhile, then to a new object of the
	/// command type registered for that name. A second mediator with a taken name is ignored, while
	/// a proxy replaces the one with its name.
	/// </summary>
	public interface INotification
	{
		string getName();
		object getBody();
		void setBody(object body);
		string getType();
		void setType(string type);
		string toString();
	}

	public interface ICommand
	{
		void execute(INotification notification);
	}

	public interface IMediator
	{
		string getMediatorName();
		IList<string> listNotificationInterests();
		void handleNotification(INotification notification);
		void onRegister();
		void onRemove();
	}

	public interface IProxy
	{
		string getProxyName();
		void onRegister();
		void onRemove();
	}

	public interface IFacade
	{
		void sendNotification(string name, object body = null, string type = null);
	}

	public class Notification : INotification
	{
		string name, type;
		object body;

		public Notification()
		{
		}

		public Notification(string name, object body = null, string type = null)
		{
			init(name, body, type);
		}

		public INotification init(string name, object body, string type)
		{
			this.name = name;
			this.body = body;
			this.type = type;
			return this;
		}

		public string getName()
		{
			return name;
		}

		public object getBody()
		{
			return body;
		}

		public void setBody(object body)
		{
			this.body = body;
		}

		public string getType()
		{
			return type;
		}

		public void setType(string type)
		{
			this.type = type;
		}

		public void Clear()
		{
			init(null, null, null);
		}

		public override string ToString()
		{
			return "Notification Name: " + name + "\nBody:" + (body == null ? "null" : body.ToString()) + "\nType:" + (type ?? "null");
		}

		public string toString()
		{
			return ToString();
		}
	}

	public class Notifier
	{
		public void sendNotification(string name, object body = null, string type = null)
		{
			Facade.getInstance().sendNotification(name, body, type);
		}
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		protected string mediatorName;
		protected object viewComponent;

		public Mediator() : this(NAME, null)
		{
		}

		public Mediator(string mediatorName, object viewComponent = null)
		{
			this.mediatorName = mediatorName ?? NAME;
			this.viewComponent = viewComponent;
		}

		public string getMediatorName()
		{
			return mediatorName;
		}

		public object getViewComponent()
		{
			return viewComponent;
		}

		public void setViewComponent(object viewComponent)
		{
			this.viewComponent = viewComponent;
		}

		public virtual IList<string> listNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void handleNotification(INotification notification)
		{
		}

		public virtual void onRegister()
		{
		}

		public virtual void onRemove()
		{
		}
	}

	/// <summary>
	/// The single facade: notifications reach the mediators interested in their name and run the
	/// command registered for it. As in pureMVC, whose model, view and controller are singletons,
	/// every facade object (getInstance's and a subclass's) shares the same registrations.
	/// </summary>
	public class Facade : IFacade
	{
		static IFacade instance;

		static readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();
		static readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
		static readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();

		protected Facade()
		{
			instance = this;
		}

		public static IFacade getInstance()
		{
			if (instance == null)
				instance = new Facade();
			return instance;
		}

		public bool hasCommand(string name)
		{
			return commands.ContainsKey(name);
		}

		public bool hasMediator(string name)
		{
			return mediators.ContainsKey(name);
		}

		public bool hasProxy(string name)
		{
			return proxies.ContainsKey(name);
		}

		public void registerCommand(string name, Type commandType)
		{
			commands[name] = commandType;
		}

		public void removeCommand(string name)
		{
			commands.Remove(name);
		}

		public void registerMediator(IMediator mediator)
		{
			if (mediators.ContainsKey(mediator.getMediatorName()))
				return;
			mediators[mediator.getMediatorName()] = mediator;
			mediator.onRegister();
		}

		public IMediator retrieveMediator(string name)
		{
			IMediator m;
			return mediators.TryGetValue(name, out m) ? m : null;
		}

		public IMediator removeMediator(string name)
		{
			IMediator m = retrieveMediator(name);
			if (m != null)
			{
				mediators.Remove(name);
				m.onRemove();
			}
			return m;
		}

		public void registerProxy(IProxy proxy)
		{
			proxies[proxy.getProxyName()] = proxy;
			proxy.onRegister();
		}

		public IProxy retrieveProxy(string name)
		{
			IProxy p;
			return proxies.TryGetValue(name, out p) ? p : null;
		}

		public IProxy removeProxy(string name)
		{
			IProxy p = retrieveProxy(name);
			if (p != null)
			{
				proxies.Remove(name);
				p.onRemove();
			}
			return p;
		}

		public void notifyObservers(INotification notification)
		{
			string name = notification.getName();
			foreach (IMediator m in new List<IMediator>(mediators.Values))
				if (m.listNotificationInterests().Contains(name))
					m.handleNotification(notification);
			Type command;
			if (name != null && commands.TryGetValue(name, out command))
				((ICommand)Activator.CreateInstance(command)).execute(notification);
		}

		public void sendNotification(string name, object body = null, string type = null)
		{
			notifyObservers(new Notification(name, body, type));
		}
	}
}
