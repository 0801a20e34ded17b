using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.IO;
using System.IO.Compression;

namespace TelteZa.TelFix {
	/// <summary>
	/// This class loads country codes, area codes and postel codes from embedded XML file
	/// and provides them as  <see cref="System.Data.DataTable">DataTables</see>.
	/// </summary>
	static class Codes {

		/// <summary>
		/// Core name space 
		/// </summary>
		private const string NAME_SPACE_PREFIX = "TelteZa.TelFix.";

		/// <summary>
		/// File name of satellite assembly
		/// </summary>
		private const string RESOURCES_DLL_NAME = NAME_SPACE_PREFIX + "Codes.dll";

		/// <summary>
		/// Storage area code information
		/// </summary>
		static DataTable areaCodesDataTable;

		/// <summary>
		/// Storage area code information
		/// </summary>
		public static DataTable AreaCodes {
			get {
				// Every caller gets the same DataTable instance, so changes made by one caller are
				// visible to all.
				return areaCodesDataTable;
			}
		}

		/// <summary>
		/// Storage country code information
		/// </summary>
		static DataTable countryCodesDataTable;
		public static DataTable CountryCodes {
			get {
				return countryCodesDataTable;
			}
		}

		/// <summary>
		/// Storage postal code information
		/// </summary>
		static DataTable postalCodesDataTable;
		public static DataTable PostalCodes {
			get {
				return postalCodesDataTable;
			}
		}

		/// <summary>
		/// Version
		/// </summary>
		public static Version Version {
			get;
			private set;
		}

		/// <summary>
		/// Static constructor, loading all DataTables (LKZ, OKZ and PLZ)
		/// </summary>
		static Codes () {
			areaCodesDataTable = new DataTable ();
			countryCodesDataTable = new DataTable ();
			postalCodesDataTable = new DataTable ();
			Assembly resourcesAssembly = Assembly.GetExecutingAssembly();
			Version = resourcesAssembly.GetName ().Version;
			// Each name is the namespace prefix plus "Codes." and the table name. If a resource is
			// missing, the stream is null, the DeflateStream constructor throws, and Codes fails
			// to initialize for the rest of the AppDomain.
			using (Stream s = resourcesAssembly.GetManifestResourceStream(NAME_SPACE_PREFIX+"Codes.CountryCodes")) {
				// The resource holds raw Deflate data with no GZip header, wrapping XML that
				// DataTable.ReadXml can load.
				using (DeflateStream d = new DeflateStream(s, CompressionMode.Decompress)) { 
					countryCodesDataTable.ReadXml(d);
				}
			}
			using (Stream s = resourcesAssembly.GetManifestResourceStream(NAME_SPACE_PREFIX + "Codes.AreaCodes")) {
				using (DeflateStream d = new DeflateStream(s, CompressionMode.Decompress)) { 
					areaCodesDataTable.ReadXml(d);
				}
			}
			using (Stream s = resourcesAssembly.GetManifestResourceStream(NAME_SPACE_PREFIX + "Codes.PostalCodes")) {
				using (DeflateStream d = new DeflateStream(s, CompressionMode.Decompress)) { 
					postalCodesDataTable.ReadXml(d);
				}
			}
		}

	}
}
