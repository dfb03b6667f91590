using System;

namespace veltelix
{
    /// <summary>
    /// Raised by SocketTcp.Step after a connect attempt; handlers check Connected, since it is
    /// raised for a failed BeginConnect too.
    /// </summary>
    public delegate void OnConnected(SocketTcp s);

    public delegate void OnDisConnected();

    public delegate void OnConnectError(SocketTcp s, Exception e);
}
