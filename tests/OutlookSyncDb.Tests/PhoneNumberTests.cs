/*
 * Checks how TelFix's PhoneNumber splits a number into country code, area code, subscriber number
 * and extension, and what canonical form it builds. Settings gives one baseline, and each test
 * changes just the setting it is about. AssertParts first requires HasError to be false, then
 * compares every part. The canonical form is "+country (area) subscriber", followed by the
 * extension after " - " or "-" and by any dialing control characters.
 */
using TelteZa.TelFix;
using Xunit;

namespace OutlookSyncDb.Tests
{
    public class PhoneNumberTests
    {
        /// <summary>
        /// Baseline: own country 49, own area code empty unless given, Swiss area code 1 changed to
        /// 44, hyphen with spaces, and dialing control characters kept.
        /// </summary>
        private static ParseSettings Settings(string ownAreaCode = "") => new ParseSettings
        {
            OwnCountryCode = "49",
            OwnAreaCode = ownAreaCode,
            ChangeSwissAreaCode1To44 = true,
            HyphenWithSpace = true,
            ReturnDialingControlChars = true
        };

        private static void AssertParts(PhoneNumber number, string country, string area, string subscriber, string extension, string canonical)
        {
            Assert.False(number.HasError);
            Assert.Equal(country, number.CountryCode);
            Assert.Equal(area, number.AreaCode);
            Assert.Equal(subscriber, number.SubscriberNumber);
            Assert.Equal(extension, number.ExtensionNumber);
            Assert.Equal(canonical, number.CanonicalPhoneNumber);
        }

        /// <summary>
        /// All four spellings give the same parts. "0049" is an international prefix, the "(0)"
        /// after the country code is dropped, and digits written without spaces are still split.
        /// </summary>
        [Theory]
        [InlineData("+49 89 1234567")]
        [InlineData("0049 89 1234567")]
        [InlineData("+49 (0)89 1234567")]
        [InlineData("+49891234567")]
        public void WithCountryCode(string text)
        {
            AssertParts(new PhoneNumber(text, Settings()), "+49", "89", "1234567", "", "+49 (89) 1234567");
        }

        [Fact]
        public void WithForeignCountryCode()
        {
            // The hyphen inside "555-0100" is not read as an extension here: the subscriber is
            // "5550100" and the extension is empty.
            AssertParts(new PhoneNumber("+1 (212) 555-0100", Settings()), "+1", "212", "5550100", "", "+1 (212) 5550100");
        }

        [Fact]
        public void WithoutCountryCodeTakesOwnCountry()
        {
            // The leading 0 is dropped from the area code, the own country 49 is added, and the
            // "/" separator disappears.
            AssertParts(new PhoneNumber("0711 / 123456", Settings()), "+49", "711", "123456", "", "+49 (711) 123456");
        }

        [Fact]
        public void WithoutAreaCodeTakesOwnAreaCodeFromSettings()
        {
            // The own area code "089" from the settings is used, stored without its leading zero.
            AssertParts(new PhoneNumber("1234567", Settings("089")), "+49", "89", "1234567", "", "+49 (89) 1234567");
        }

        [Fact]
        public void UnknownAreaCodeIsTakenAsWritten()
        {
            AssertParts(new PhoneNumber("+49 5555 123456", Settings()), "+49", "5555", "123456", "", "+49 (5555) 123456");
        }

        [Theory]
        [InlineData(true, "+49 (89) 12345 - 67")]
        [InlineData(false, "+49 (89) 12345-67")]
        public void WithExtension(bool hyphenWithSpace, string canonical)
        {
            var settings = Settings();
            settings.HyphenWithSpace = hyphenWithSpace;
            // The digits after the hyphen are the extension. HyphenWithSpace only changes how the
            // canonical form writes it: " - " or "-".
            AssertParts(new PhoneNumber("089 12345-67", settings), "+49", "89", "12345", "67", canonical);
        }

        [Fact]
        public void ExtensionOfOwnMainCompanyNumber()
        {
            var settings = Settings();
            // A number of only "67" is read as an extension of the own main company number, and it
            // replaces that number's "-0".
            settings.OwnMainCompanyNumber = "+49 89 12345-0";
            AssertParts(new PhoneNumber("67", settings), "+49", "89", "12345", "67", "+49 (89) 12345 - 67");
        }

        [Fact]
        public void SwissAreaCode1Becomes44()
        {
            // Swiss area code 1 becomes 44 because ChangeSwissAreaCode1To44 is on; the spaces in
            // the subscriber number are removed.
            AssertParts(new PhoneNumber("+41 1 234 56 78", Settings()), "+41", "44", "2345678", "", "+41 (44) 2345678");
        }

        [Fact]
        public void WithoutInternationalPrefixWhenAllowed()
        {
            var settings = Settings();
            settings.ParseWithoutInternationalPrefixToo = true;
            // "43 1 ..." is read as country code 43 without a "+" or "00" only because
            // ParseWithoutInternationalPrefixToo is set.
            AssertParts(new PhoneNumber("43 1 5123456", settings), "+43", "1", "5123456", "", "+43 (1) 5123456");
        }

        [Fact]
        public void IgnoredPrefixIsRemoved()
        {
            var settings = Settings();
            // The "0," of IgnoreThisPrefix is stripped before parsing, so the rest parses like
            // "089 1234567".
            settings.IgnoreThisPrefix = "0,";
            AssertParts(new PhoneNumber("0,089 1234567", settings), "+49", "89", "1234567", "", "+49 (89) 1234567");
        }

        [Theory]
        [InlineData(true, "+49 (89) 1234567,,12#")]
        [InlineData(false, "+49 (89) 1234567")]
        public void DialingControlChars(bool returnThem, string canonical)
        {
            var settings = Settings();
            settings.ReturnDialingControlChars = returnThem;
            // The parts are the same either way; only the canonical form keeps ",,12#" when
            // ReturnDialingControlChars is true.
            AssertParts(new PhoneNumber("089 1234567,,12#", settings), "+49", "89", "1234567", "", canonical);
        }

        [Theory]
        [InlineData("call me")]
        [InlineData("")]
        [InlineData(null)]
        [InlineData("+99 123 456")]
        [InlineData("1234567")]
        public void CannotBeParsed(string text)
        {
            // Text, an empty string, null and the unknown country code +99 fail. So does
            // "1234567", because the baseline has no own area code, while the same digits parse
            // once one is set.
            var number = new PhoneNumber(text, Settings());
            Assert.True(number.HasError);
            Assert.Null(number.CanonicalPhoneNumber);
        }
    }
}
