/*
 * Holds the number-parsing options as a plain object with public get/set properties and initial
 * values, so it can be XML-serialised into the application settings and edited in a property grid,
 * where ExpandableObjectConverter shows it as an expandable node. Each property uses the same
 * resource key for both its localized display name and its description, and the class is passed on
 * through IParseSettings.
 */
using System;
using System.ComponentModel;
using TelteZa.TelFix.Localization;

namespace TelteZa.TelFix {
	/// <summary>
	/// XML-serialisable settings for <see cref="PhoneNumber"/>, as kept in the application settings.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ParseSettings : IParseSettings {

		/// <summary>
		/// Starts as "49" and is kept as a string, not a number, like all the text settings here.
		/// </summary>
		[LocalizedDisplayName("TelFixParameter_OwnCountryCode")]
		[LocalizedDescription("TelFixParameter_OwnCountryCode")]
		public string OwnCountryCode { get; set; } = "49";

		/// <summary>
		/// Starts as an empty string, as do the main number and the prefix below.
		/// </summary>
		[LocalizedDisplayName("TelFixParameter_OwnAreaCode")]
		[LocalizedDescription("TelFixParameter_OwnAreaCode")]
		public string OwnAreaCode { get; set; } = "";

		[LocalizedDisplayName("TelFixParameter_OwnMainCompanyNumber")]
		[LocalizedDescription("TelFixParameter_OwnMainCompanyNumber")]
		public string OwnMainCompanyNumber { get; set; } = "";

		[LocalizedDisplayName("TelFixParameter_IgnoreThisPrefix")]
		[LocalizedDescription("TelFixParameter_IgnoreThisPrefix")]
		public string IgnoreThisPrefix { get; set; } = "";

		/// <summary>
		/// Starts as a single hyphen.
		/// </summary>
		[LocalizedDisplayName("TelFixParameter_SubscriberExtensionDelimiter")]
		[LocalizedDescription("TelFixParameter_SubscriberExtensionDelimiter")]
		public string SubscriberExtensionDelimiter { get; set; } = "-";

		/// <summary>
		/// Starts at 5; being an int, the property grid accepts only whole numbers here.
		/// </summary>
		[LocalizedDisplayName("TelFixParameter_MaxExtensionNumberLength")]
		[LocalizedDescription("TelFixParameter_MaxExtensionNumberLength")]
		public int MaxExtensionNumberLength { get; set; } = 5;

		/// <summary>
		/// The four switches from here on have no initialiser, so they start as false.
		/// </summary>
		[LocalizedDisplayName("TelFixParameter_ParseWithoutInternationalPrefixToo")]
		[LocalizedDescription("TelFixParameter_ParseWithoutInternationalPrefixToo")]
		public bool ParseWithoutInternationalPrefixToo { get; set; }

		[LocalizedDisplayName("TelFixParameter_ChangeSwissAreaCode1To44")]
		[LocalizedDescription("TelFixParameter_ChangeSwissAreaCode1To44")]
		public bool ChangeSwissAreaCode1To44 { get; set; }

		[LocalizedDisplayName("TelFixParameter_HyphenWithSpace")]
		[LocalizedDescription("TelFixParameter_HyphenWithSpace")]
		public bool HyphenWithSpace { get; set; }

		[LocalizedDisplayName("TelFixParameter_ReturnDialingControlChars")]
		[LocalizedDescription("TelFixParameter_ReturnDialingControlChars")]
		public bool ReturnDialingControlChars { get; set; }
	}
}
