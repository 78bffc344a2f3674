// Stand-in for jabber-net's bedrock delegates (bedrock.ObjectHandler, bedrock.ExceptionHandler).
using System;

namespace bedrock
{
    /// <summary>Event with the sending object only.</summary>
    public delegate void ObjectHandler(object sender);

    /// <summary>Event with the sending object and the exception that happened.</summary>
    public delegate void ExceptionHandler(object sender, Exception ex);
}

namespace jabber.connection
{
    /// <summary>Connection states of an XMPP stream.</summary>
    public enum ConnectionState
    {
        Closed,
        Connecting,
        Authenticating,
        Running,
    }
}
