/*
 * Checks SiCRegionElement's two lookups on a sample element built from fixed strings.
 * LocalizedName picks one localized name by language code, matched regardless of case, and
 * otherwise falls back to the US name. NumericCodeInt turns the padded numeric code into an int
 * and gives -1 when it does not parse.
 */
using FenraNo.Helpers;
using Xunit;

namespace FenraNo.Tests
{
    public class SiCRegionElementTests
    {
        private static SiCRegionElement Austria()
        {
            return new SiCRegionElement("AUT", "040", "Austria", "Austria (UK)", "Österreich", "Autriche", "Austria (ES)", "Austria (IT)");
        }

        [Theory]
        [InlineData("en-GB", "Austria (UK)")]
        [InlineData("de-DE", "Österreich")]
        [InlineData("fr-FR", "Autriche")]
        [InlineData("es-ES", "Austria (ES)")]
        [InlineData("it-IT", "Austria (IT)")]
        [InlineData("DE-de", "Österreich")]
        public void LocalizedName_GivesTheNameOfEachSupportedCode_RegardlessOfCase(string langCode, string expected)
        {
            Assert.Equal(expected, Austria().LocalizedName(langCode));
        }

        /// <summary>
        /// Only whole codes count: de-AT and de_DE share the language of de-DE yet still fall back.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("en-US")]
        [InlineData("de-AT")]
        [InlineData("de_DE")]
        public void LocalizedName_FallsBackToTheUSName(string langCode)
        {
            Assert.Equal("Austria", Austria().LocalizedName(langCode));
        }

        [Fact]
        public void NumericCodeInt_DropsThePadding()
        {
            // "040" parses to 40, so the leading zero is dropped.
            Assert.Equal(40, Austria().NumericCodeInt());
        }

        /// <summary>
        /// "99999999999" exceeds the int range, so the expected result on overflow is -1.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("04a")]
        [InlineData("99999999999")]
        public void NumericCodeInt_GivesMinusOne_WhenTheCodeDoesNotParse(string numericCode)
        {
            var element = new SiCRegionElement("XXX", numericCode, "X", "X", "X", "X", "X", "X");
            Assert.Equal(-1, element.NumericCodeInt());
        }
    }
}
