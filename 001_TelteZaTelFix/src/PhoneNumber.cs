using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelteZa.TelFix {
	/// <summary>
	/// A phone number parsed from free text into country code, area code, subscriber number and
	/// extension, with its canonical form "+CC (AREA) SUBSCRIBER[-EXTENSION]". Country and area codes
	/// come from <see cref="Codes"/>.
	/// </summary>
	public class PhoneNumber {

		/// <summary>Dialing control characters: flash, pause, end, wait for quiet answer, billing tone, pulse, tone, wait for dial tone.</summary>
		private const string ControlChars = "!,;@$PpTtWw";
		/// <summary>Characters that only group the digits.</summary>
		private const string Separators = " \t()/.-";
		/// <summary>E.164: at most 15 digits with the country code.</summary>
		private const int MaxDigits = 15;

		private readonly IParseSettings settings;

		public PhoneNumber(string phoneNumber, IParseSettings settings) : this(phoneNumber, settings, true) {
		}

		private PhoneNumber(string phoneNumber, IParseSettings settings, bool mayUseMainNumber) {
			this.settings = settings ?? new ParseSettings();
			HasError = !parse(phoneNumber, mayUseMainNumber);
			if (HasError) {
				CanonicalPhoneNumber = CountryCode = AreaCode = SubscriberNumber = ExtensionNumber = null;
			}
		}

		/// <summary>True when the text could not be parsed; all parts are then null.</summary>
		public bool HasError { get; private set; }
		public string CanonicalPhoneNumber { get; private set; }
		/// <summary>With a leading plus, e.g. "+49".</summary>
		public string CountryCode { get; private set; }
		/// <summary>Without trunk prefix, e.g. "89".</summary>
		public string AreaCode { get; private set; }
		public string SubscriberNumber { get; private set; }
		/// <summary>Empty when the number has no extension.</summary>
		public string ExtensionNumber { get; private set; }

		private bool parse(string text, bool mayUseMainNumber) {
			if (string.IsNullOrWhiteSpace(text))
				return false;
			DataRow own = findCountry(onlyDigits(settings.OwnCountryCode).TrimStart('0'));
			if (own == null)
				return false;
			string s = text.Trim();
			string ignore = settings.IgnoreThisPrefix;
			if (!string.IsNullOrEmpty(ignore) && s.StartsWith(ignore, StringComparison.OrdinalIgnoreCase))
				s = s.Substring(ignore.Length).TrimStart();

			// Control characters before the number are its dialing prefix; the first one after it
			// starts the dialing suffix (e.g. ",,123#" dialed after a pause).
			int start = 0;
			while (start < s.Length && (ControlChars.IndexOf(s[start]) >= 0 || char.IsWhiteSpace(s[start])))
				start++;
			string controlPrefix = s.Substring(0, start).Replace(" ", "");
			s = s.Substring(start);
			int suffixAt = s.IndexOfAny(ControlChars.ToCharArray());
			string controlSuffix = suffixAt < 0 ? "" : s.Substring(suffixAt).Trim();
			if (suffixAt >= 0)
				s = s.Substring(0, suffixAt);
			s = s.Trim();

			string delimiter = string.IsNullOrEmpty(settings.SubscriberExtensionDelimiter) ? "-" : settings.SubscriberExtensionDelimiter;
			string extension = "";
			int d = s.LastIndexOf(delimiter, StringComparison.Ordinal);
			if (d >= 0) {
				string tail = s.Substring(d + delimiter.Length).Trim();
				if (tail.Length > 0 && tail.Length <= settings.MaxExtensionNumberLength && isDigits(tail)) {
					extension = tail;
					s = s.Substring(0, d).Trim();
				}
			}

			// Extension digits alone: an extension of the own main company number.
			bool useMainNumber = mayUseMainNumber && !string.IsNullOrWhiteSpace(settings.OwnMainCompanyNumber);
			if (s.Length == 0 || (useMainNumber && extension.Length == 0 && isDigits(s) && s.Length <= settings.MaxExtensionNumberLength)) {
				if (extension.Length == 0)
					extension = s;
				if (!useMainNumber)
					return false;
				var main = new PhoneNumber(settings.OwnMainCompanyNumber, settings, false);
				if (main.HasError)
					return false;
				return setParts(main.CountryCode.Substring(1), main.AreaCode, main.SubscriberNumber, extension, delimiter, controlPrefix, controlSuffix);
			}

			// Digits and the offsets where a written group starts.
			bool plus = s.StartsWith("+");
			var digits = new StringBuilder();
			var groupStarts = new HashSet<int>();
			for (int i = plus ? 1 : 0; i < s.Length; i++) {
				char c = s[i];
				if (c >= '0' && c <= '9') {
					if (i == 0 || Separators.IndexOf(s[i - 1]) >= 0 || s[i - 1] == '+')
						groupStarts.Add(digits.Length);
					digits.Append(c);
				} else if (Separators.IndexOf(c) < 0) {
					return false;
				}
			}
			string all = digits.ToString();
			if (all.Length == 0)
				return false;

			string ownCode = (string)own["CountryCode"];
			string internationalPrefix = own["InternationalPrefix"] as string ?? "";
			string ownTrunk = own["TrunkPrefix"] as string ?? "";
			DataRow country;
			int nationalAt;
			if (plus || (internationalPrefix.Length > 0 && all.StartsWith(internationalPrefix))) {
				int at = plus ? 0 : internationalPrefix.Length;
				country = findCountryAt(all, at);
				if (country == null)
					return false;
				nationalAt = at + ((string)country["CountryCode"]).Length;
				// "+49 (0)89 ...": the trunk prefix after a country code is dropped.
				string trunk = country["TrunkPrefix"] as string ?? "";
				if (trunk.Length > 0 && string.CompareOrdinal(all, nationalAt, trunk, 0, trunk.Length) == 0)
					nationalAt += trunk.Length;
			} else if (ownTrunk.Length > 0 && all.StartsWith(ownTrunk)) {
				country = own;
				nationalAt = ownTrunk.Length;
			} else if (settings.ParseWithoutInternationalPrefixToo && (country = findCountryWithoutPrefix(all, groupStarts)) != null) {
				nationalAt = ((string)country["CountryCode"]).Length;
			} else {
				// A local number: own country and own area code.
				string ownArea = onlyDigits(settings.OwnAreaCode);
				if (ownTrunk.Length > 0 && ownArea.StartsWith(ownTrunk))
					ownArea = ownArea.Substring(ownTrunk.Length);
				if (ownArea.Length == 0)
					return false;
				return setParts(ownCode, ownArea, all, extension, delimiter, controlPrefix, controlSuffix);
			}

			string countryCode = (string)country["CountryCode"];
			string national = all.Substring(nationalAt);
			// The first written group of the national part hints at the area code.
			int hintLength = 0;
			for (int i = nationalAt + 1; i < all.Length; i++) {
				if (groupStarts.Contains(i)) {
					hintLength = i - nationalAt;
					break;
				}
			}
			// Zurich's old area code 1 (01) is 44 (044) since 2002.
			if (settings.ChangeSwissAreaCode1To44 && countryCode == "41" && national.StartsWith("1")) {
				national = "44" + national.Substring(1);
				if (hintLength == 1)
					hintLength = 2;
			}
			if (countryCode.Length + national.Length > MaxDigits)
				return false;

			string area = null;
			if (hintLength > 0 && isAreaCode(countryCode, national.Substring(0, hintLength)))
				area = national.Substring(0, hintLength);
			for (int length = Math.Min(national.Length - 1, 6); area == null && length > 0; length--) {
				if (isAreaCode(countryCode, national.Substring(0, length)))
					area = national.Substring(0, length);
			}
			if (area == null && hintLength > 0)
				area = national.Substring(0, hintLength);
			if (area == null)
				return false;
			return setParts(countryCode, area, national.Substring(area.Length), extension, delimiter, controlPrefix, controlSuffix);
		}

		private bool setParts(string countryCode, string area, string subscriber, string extension, string delimiter, string controlPrefix, string controlSuffix) {
			if (subscriber.Length == 0 || countryCode.Length + area.Length + subscriber.Length > MaxDigits)
				return false;
			// "555-0100": a tail longer than the subscriber part belongs to the subscriber number.
			if (extension.Length > subscriber.Length) {
				subscriber += extension;
				extension = "";
			}
			CountryCode = "+" + countryCode;
			AreaCode = area;
			SubscriberNumber = subscriber;
			ExtensionNumber = extension;
			var canonical = new StringBuilder();
			if (settings.ReturnDialingControlChars)
				canonical.Append(controlPrefix);
			canonical.Append(CountryCode).Append(" (").Append(area).Append(") ").Append(subscriber);
			if (extension.Length > 0)
				canonical.Append(settings.HyphenWithSpace ? " " + delimiter + " " : delimiter).Append(extension);
			if (settings.ReturnDialingControlChars)
				canonical.Append(controlSuffix);
			CanonicalPhoneNumber = canonical.ToString();
			return true;
		}

		/// <summary>
		/// Without + or 00: the first written group is a known country code, or a known country code
		/// is followed by one of its known area codes.
		/// </summary>
		private static DataRow findCountryWithoutPrefix(string digits, HashSet<int> groupStarts) {
			for (int length = 3; length > 0; length--) {
				if (length >= digits.Length)
					continue;
				DataRow row = findCountry(digits.Substring(0, length));
				if (row == null)
					continue;
				if (groupStarts.Contains(length))
					return row;
				for (int areaLength = 1; length + areaLength < digits.Length && areaLength <= 6; areaLength++) {
					if (isAreaCode((string)row["CountryCode"], digits.Substring(length, areaLength)))
						return row;
				}
			}
			return null;
		}

		/// <summary>The longest known country code at the offset.</summary>
		private static DataRow findCountryAt(string digits, int at) {
			for (int length = Math.Min(3, digits.Length - at); length > 0; length--) {
				DataRow row = findCountry(digits.Substring(at, length));
				if (row != null)
					return row;
			}
			return null;
		}

		private static DataRow findCountry(string code) {
			return Codes.CountryCodes.Rows.Cast<DataRow>().FirstOrDefault(r => (r["CountryCode"] as string) == code);
		}

		private static bool isAreaCode(string countryCode, string areaCode) {
			return Codes.AreaCodes.Rows.Cast<DataRow>().Any(r => (r["CountryCode"] as string) == countryCode && (r["AreaCode"] as string) == areaCode);
		}

		private static bool isDigits(string text) {
			return text.Length > 0 && text.All(c => c >= '0' && c <= '9');
		}

		private static string onlyDigits(string text) {
			return new string((text ?? "").Where(c => c >= '0' && c <= '9').ToArray());
		}
	}
}
