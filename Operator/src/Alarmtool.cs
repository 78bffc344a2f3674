/*
 * Turns each kind of decoded alarm data into its matching event object and sends it as UTF-8 XML
 * over TCP. Each Send overload creates the event, lets it parse the data, and passes it to
 * SerializeAndSend. SerializeAndSend reads the host and port from the shared Globals.Config
 * settings, filling in defaults when they are unset. It then opens a new connection for that
 * single message. Failures are logged rather than thrown.
 */
using Operator;
using log4net;
using System;
using System.Net.Sockets;
using System.Text;

namespace Operator
{
    public static class Alarmtool
    {
        public static void Send(DataFms f)
        {
            EventFms fmsEvent = new EventFms();
            fmsEvent.Parse(f);
            SerializeAndSend(fmsEvent);
        }
        public static void Send(DataPoc p)
        {
            EventPocsag pocsagEvent = new EventPocsag();
            pocsagEvent.Parse(p);
            SerializeAndSend(pocsagEvent);
        }
        public static void Send(DataZvei z)
        {
            EventZvei zveiEvent = new EventZvei();
            zveiEvent.Parse(z);
            SerializeAndSend(zveiEvent);
        }

        public static void Send(DataTetra t)
        {
            EventTetra tetraEvent = new EventTetra();
            tetraEvent.Parse(t);
            SerializeAndSend(tetraEvent);
        }

        private static void SerializeAndSend(Event ev)
        {
            string xml = EventSerializer.Serialize(ev);
            // Null or whitespace-only XML is skipped, so no connection is opened for an event that
            // serialized to nothing.
            if (xml != null && xml.Trim() != String.Empty)
                SendXml(xml, GetHost(), GetPort());
        }

        private static string GetHost()
        {
            string host = Globals.Config.Settings["Alarmtool"]["Host"].Value;
            // An empty host counts as unset. "localhost" is written back into the settings, so
            // later reads also see the default.
            if (host == String.Empty)
            {
                Globals.Config.Settings["Alarmtool"]["Host"].Value = "localhost";
                host = "localhost";
            }
            return host;
        }

        private static int GetPort()
        {
            int port = Globals.Config.Settings["Alarmtool"]["Port"].intValue;
            // A port of 0 counts as unset. 5555 is stored back and used.
            if (port == 0)
            {
                Globals.Config.Settings["Alarmtool"]["Port"].intValue = 5555;
                port = 5555;
            }
            return port;
        }

        private static void SendXml(String xml, String host ,int port)
        { 
            ILog logger = LogManager.GetLogger(typeof(Alarmtool));
            using (TcpClient client = new TcpClient())
            {
                // A failed connect is logged and the message is dropped, so callers of Send get no
                // exception and no retry.
                try
                {
               	    client.Connect(host,port);
                }
                catch (System.Exception ex) {
                    logger.ErrorFormat("Exception in SendXml #1: {0}", ex.Message);
                    logger.DebugFormat("StackTrace: {0}", ex.StackTrace);
                    return;
                }

                // The socket is disposed after one send, so every event opens and closes its own
                // connection.
                using (Socket socket = client.Client)
                {
                    try
                    {
                        byte[] data = Encoding.UTF8.GetBytes(xml);
                        TcpSender.Send(socket, data, 0, data.Length, 10 * 1000);
                    }
                    catch (Exception ex) {
                        logger.ErrorFormat("Exception in SendXml #2: {0}", ex.Message);
                        logger.DebugFormat("StackTrace: {0}", ex.StackTrace);
                    }
                }
            }
        }
    }
}
