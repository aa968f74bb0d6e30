/*
 * Keeps the shared multiplex-connection settings in memory and stores them in the connection
 * config XML file named by ApplicationInfo. The property getters and setters only read and change
 * the in-memory object, and nothing is written until SaveConnectionConfig is called. Each load or
 * save first builds a new file accessor so that the current file name is used. A failed load
 * writes the in-memory settings back out to recreate the file.
 */
using TALTEREL.DataAccesser;
using ConnectionConfig = TALTEREL.Configuration.ConnectionConfig;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Management class of "PJAW_connectionconfig.xml".
    /// </summary>
    public class ConnectionConfigManager
    {
        private static ConnectionConfigManager _instance = new ConnectionConfigManager();
        /// <summary>
        /// Instance of <see cref="ConnectionConfigManager"/>.
        /// </summary>
        public static ConnectionConfigManager Instance
        {
            get { return _instance; }
        }

        private ConnectionConfigManager()
        {
            setFile();
        }

        IDataAccess<ConnectionConfig.ConnectionConfig> _connectionConfigAccess;

        /// <summary>
        /// Starts as a default ConnectionConfig, so the properties work before any load, and a
        /// failed first load saves these defaults.
        /// </summary>
        ConnectionConfig.ConnectionConfig _connectionConfig = new ConnectionConfig.ConnectionConfig();

        /// <summary>
        /// The number of of multiplex connections.
        /// </summary>
        public uint NumberOfConnections
        {
            get
            {
                return _connectionConfig.NumberOfConnections;
            }
            set
            {
                _connectionConfig.NumberOfConnections = value;
            }
        }

        /// <summary>
        /// Interval seconds of transmission.
        /// </summary>
        public uint SecondsOfTransmissionInterval
        {
            get
            {
                return _connectionConfig.SecondsOfTransmissionInterval;
            }
            set
            {
                _connectionConfig.SecondsOfTransmissionInterval = value;
            }
        }

        /// <summary>
        /// Maintenance communication of company is required.
        /// </summary>
        public bool SessionMaintenanceMode
        {
            get
            {
                return _connectionConfig.SessionMaintenanceMode;
            }
            set
            {
                _connectionConfig.SessionMaintenanceMode = value;
            }
        }

        /// <summary>
        /// Load config file "PJAW_connectionconfig.xml".
        /// </summary>
        /// <returns></returns>
        public bool LoadConnectionConfig()
        {
            setFile();

            // A read that reports success but gives back null is treated as a failure, so
            // _connectionConfig is never replaced by null.
            if (_connectionConfigAccess.GetData(out ConnectionConfig.ConnectionConfig cfg) && cfg != null)
            {
                _connectionConfig = cfg;
                return true;
            }
            else
            {
                // Regeneration writes whatever is currently in memory, either the defaults or the
                // last loaded settings. Any exception is swallowed and the method still returns
                // false.
                try
                {
                    // Regenerate
                    SaveConnectionConfig();
                }
                catch
                {
                    // suppress
                }
                return false;
            }
        }

        /// <summary>
        /// Save config file "PJAW_connectionconfig.xml".
        /// </summary>
        /// <returns></returns>
        public bool SaveConnectionConfig()
        {
            setFile();

            return _connectionConfigAccess.SetData(_connectionConfig);
        }

        private void setFile()
        {
            string fileName = ApplicationInfo.ConnectionConfigFile;
            // Building a new accessor on each call picks up the current value of
            // ApplicationInfo.ConnectionConfigFile.
            _connectionConfigAccess = new XmlFileAccess<ConnectionConfig.ConnectionConfig>(fileName, true, true);
        }
    }
}
