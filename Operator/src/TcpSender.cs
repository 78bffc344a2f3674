using System.Net.Sockets;

namespace Operator
{
    /// <summary>
    /// Sends data whole over a connected socket.
    /// </summary>
    public static class TcpSender
    {
        /// <summary>
        /// Sends size bytes from offset; a part not sent within timeout milliseconds, and a socket
        /// that is not connected, throw a SocketException.
        /// </summary>
        public static void Send(Socket socket, byte[] buffer, int offset, int size, int timeout)
        {
            socket.SendTimeout = timeout;
            int sent = 0;
            while (sent < size)
            {
                sent += socket.Send(buffer, offset + sent, size - sent, SocketFlags.None);
            }
        }
    }
}
