/*
 * Sends payroll SDK diagnostics through System.Diagnostics tracing into a per-user log file.
 * Logger's static constructor registers a LoggerTraceListener with Trace.Listeners, and after that
 * every Trace.WriteLine call reaches that listener. Logger's level methods filter by a
 * TraceSwitch, resolve the message through Messages, and emit it only when LoggingEnabled is true.
 * The listener checks LoggingEnabled again and appends a timestamped line to the file.
 * LoggingEnabled depends on SetInstance, so no log text is written until a Small Business
 * Accounting instance has been supplied.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk.Diagnostics
{
	/// <summary>
	/// Summary description for LoggerTraceListener.
	/// </summary>
	sealed internal class LoggerTraceListener : TraceListener
	{
		/// <summary>
		/// Placeholder 0 is the current time in the culture's "G" general date/time pattern and
		/// placeholder 1 is the message, separated by one space.
		/// </summary>
		private static readonly string	_logMessage			= "{0} {1}";

		private static string			_filename			= null;
		private static FileStream		_out				= null;
		private static StreamWriter		_writer				= null;

		public LoggerTraceListener(string name) : base(name)
		{
			// The path is static, so every constructed listener points all instances at the same
			// file under the user's Personal folder.
			_filename = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Small Business Accounting\\Logs\\PayrollSDK.log";
		}

		public override void Write(string message)
		{
			if ( Logger.LoggingEnabled == false )
				return;

			message = String.Format(_logMessage, DateTime.Now.ToString("G"), message);

			// Each write opens its own append stream and disposes it in finally, so the file is
			// not held open between messages.
			StreamWriter writer = GetWriter();

			try
			{
				writer.Write(message);
			}
			finally
			{
				if ( writer != null )
					writer.Dispose();
			}
		}

		public override void WriteLine(string message)
		{
			if ( Logger.LoggingEnabled == false )
				return;

			message = String.Format(_logMessage, DateTime.Now.ToString("G"), message);

			StreamWriter writer = GetWriter();

			try
			{
				writer.WriteLine(message);
			}
			finally
			{
				if ( writer != null )
					writer.Dispose();
			}
		}

		public override void Flush()
		{
			if ( _writer != null )
				_writer.Flush();
		}

		private StreamWriter GetWriter()
		{
			// FileMode.Append creates the file when it is missing, but the Logs folder must
			// already exist or the constructor throws.
			FileStream fileStream = new FileStream(_filename, FileMode.Append, FileAccess.Write);
			StreamWriter writer = new StreamWriter(fileStream);
			writer.AutoFlush = true;

			return writer;
		}
	}

	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	sealed internal class Logger
	{
		private static readonly Logger				_instance			= new Logger();

		private static readonly string				_listenerName		= "__Prirorio_Payroll_TraceListener";
		private static readonly TraceSwitch			_switch				= new LoggerTraceSwitch();
		private static LoggerTraceListener			_traceListener		= null;

		private static readonly string				_payrollExceptionMessage = "PayrollExceptionMessage";
		private static readonly string				_exceptionMessage = "ExceptionMessage";

		private static ISmallBusinessInstanceV2		_sbaInstance		= null;

		static Logger()
		{
			// This runs once, before the first use of any Logger member, so registration happens a
			// single time per application domain.
			_traceListener = new LoggerTraceListener(_listenerName);
			Trace.Listeners.Add(_traceListener);

			PrivateLog(TraceLevel.Info, "LogInitialized", Assembly.GetExecutingAssembly().GetName().Name, 
				Logger.GetSdkVersionString());
		}

		public Logger()
		{}

		/// <summary>
		/// The instance is kept statically, and LoggingEnabled stays false until this is called
		/// with a non-null value.
		/// </summary>
		public static void SetInstance(ISmallBusinessInstanceV2 sbaInstance)
		{
			_sbaInstance = sbaInstance;
		}

		public static string GetSdkVersionString()
		{
			AssemblyFileVersionAttribute[] versionAttributes;
			Assembly execAssembly = Assembly.GetExecutingAssembly();
			versionAttributes = (AssemblyFileVersionAttribute[]) execAssembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);

			return versionAttributes[0].Version;
		}

		/// <summary>
		/// Only really meant for getting the appropriate value of the logging flag, but 
		/// if set to true, then the instance must have been set.
		/// </summary>
		public static bool LoggingEnabled
		{
			get
			{
				if ( _sbaInstance == null )
					return false;
			
				// The flag is read from the company in the first row of the companies table, and
				// it is re-read on every call.
				ICompanyAccountV2 account = _sbaInstance.Companies.GetByDataRow(_sbaInstance.Companies.DataView.Table.Rows[0]) as ICompanyAccountV2;

				return account.EnableDiagnosticLog;
			}
		}

		private static void PrivateLog(string message)
		{
			if ( LoggingEnabled == true )
				Trace.WriteLine(message);
		}

		private static void PrivateLog(TraceLevel level, string message)
		{
			// TraceLevel values rise from Error to Verbose, so a switch at Warning passes Error
			// and Warning but drops Info and Verbose.
			if ( _switch.Level >= level )
			{
				string stamp = Messages.GetMessage(message);
				PrivateLog(stamp);
			}
		}

		private static void PrivateLog(TraceLevel level, string message, params object[] args)
		{
			// Messages above the switch level are dropped; otherwise the message text is looked
			// up and its arguments are filled in.
			if ( _switch.Level >= level )
			{
				string stamp = Messages.GetMessage(message, args);
				PrivateLog(stamp);
			}
		}

		#region Critical Messages
		internal static void Error(string message)
		{
			Logger.PrivateLog(TraceLevel.Error, message);
		}

		internal static void Error(string message, params object[] args)
		{
			Logger.PrivateLog(TraceLevel.Error, message, args);
		}

		internal static void Error(Exception exception)
		{
			string log = string.Empty;

			// The inner exception text is placed first, followed by a newline and then the outer
			// exception text.
			if ( exception.InnerException != null )
			{
				log += exception.InnerException.ToString();
				log += Environment.NewLine;
			}

			log += exception.ToString();

			// A PayrollException adds its ExceptionType as a second format argument to the payroll
			// message entry.
			if ( exception is PayrollException )
				Error(_payrollExceptionMessage, log, ((PayrollException)exception).ExceptionType.ToString());
			else
				Error(_exceptionMessage, log);
		}
		#endregion

		#region Informational Messages
		internal static void Warning(string message)
		{
			Logger.PrivateLog(TraceLevel.Warning, message);
		}

		internal static void Warning(string message, params object[] args)
		{
			Logger.PrivateLog(TraceLevel.Warning, message, args);
		}

		internal static void Info(string message)
		{
			Logger.PrivateLog(TraceLevel.Info, message);
		}

		internal static void Info(string message, params object[] args)
		{
			Logger.PrivateLog(TraceLevel.Info, message, args);
		}
		#endregion

		#region Verbose Messages
		internal static void Verbose(string message)
		{
			Logger.PrivateLog(TraceLevel.Verbose, message);
		}

		internal static void Verbose(string message, params object[] args)
		{
			Logger.PrivateLog(TraceLevel.Verbose, message, args);
		}
		#endregion

		#region Tracing
		internal static void TraceBeginMethodCall(string methodName)
		{
			// The already formatted text, not a message key, is what goes on to
			// Messages.GetMessage.
			Logger.Verbose(string.Format("--> Method {0} called", methodName));
		}

		internal static void TraceEndMethodCall(string methodName)
		{
			Logger.Verbose(string.Format("<-- Method {0} exit", methodName));
		}
		#endregion
	}
}
