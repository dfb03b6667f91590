/*
 * Checks that notifications sent through the application facade, and through a mediator, reach
 * both a registered mediator and a registered command, and that removing them stops delivery. The
 * Lua script receives the C# mediator, the command type and the proxy, registers them, sends a
 * fixed sequence of notifications, then removes everything and sends one more. The mediator is
 * registered on the plain pureMVC facade while everything else uses the application facade, and
 * its still receiving the application facade's notifications is part of what is checked.
 */
using System.Collections.Generic;
using GameFramework;
using pureMVC;
using Xunit;

public class FacadeTest
{
    public class PingMediator : Mediator
    {
        /// <summary>
        /// Each delivered notification is recorded as "name:body:type"; a null body or type adds
        /// nothing under C# string concatenation, so sendNotification('Ping') records "Ping::".
        /// </summary>
        public readonly List<string> got = new List<string>();

        public PingMediator() : base("PingMediator")
        {
        }

        /// <summary>
        /// Only "Ping" is listed, so the script's 'Pong' send never reaches this mediator and the
        /// expected list stays at five entries.
        /// </summary>
        public override IList<string> listNotificationInterests()
        {
            return new List<string> { "Ping" };
        }

        public override void handleNotification(INotification n)
        {
            got.Add(n.getName() + ":" + n.getBody() + ":" + n.getType());
        }
    }

    public class PingProxy : IProxy
    {
        /// <summary>
        /// Counts onRemove calls; the script's removeProxy must raise it exactly once.
        /// </summary>
        public int removed;
        public string getProxyName() { return "PingProxy"; }
        public void onRegister() { }
        public void onRemove() { removed++; }
    }

    const string Script = @"
        GameManager = {}
        local plain = pureMVC.Facade.getInstance()
        function GameManager.run(mediator, command, proxy)
            local facade = veltelix.ApplicationFacade.GetInstance()
            plain:registerMediator(mediator)
            facade:registerCommand('Ping', command)
            facade:registerProxy(proxy)
            facade:sendNotification('Ping')
            facade:sendNotification('Ping', 1)
            facade:sendNotification('Ping', 'b', 't')
            facade:sendNotification(pureMVC.Notification.New('Ping', 'n'))
            facade:sendNotification('Pong', 'nobody')
            mediator:sendNotification('Ping', 'm')
            local found = facade:retrieveProxy('PingProxy') == proxy
            local removed = facade:removeProxy('PingProxy') == proxy
            facade:removeCommand('Ping')
            facade:removeMediator('PingMediator')
            facade:sendNotification('Ping', 'late')
            return found, removed, facade:hasProxy('PingProxy'), facade:hasMediator('PingMediator')
        end
    ";

    [Fact]
    public void NotificationsReachMediatorsAndCommands()
    {
        using (GameHost game = new GameHost(Script))
        {
            PingMediator mediator = new PingMediator();
            PingProxy proxy = new PingProxy();
            // The counter is static, so it is reset first; otherwise runs from earlier tests would
            // carry over.
            GameHost.CountCommand.runs = 0;
            object[] r = Util.CallMethod("GameManager", "run", mediator, typeof(GameHost.CountCommand), proxy);
            // In order: the proxy was found, removeProxy returned it, and after removal neither
            // the proxy nor the mediator is registered.
            Assert.Equal(new object[] { true, true, false, false }, r);
            Assert.Equal(new[] { "Ping::", "Ping:1:", "Ping:b:t", "Ping:n:", "Ping:m:" }, mediator.got);
            // Five runs match the five Ping deliveries; 'Pong' and the 'late' send after
            // removeCommand add none.
            Assert.Equal(5, GameHost.CountCommand.runs);
            Assert.Equal(1, proxy.removed);
        }
    }
}
