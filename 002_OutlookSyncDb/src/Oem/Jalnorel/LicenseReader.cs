/*
 * Downloads a JSON license statement and turns it into a JalnorelLicenseInfo. The steps run in
 * this order: fetch the statement, check the ok flag, compare a SHA-1 checksum built from the
 * timestamp and the count, then require the timestamp to lie within a day of the local clock.
 */
namespace OutlookSyncDb.Oem.Jalnorel
{
	using System;
	using System.Linq;
	using System.Runtime.Serialization.Json;
	using System.Security.Cryptography;
	using System.Text;
	using System.Xml;
	using System.Xml.Linq;
	using Common;

	/// <summary>
	/// The license reader
	/// </summary>
	public class LicenseReader
	{
		/// <summary>
		/// Create DateTime from UnixTimestamp
		/// </summary>
		/// <param name="unixTimestamp">The unix timestamp</param>
		/// <returns>The local date time</returns>
		private static DateTime timeFromUnixTimestamp(int unixTimestamp)
		{
			DateTime unixStart = new DateTime(1970, 1, 1); // UTC
			long unixTimeStampInTicks = unixTimestamp * TimeSpan.TicksPerSecond;
			// The base DateTime has an unspecified kind, and ToLocalTime treats that as UTC. A
			// timestamp of 0 therefore becomes midnight UTC, shown in the local time zone.
			DateTime utcTime = new DateTime(unixStart.Ticks + unixTimeStampInTicks);
			return utcTime.ToLocalTime();
		}

		/// <summary>
		/// Calc sha1 hash
		/// </summary>
		/// <param name="input">The input</param>
		/// <returns>The sha1 hash</returns>
		private static string getSHA1(string input)
		{
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			byte[] bytes = Encoding.Default.GetBytes(input);

			byte[] hash = sha1.ComputeHash(bytes);

			StringBuilder builder = new StringBuilder();
			foreach (byte t in hash)
			{
				// The 20 hash bytes become a string of 40 lowercase hex characters.
				builder.Append(t.ToString("x2").ToLower());
			}
			return builder.ToString();
		}

		/// <summary>
		/// Loads the JALNOREL license
		/// </summary>
		/// <param name="url">The license url</param>
		/// <returns>The license info</returns>
		public static JalnorelLicenseInfo GetLicenseInfos(string url)
		{
			string response = null;
			try
			{
				var client = new ExtendedWebClient();
				client.Timeout = AppSettings.Default.LicenseCheckTimeout * 1000;
				response = client.DownloadString(url);
			}
			catch (Exception)
			{
				// Every download error, such as a timeout or an HTTP failure, is reported as
				// ConnectionFailed rather than thrown.
				return new JalnorelLicenseInfo { State = LicenseState.ConnectionFailed };
			}

			// The JSON reader turns each top-level key into a child element of the same name. If a
			// key is missing, First throws, and that exception is not caught here.
			XElement data = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(Encoding.Default.GetBytes(response), new XmlDictionaryReaderQuotas()));

			XElement e_anz = data.Elements("anz").First();
			XElement e_ok = data.Elements("ok").First();
			XElement e_dat = data.Elements("dat").First();
			XElement e_info = data.Elements("info").First();

			// check if response is ok (true)
			if (!Convert.ToBoolean(e_ok.Value)) return new JalnorelLicenseInfo { State = LicenseState.InvalidResponse };

			// check utc timestamp range
			DateTime response_time = timeFromUnixTimestamp(Convert.ToInt32(e_dat.Value));
			// The timestamp is formatted in local time because it was already converted.
			// Characters 10 to 19 of the 40-character hex digest must equal the info field.
			string hash = getSHA1(string.Format("{0:dd.MM.yyyy-HH:mm:ss} {1} ZALBETEC {0:ss}", response_time, e_anz.Value)).Substring(10, 10);

			// check hash
			if (hash != e_info.Value) return new JalnorelLicenseInfo { State = LicenseState.InvalidHash };

			// check timestamp. ensure that the response validates with -1 / +1 day offset of the statement date
			if (!(response_time.AddDays(-1) <= DateTime.Now && response_time.AddDays(1) >= DateTime.Now)) return new JalnorelLicenseInfo { State = LicenseState.InvalidTime };


			// license is valid
			return new JalnorelLicenseInfo { State = LicenseState.Valid, LicenseCount = Convert.ToInt16(e_anz.Value) };
		}
	}
}
