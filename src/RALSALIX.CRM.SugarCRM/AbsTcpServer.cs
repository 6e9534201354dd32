using System;

namespace RALSALIX.CRM
{
    /// <summary>
    /// A server that hands what each connection sends to OnDataArrival, and answers through Send.
    /// </summary>
    public abstract class AbsTcpServer : IDisposable
    {
        /// <summary>
        /// index names the connection to answer with Send.
        /// </summary>
        public delegate void DataArrivalHandler( int index, string data );

        public event DataArrivalHandler OnDataArrival;

        public abstract void Listen( int port );

        /// <summary>
        /// Writes text to the connection, then closes it.
        /// </summary>
        public abstract void Send( int index, string text );

        /// <summary>
        /// Stops listening and closes the open connections.
        /// </summary>
        public abstract void Dispose();

        protected void raiseDataArrival( int index, string data )
        {
            if ( OnDataArrival != null )
            {
                OnDataArrival( index, data );
            }
        }
    }
}
