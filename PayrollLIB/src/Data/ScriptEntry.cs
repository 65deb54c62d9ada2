using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Prirorio.Sdk.Data
{
	/// <summary>
	/// Represents the information required to execute an embedded script.
	/// </summary>
	/// <remarks>
	/// <para>This class is an internal implementation detail for the script execution framework and is not designed for direct use by code outside of the framework.</para>
	/// </remarks>
	internal class ScriptEntry : IDisposable 
	{
		public event ScriptDelegate PreExecute;
		public event ScriptDelegate PostExecute;
		#region Constant Variables

		private const int BUFFER_SIZE = 4096;

		#endregion

		#region Read-Only Variables

		private static readonly string _messageValidScriptNotFound = "ValidScriptNotFound";

		private readonly string _name;
		private readonly string _filename;
		private readonly string _script;
		private SortedList _scriptBatch;
		private readonly int _order;
		private bool _disposed;

		#endregion

		#region Static Variables

		private static string[] embeddedResources = null;

		#endregion

		// Build a new ScriptEntry object based on the passed in XML.  Validate that the script exists under the items defined embedded resources.
		public ScriptEntry(XmlNode node)
		{
			if (node == null) throw new ArgumentNullException("node");

			// Resource names are read once and shared by every entry; the second null check under
			// the lock stops two threads from both loading them.
			if (embeddedResources == null) lock(typeof(ScriptEntry)) if (embeddedResources == null) embeddedResources = ScriptConfiguration.Instance.ResourceAssembly.GetManifestResourceNames();

			// A missing "order" or "name" attribute throws NullReferenceException, and a
			// non-numeric order throws FormatException.
			_order = Int32.Parse(node.Attributes["order"].Value);
			_name = node.Attributes["name"].Value;
			_filename = node.InnerText;

			bool foundScript = false;
			foreach (string ResourceName in embeddedResources)
			{
				// The match ignores case and needs the resource name to be the filename or to end
				// with it after a dot, so the first such resource wins.
				if (("." + ResourceName.ToLower()).EndsWith("." + this.Filename.ToLower()))
				{
					foundScript = true;
					Stream stream = ScriptConfiguration.Instance.ResourceAssembly.GetManifestResourceStream(ResourceName);

					Byte[] buffer = new Byte[BUFFER_SIZE];
					// One decoder for the whole stream keeps a character split across two reads whole.
					Decoder decoder = Encoding.UTF8.GetDecoder();
					char[] chars = new char[Encoding.UTF8.GetMaxCharCount(BUFFER_SIZE)];
					StringBuilder builder = new StringBuilder();
					int bytesRead = 0;
					do
					{
						bytesRead = stream.Read(buffer, 0, buffer.Length);
						builder.Append(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
						buffer = new Byte[BUFFER_SIZE];
					} while (bytesRead > 0);
					stream.Close();

					_script = builder.ToString();
					break;
				}
			}
			if (!foundScript) throw new ScriptException(ScriptEntry._messageValidScriptNotFound, this.Filename);
		}
		
		#region Deconstructor

		~ScriptEntry() { Dispose(false); }

		#endregion
		#region Properties

		public string Name { get { if (_disposed) throw new ObjectDisposedException("ScriptEntry"); return _name; } }
		public int Order { get { if (_disposed) throw new ObjectDisposedException("ScriptEntry"); return _order; } }
		public string Filename { get { if (_disposed) throw new ObjectDisposedException("ScriptEntry"); return _filename; } }
		public string Script { get { if (_disposed) throw new ObjectDisposedException("ScriptEntry"); return _script; } }
		/// <summary>
		/// The batches are built on first access and then cached. Their keys are 0..n-1, so
		/// SortedList order follows script order.
		/// </summary>
		public SortedList ScriptBatch { get { if (_disposed) throw new ObjectDisposedException("ScriptEntry"); if (_scriptBatch == null) _scriptBatch = Batchify(Script, "go", true); return _scriptBatch; } }

		#endregion

		#region Methods

		// Execute each batch of the stored script against the passed in connection.
		public void Execute(SqlConnection connection)
		{
			if (_disposed) throw new ObjectDisposedException("ScriptEntry");

			RaisePreExecute();

			SqlCommand command = null;
			string sqlBatch = null;

			foreach (object key in ScriptBatch.Keys)
			{
				sqlBatch = (string)ScriptBatch[key];
				// Only exactly empty pieces are skipped; whitespace-only pieces still run.
				if (sqlBatch != String.Empty)
				{
					using (command = new SqlCommand(sqlBatch, connection))
					{
						command.CommandType = CommandType.Text;
						// The 600-second limit applies to each batch, not to the whole script.
						command.CommandTimeout = 600; //10 Minute Timeout.
						command.ExecuteNonQuery();
					}
				}
			}
			// If any batch throws, PostExecute is not raised.
			RaisePostExecute();
		}

		public void Execute(StreamWriter writer)
		{
			if (_disposed) throw new ObjectDisposedException("ScriptEntry");

			RaisePreExecute();

			string sqlBatch = null;

			foreach (object key in ScriptBatch.Keys)
			{
				sqlBatch = (string)ScriptBatch[key];
				if (sqlBatch != String.Empty)
				{
					writer.Write(sqlBatch);
					// GO follows every batch on a line of its own so the file can be split the same way again.
					if (!sqlBatch.EndsWith("\n")) writer.WriteLine();
					writer.WriteLine("GO");
				}
			}
			RaisePostExecute();
		}

		public override string ToString() { return this.Filename; }
		/// <summary>
		/// Entries with the same order share a hash code.
		/// </summary>
		public override int GetHashCode() { return this.Order; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			// This only sets the flag; after it, every member throws ObjectDisposedException.
			if (!_disposed) _disposed = true;
		}

		#region Event Methods

		private void RaisePreExecute()
		{
			if (PreExecute != null) PreExecute(this);
		}
		private void RaisePostExecute()
		{
			if (PostExecute != null) PostExecute(this);
		}

		#endregion
		#region Static Methods

		// Split the passed in SQL text into batches.
		private static SortedList Batchify(string scriptSource, string batchDelimiter, bool ignoreCase)
		{
			Regex regex;
			if (ignoreCase)
			{
				// The inline (?im) flags let ^ and $ match at each line and ignore case, so a line
				// holding only "go" or "GO" plus whitespace is a separator.
				regex = new Regex(@"(?im)^\s*" + batchDelimiter + @"\s*$",RegexOptions.IgnoreCase);
			}
			else
			{
				regex = new Regex(@"(?im)^\s*" + batchDelimiter + @"\s*$");
			}

			SortedList ScriptBatchList = new SortedList();
			string[] batches = regex.Split(scriptSource);

			for (int i = 0; i < batches.Length; i++)
			{
				// Each piece gets key i. For example, "a\nGO\nb" yields two pieces with keys 0 and
				// 1.
				string sqlBatch = regex.Replace(batches[i], "");
				ScriptBatchList.Add(i, sqlBatch);
			}
			return ScriptBatchList;
		}

		#endregion

		#endregion
	}
}
