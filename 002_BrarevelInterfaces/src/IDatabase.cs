namespace Brarevel.Interfaces
{
    public interface IDatabase
    {
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Gets or sets the time (in seconds) to wait while trying to Esrablish a connection 
        /// before terminating the attempt and generating an error.
        /// </summary>
        /// <value>The time (in seconds) to wait for a connection to open. The default value is 15 seconds.</value>
        int ConnectionTimeout { get; set; }

        /// <summary>
        /// Gets or sets the wait time before terminating the attempt to execute a command and generating an error.
        /// </summary>
        /// <value>The time in seconds to wait for the command to execute. The default is 30 seconds.</value>
        int CommandTimeout { get; set; }


        void TryConnect();

    }
}
