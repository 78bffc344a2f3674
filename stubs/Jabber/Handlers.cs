// Stand-in for jabber-net's bedrock delegates (bedrock.ObjectHandler, bedrock.ExceptionHandler)
// and its namespace jabber.connection, which callers import.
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
    /// <summary>Only here so that the namespace exists.</summary>
    public enum ConnectionState
    {
    }
}
