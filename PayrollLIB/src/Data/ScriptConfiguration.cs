/*
 * Holds process-wide settings in one lazily created instance: the execution type, log file name,
 * connection string and resource assembly. Because the constructor is private, callers can reach
 * the settings only through Instance.
 */
namespace Prirorio.Sdk.Data
{
    using System.Reflection;

    internal sealed class ScriptConfiguration{
        private static ScriptConfiguration _config;
        private ExecutionType _exeType;
        private string _logFilename;
        private string _resourceFilename;
        private string _connectionstring;
        private Assembly _resourceAssembly;

        internal static ScriptConfiguration Instance {
            get{
                // The outer check skips the lock once the instance exists; the inner check keeps
                // two threads that both saw null from each creating an instance.
                if (_config == null){
                    lock(typeof(ScriptConfiguration)){
                        if (_config == null) {
                            _config = new ScriptConfiguration();
                        }
                    }
                }
                return _config;
            }
        }

        private ScriptConfiguration(){
        }
        internal ExecutionType ExecutionType{
            get {
                return _exeType;
            }
            set{
                _exeType = value;
            }
        }
        internal string LogFilename{
            get{
                return _logFilename;
            }
            set{
                _logFilename = value;
            }
        }
        internal string ConnectionString {
            get {
                return _connectionstring;
            }
            set {
                _connectionstring = value;
            }
        }
        internal Assembly ResourceAssembly {
            get {
                // On first read, loads the assembly from _resourceFilename unless one was already
                // assigned through the setter; later reads return the cached assembly.
                if (_resourceAssembly == null) {
                    _resourceAssembly = Assembly.LoadFrom(_resourceFilename);
                }
                return _resourceAssembly;
            }
            set {
                _resourceAssembly = value;
            }
        }
    }
}
