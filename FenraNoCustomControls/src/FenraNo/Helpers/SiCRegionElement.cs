namespace FenraNo.Helpers
{
    /// <summary>
    /// A element of the country and region list
    /// </summary>
    public sealed class SiCRegionElement
    {
        /// <summary>
        /// Get the name for the US
        /// </summary>
        public string EnUSName { get; private set; }

        /// <summary>
        /// Get the name for the UK
        /// </summary>
        public string EnGBName { get; private set; }

        /// <summary>
        /// Get the name for the DE
        /// </summary>
        public string DeDEName { get; private set; }

        /// <summary>
        /// Get the name for the FR
        /// </summary>
        public string FrFRName { get; private set; }

        /// <summary>
        /// Get the name for the ES
        /// </summary>
        public string EsESName { get; private set; }

        /// <summary>
        /// Get the name for the IT
        /// </summary>
        public string ItITName { get; private set; }
        
        /// <summary>
        /// The three letter ISO code
        /// </summary>
        public string ThreeLetterCode { get; private set; }

        /// <summary>
        /// The numeric ISO code
        /// </summary>
        public string NumericCode { get; private set; }

        /// <summary>
        /// Initialize a new instance of the entry
        /// </summary>
        /// <param name="threeLetterCode">The three letter ISO code</param>
        /// <param name="numericCode">The numeric ISO code</param>
        /// <param name="enUSName">The name for the US</param>
        /// <param name="enGBName">The name for the UK</param>
        /// <param name="deDEName">The name for the DE</param>
        /// <param name="frFRName">The name for the FR</param>
        /// <param name="esESName">The name for the ES</param>
        /// <param name="itITName">The name for the IT</param>
        public SiCRegionElement(string threeLetterCode, string numericCode, string enUSName, string enGBName,
            string deDEName, string frFRName, string esESName, string itITName)
        {
            // Values are stored as given, without validation; null is allowed for any of them.
            ThreeLetterCode = threeLetterCode;
            NumericCode = numericCode;
            EnUSName = enUSName;
            EnGBName = enGBName;
            DeDEName = deDEName;
            FrFRName = frFRName;
            EsESName = esESName;
            ItITName = itITName;
        }

        /// <summary>
        /// Provide the numeric code as a int value
        /// </summary>
        public int NumericCodeInt()
        {
            try
            {
                // Any parse failure ends here, including null, non-digits and values beyond the
                // int range. Leading zeros are dropped, so "004" gives 4, and a numeric code
                // formatted back from this value loses its padding.
                return int.Parse(NumericCode);
            }
            catch (System.Exception)
            {
                // -1 is the only failure signal, so callers must check for it before using the
                // result as a code.
                return -1;
            }
        }

        /// <summary>
        /// Provide the localized name
        /// </summary>
        /// <param name="langCode">The new language (if null or is empty provide en-US)</param>
        public string LocalizedName(string langCode)
        {
            // Null or empty is checked first so that ToUpper is never called on null.
            if (string.IsNullOrEmpty(langCode)) return EnUSName;

            // Upper-casing makes the match case-insensitive, so "de-de" and "DE-DE" both pick the
            // German name.
            switch (langCode.ToUpper())
            {
                case "EN-GB":
                    return EnGBName;
                case "DE-DE":
                    return DeDEName;
                case "FR-FR":
                    return FrFRName;
                case "ES-ES":
                    return EsESName;
                case "IT-IT":
                    return ItITName;
            }
            // Any code not listed above falls back to the US name, including "en-US" itself,
            // regional variants such as "de-AT" and the underscore form "de_DE".
            return EnUSName; // EN-US is default
        }
    }
}
