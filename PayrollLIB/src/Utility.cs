/*
 * Provides shared helpers for DataTable filter strings and for gzip-compressed XML. The filter
 * templates are String.Format patterns whose dates come from FormatDateForSelect. CompressData
 * turns an XmlDocument into gzip bytes, and DecompressData turns them back into XML and logs the
 * size ratio.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Prirorio.Sdk.Diagnostics;

namespace Prirorio.Sdk
{
	internal class Utility
	{
		internal static readonly string NoCodesDateEffectiveSelect = "ValidFrom <= '{0}' And (ValidTo Is Null Or ValidTo >= '{1}')";
		/// <summary>
		/// The code column name goes in {0}, the code in {1}, and the one date in {2}, which is
		/// used for both bounds.
		/// </summary>
		internal static readonly string SingleCodeDateEffectiveSelect = "{0} = '{1}' And ValidFrom <= '{2}' And (ValidTo Is Null Or ValidTo >= '{2}')";
	        internal static readonly string SingleCodeSelect = "{0} = '{1}'";

        /// <summary>
        /// Uses the culture-invariant sortable date format, e.g. 2024-12-31T00:00:00, which a
        /// filter reads the same under any culture.
        /// </summary>
        internal static string FormatDateForSelect(DateTime dt)
	    {
		    return dt.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
	    }

	    internal static string FormatGuidForSelect(string guid)
	    {
		    // Removes braces only, so {abc} becomes abc; hyphens and letter case are kept.
		    string result = guid;
		    result = result.Replace("{", "");
		    result = result.Replace("}", "");
		    return result;
	    }

		#region Compress/Decompress Entity
		private static readonly string _messageCompressionPercentage = "CompressionPercentage";
		private static readonly string _messageDecompressionPercentage = "DecompressionPercentage";

		internal static byte[] CompressData(XmlDocument xml, string name)
		{
			MemoryStream ms = new MemoryStream();
			// leaveOpen is true so the memory stream outlives the gzip stream. Closing the gzip
			// stream first writes its final block; without that step the returned bytes would be
			// incomplete.
			GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
			xml.Save(compressedzipStream);
			compressedzipStream.Close();

			return ms.ToArray();
		}

		internal static XmlNode DecompressData(byte[] bytesIn, string name)
	    {
		    MemoryStream ms = new MemoryStream(bytesIn);
		    GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);

		    ArrayList al = new ArrayList(102400);
		    bool done = false;
		    int byteRead;
		    // Bytes are read one at a time until ReadByte returns -1 at the end of the stream.
		    while (compressedzipStream.CanRead == true && done == false)
		    {
			    byteRead = compressedzipStream.ReadByte();
			    if (byteRead == -1)
			    {
				    done = true;
			    }
			    else
			    {
				    al.Add((byte) byteRead);
			    }
		    }
		    compressedzipStream.Close();
		    byte[] ba = (byte[]) al.ToArray(typeof (byte));

		    MemoryStream ms2 = new MemoryStream(ba);
		    XmlDocument xml = new XmlDocument();
		    // With no resolver, loading does not fetch external DTDs or entities.
		    xml.XmlResolver = null;
		    xml.Load(ms2);

            double compressionPercentage = -1;
		    if (ba.Length > 0)
		    {
		        // Gives the percentage saved: 200 compressed bytes from 1000 decompressed gives
		        // 100 - 20 = 80.
		        compressionPercentage = 100 - (bytesIn.Length/(double) ba.Length*100);
		    }

		    Logger.Verbose(_messageDecompressionPercentage, name, bytesIn.Length.ToString(), ba.Length.ToString(), compressionPercentage.ToString("0.00"));

		    return xml.DocumentElement;
	    }
		#endregion
	}
}
