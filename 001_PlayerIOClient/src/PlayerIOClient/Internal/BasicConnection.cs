using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;

namespace PlayerIOClient.Internal
{
    /// <summary>
    /// A socket connection to a game server: sends the protocol selection and messages, and reads the
    /// stream back into messages on a receive thread, calling GotMessage for each and Disconnected once
    /// when the server closes, the socket fails or Disconnect is called.
    /// </summary>
    public abstract class BasicConnection
    {
        private Socket socket;
        private Stream stream;
        private bool disconnectCalled;

        public abstract void GotMessage(Message message);

        public abstract void Disconnected(SocketError error, string message);

        /// <param name="serverName">The name to check the server certificate against (null: the endpoint's address)</param>
        /// <param name="sendTimeout">Socket send timeout in milliseconds (0: none)</param>
        /// <param name="receiveTimeout">Socket receive timeout in milliseconds (0: none)</param>
        public void Setup(Socket socket, EndPoint endpoint, string serverName, int sendTimeout, int receiveTimeout, bool useSecureConnection)
        {
            this.socket = socket;
            socket.SendTimeout = sendTimeout;
            socket.ReceiveTimeout = receiveTimeout;
            this.stream = new NetworkStream(socket, true);
            if (useSecureConnection)
            {
                var ssl = new SslStream(this.stream);
                ssl.AuthenticateAsClient(serverName ?? ((IPEndPoint)endpoint).Address.ToString());
                this.stream = ssl;
            }
            var thread = new Thread(receive);
            thread.IsBackground = true;
            thread.Start();
        }

        public void SendProtocolSelection(ProtocolVersion version)
        {
            write(new byte[] { (byte)version });
        }

        public void Send(Message message)
        {
            write(BinarySerializer.Serialize(message));
        }

        public void Disconnect()
        {
            disconnectCalled = true;
            socket.Close();
        }

        private void write(byte[] bytes)
        {
            lock (this.socket)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private void receive()
        {
            SocketError error = SocketError.Success;
            string reason;
            try
            {
                Message message;
                while ((message = BinaryDeserializer.Deserialize(stream)) != null)
                {
                    GotMessage(message);
                }
                reason = "Connection closed by server";
            }
            catch (Exception e)
            {
                var socketException = e as SocketException ?? e.InnerException as SocketException;
                if (socketException != null) error = socketException.SocketErrorCode;
                reason = e.Message;
            }
            if (disconnectCalled)
            {
                error = SocketError.Success;
                reason = "Disconnected";
            }
            socket.Close();
            Disconnected(error, reason);
        }
    }
}
