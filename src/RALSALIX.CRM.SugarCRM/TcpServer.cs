/*
 * Accepts connections on the loopback address and reads one request from each. A background accept
 * thread gives each client a rising index and stores it in a dictionary shared with Send,
 * closeClient and Dispose under a lock. Each client then gets its own background thread, which
 * reads until the text holds a blank line or the peer closes, and raises data arrival with the
 * index. Send writes the UTF-8 reply and closes that connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RALSALIX.CRM
{
    /// <summary>
    /// Listens on the loopback address; each connection reads one request (up to its blank line)
    /// on a thread of its own.
    /// </summary>
    public class TcpServer : AbsTcpServer
    {
        private TcpListener listener;
        private Dictionary<int, TcpClient> clients = new Dictionary<int, TcpClient>();
        /// <summary>
        /// Only increases, so an index is never reused within one server.
        /// </summary>
        private int nextIndex = 0;

        public override void Listen( int port )
        {
            // Loopback only: connections from other machines are not accepted.
            listener = new TcpListener( IPAddress.Loopback, port );
            listener.Start();
            // A background thread does not keep the process running after the main thread ends.
            new Thread( acceptConnections ) { IsBackground = true }.Start( listener );
        }

        private void acceptConnections( object state )
        {
            TcpListener server = ( TcpListener )state;
            try
            {
                while ( true )
                {
                    TcpClient client = server.AcceptTcpClient();
                    int index;
                    lock ( clients )
                    {
                        // Taken under the lock because Send, closeClient and Dispose touch the
                        // same dictionary from other threads.
                        index = nextIndex++;
                        clients[ index ] = client;
                    }
                    // index and client are declared inside the loop, so each thread captures its
                    // own connection.
                    new Thread( () => receive( index, client ) ) { IsBackground = true }.Start();
                }
            }
            catch ( SocketException )
            {
                // The listener was stopped.
            }
            catch ( ObjectDisposedException )
            {
            }
        }

        private void receive( int index, TcpClient client )
        {
            try
            {
                NetworkStream stream = client.GetStream();
                StringBuilder data = new StringBuilder();
                byte[] buffer = new byte[ 4096 ];
                int count;
                // Checked before every read, so reading stops once a blank line (CRLF CRLF) has
                // arrived, or when Read returns 0 because the peer closed.
                while ( !data.ToString().Contains( "\r\n\r\n" ) && ( count = stream.Read( buffer, 0, buffer.Length ) ) > 0 )
                {
                    data.Append( Encoding.UTF8.GetString( buffer, 0, count ) );
                }
                // Raised on this receive thread, even if the peer closed before a blank line came;
                // the connection stays open for Send.
                raiseDataArrival( index, data.ToString() );
            }
            catch ( Exception )
            {
                // A failed read or a throwing handler closes the connection, and a later Send for
                // it does nothing.
                closeClient( index );
            }
        }

        public override void Send( int index, string text )
        {
            TcpClient client;
            lock ( clients )
            {
                if ( !clients.TryGetValue( index, out client ) )
                {
                    // Nothing is sent for an unknown or already closed index.
                    return;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes( text );
            // Written outside the lock, so other connections are not held up by this write.
            client.GetStream().Write( bytes, 0, bytes.Length );
            closeClient( index );
        }

        private void closeClient( int index )
        {
            lock ( clients )
            {
                TcpClient client;
                if ( clients.TryGetValue( index, out client ) )
                {
                    client.Close();
                    clients.Remove( index );
                }
            }
        }

        public override void Dispose()
        {
            if ( listener != null )
            {
                // Stopping makes the blocked accept throw, which ends the accept thread.
                listener.Stop();
                listener = null;
            }
            lock ( clients )
            {
                foreach ( TcpClient client in clients.Values )
                {
                    client.Close();
                }
                clients.Clear();
            }
        }
    }
}
