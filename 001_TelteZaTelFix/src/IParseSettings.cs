namespace TelteZa.TelFix {
	/// <summary>
	/// The settings <see cref="PhoneNumber"/> parses with.
	/// </summary>
	public interface IParseSettings {
		/// <summary>Country code (e.g. "49", "+49" or "0049") of numbers written without one.</summary>
		string OwnCountryCode { get; }
		/// <summary>Area code (e.g. "89" or "089") of numbers written without one.</summary>
		string OwnAreaCode { get; }
		/// <summary>Own main number; a number of extension digits only is an extension of it.</summary>
		string OwnMainCompanyNumber { get; }
		/// <summary>Prefix removed from the start of the text before parsing (e.g. a PBX outside-line digit).</summary>
		string IgnoreThisPrefix { get; }
		/// <summary>Delimiter between subscriber number and extension.</summary>
		string SubscriberExtensionDelimiter { get; }
		/// <summary>Longest extension; a longer tail after the delimiter belongs to the subscriber number.</summary>
		int MaxExtensionNumberLength { get; }
		/// <summary>A number starting with a known country code is international even without + or 00.</summary>
		bool ParseWithoutInternationalPrefixToo { get; }
		/// <summary>Swiss numbers with the old Zurich area code 1 get 44.</summary>
		bool ChangeSwissAreaCode1To44 { get; }
		/// <summary>The canonical number has spaces around the extension delimiter.</summary>
		bool HyphenWithSpace { get; }
		/// <summary>The canonical number keeps the dialing control characters of the text.</summary>
		bool ReturnDialingControlChars { get; }
	}
}
