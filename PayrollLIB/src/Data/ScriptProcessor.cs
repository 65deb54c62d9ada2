using System;
using System.IO;
using System.Collections;
using System.Data.SqlClient;
using System.Xml;
using System.Configuration;

using Prirorio.Sdk.Diagnostics;

namespace Prirorio.Sdk.Data
{  
    /// <summary>
    /// Encapsulates all resources necessary to load and execute installation scripts.
    /// </summary>
    internal class ScriptProcessor: IDisposable
    {
        #region FIELDS

        /// <summary>
        /// Script executed in accordance with execution order.
        /// </summary>
        private SortedList _scripts;
        /// <summary>
        /// Indicates whether the object has been disposed.
        /// </summary>
        private bool _disposed;

        #endregion
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes an instance of the <see cref="ScriptProcessor" /> type
        /// </summary>
        public ScriptProcessor()
        {
        }
        /// <summary>
        /// Finalizes the instance of <see cref="ScriptProcessor" /> type.
        /// </summary>
        ~ScriptProcessor()
        {
            // False keeps the finalizer from touching the script entries, which may already have
            // been finalized.
            this.Dispose(false);
        }

        #endregion
        #region DISPOSE METHODS

        /// <summary>
        /// Implements IDisposable.
        /// Do not make this method virtual.
        /// </summary>
        public void Dispose()
        {
            // Call out dispose call.
            this.Dispose(true);

            // Make finalizer not being executed.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Loads all scripts registered in the catalog file.
        /// </summary>
        public void Load()
        {
            Stream stream = null;
            XmlDocument doc = null;
            string[] resources = null;
            XmlNodeList nodes = null;
            ScriptEntry script = null;

            // Load is not allowed once the object has been disposed, since the entries it would
            // create would never be released.
            if (_disposed)
                throw new ObjectDisposedException("ScriptProcessor");

            // Locate catalog file.
            resources = ScriptConfiguration.Instance.ResourceAssembly.GetManifestResourceNames();
            for (int i = 0; i < resources.Length; i++)
            {
                // The first resource whose lowercased name contains "catalog.xml" is used, so any
                // such resource matches; with several, the order returned by
                // GetManifestResourceNames decides.
                if (resources[i].ToLower().IndexOf("catalog.xml") >= 0)
                {
                    stream = ScriptConfiguration.Instance.ResourceAssembly.GetManifestResourceStream(resources[i]);
                    break;
                }
            }

            if (stream == null)
                // Couldn't load catalog file.
                throw new ScriptException(_messageNoXMLCatalogue);

            doc = new XmlDocument();
            using (stream) doc.Load(stream);

            // Load all script entries.
            nodes = doc.SelectNodes("./scripts/script");
            // A catalog with no script entries leaves _scripts null, so a later Execute fails with
            // CallLoadBeforeExecute even though Load ran.
            if (nodes.Count > 0)
            {
                _scripts = new SortedList();
                for (int i = 0; i < nodes.Count; i++)
                {
                    script = new ScriptEntry(nodes[i]);

                    // Loging in Verbose mode.
                    Logger.Verbose(_messageLoadingScript, script.Name);

                    // SortedList keeps keys ascending, so scripts run by their Order value, not by
                    // their position in the catalog. A duplicate Order throws ArgumentException
                    // and aborts loading. Order must be an int, because the loops below cast each
                    // key to int.
                    _scripts.Add(script.Order, script);
                }
            }
        }
        /// <summary>
        /// Executes all scripts in order.
        /// </summary>
        public void Execute()
        {
            ScriptEntry script = null;

            if (_disposed)
                throw new ObjectDisposedException("ScriptProcessor");

            if (_scripts != null)
            {
                if (_scripts.Count > 0) 
                {
                    // Any ExecutionType other than Database writes to the file.
                    if (ScriptConfiguration.Instance.ExecutionType == ExecutionType.Database)
                    {
                        // Execute scripts in the database.                        
                        using (SqlConnection connection = new SqlConnection(ScriptConfiguration.Instance.ConnectionString))
                        {
                            try
                            {
                                // Only a SqlException from Open is wrapped; a malformed connection
                                // string throws in the SqlConnection constructor and propagates
                                // unwrapped.
                                connection.Open();
                            }
                            catch (SqlException ex)
                            {
                                // Script refers incorrect ConnectionString object.
                                throw new ScriptException(_messageInvalidConnectionString, ex);
                            }

                            // All scripts share one open connection and no transaction is opened
                            // here, so an exception stops the remaining scripts and leaves earlier
                            // ones applied.
                            foreach (int order in _scripts.Keys)
                            {
                                script = (ScriptEntry)_scripts[order];

                                // Loging in Verbose mode.
                                Logger.Verbose(_messageExecutingScript, script.Name);

                                script.Execute(connection);
                            }
                        }
                    }
                    else
                    {
                        // Execute scripts in the file.
                        using (StreamWriter writer = new StreamWriter(ScriptConfiguration.Instance.LogFilename, false))
                        {
                            // The output file is overwritten on every Execute, not appended to.
                            foreach (int order in _scripts.Keys)
                            {
                                script = (ScriptEntry)_scripts[order];

                                // Loging in Verbose mode.
                                Logger.Verbose(_messageExecutingScript, script.Name);

                                script.Execute(writer);
                            }
                        }                    
                    }
                }
            }
            else
                throw new ScriptException(_messageCallLoadBeforeExecute);
        }
        #endregion
        #region PROPERTIES

        /// <summary>
        /// Returns global <see cref="ScriptConfiguration" /> object.
        /// </summary>
        internal ScriptConfiguration Configuration
        {
            get
            {
                return ScriptConfiguration.Instance;
            }
        }
        #endregion
        #region PRIVATE METHODS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether the dispose method has been called by the user.
        /// <value>true</value> if called by the user (in this case all manager objects referenced 
        /// by this object need to be dispose as well), <value>false</value> if called by destructor.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Script entries are released only on an explicit Dispose; the finalizer path just
                // marks the object disposed.
                if (disposing && (_scripts != null))
                {
                    ScriptEntry script = null;

                    // Dispose managed objects
                    foreach (int order in _scripts.Keys)
                    {
                        script = (ScriptEntry)_scripts[order];
                        script.Dispose();
                    }
                }

                // Object has been disposed (this should be the last thing specified within this method).
                _disposed = true;
            }
        }
        #endregion
        #region VARIABLES

        /// <summary>
        /// Message for exception <see cref="ScriptException" />.
        /// </summary>
        private static readonly string _messageNoXMLCatalogue = "NoXMLCatalogue";
        /// <summary>
        /// Message for exception <see cref="ScriptException" />.
        /// </summary>
        private static readonly string _messageCallLoadBeforeExecute = "CallLoadBeforeExecute";
        /// <summary>
        /// Message for Verbose logger.
        /// </summary>
        private static readonly string _messageLoadingScript = "LoadingScript";
        /// <summary>
        /// Message for exception <see cref="ScriptException" />.
        /// </summary>
        private static readonly string _messageInvalidConnectionString = "InvalidConnectionString";
        /// <summary>
        /// Message for Verbose logger.
        /// </summary>
        private static readonly string _messageExecutingScript = "ExecutingScript";
        #endregion
    }
}
