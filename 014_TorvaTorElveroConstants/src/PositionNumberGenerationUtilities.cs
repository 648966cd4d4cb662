/*
 * Builds position-number strings and parses the progressive back out of one. A position is a
 * prefix, a padded father progressive and a subfix; "<Zone>" in the prefix and subfix is replaced
 * by the zone code in both directions. Accessories append a separator and their own padded
 * progressive to the father's full position string. Alternatives add an unpadded progressive.
 * Letter progressives come from GetAlphaValueForProgressive; father and accessory values are
 * shifted down by one first, alternative values are not.
 */
using System;

namespace TorvaTor.Elvero.Constants
{
    public static class PositionNumberGenerationUtilities
    {
        /// <summary>
        /// Chooses how a progressive is rendered: as digits padded with '0', or as lower- or
        /// upper-case letters padded with '_'.
        /// </summary>
        public enum ProgressiveTypes
        {
            Numeric = 0,
            AlphaSmallLetters = 1,
            AlphaCapitalLetters = 2
        }

        /// <summary>
        /// Recovers the progressive number from a position string built with the same prefix,
        /// subfix and zone.
        /// </summary>
        public static int CalculateProgressive(
            string positionToParse, string prefix, string accessorySeparator, int digitForFatherProgressive, int digitForAccessoryProgressive,
            string subfix, ProgressiveTypes fatherProgressiveAsAlpha, ProgressiveTypes accessoryProgressiveAsAlpha, ProgressiveTypes alternativeProgressiveAsAlphabetic,
            string zoneCode, bool isAccessory, bool isAlternative)
        {
            // Replace is case-sensitive, so only the exact "<Zone>" token is substituted. A null
            // prefix or subfix throws here.
            var prefixWithZone = prefix.Replace("<Zone>", zoneCode);
            var subfixWithZone = subfix.Replace("<Zone>", zoneCode);

            // The prefix is stripped only when present, ignoring case. For example, prefix
            // "P<Zone>-", zone "A" and position "pa-12" give "12". Text without the prefix is
            // parsed whole.
            var positionToParseStripped = positionToParse.StartsWith(prefixWithZone, StringComparison.OrdinalIgnoreCase) ? positionToParse.Substring(prefixWithZone.Length) : positionToParse;
            // An empty subfix always matches, and removing zero characters leaves the text
            // unchanged.
            positionToParseStripped = positionToParseStripped.EndsWith(subfixWithZone, StringComparison.OrdinalIgnoreCase) ? positionToParseStripped.Substring(0, positionToParseStripped.Length - subfixWithZone.Length) : positionToParseStripped;

            var progressive = 0;
            switch (fatherProgressiveAsAlpha)
            {
                case ProgressiveTypes.AlphaCapitalLetters:
                    progressive = positionToParseStripped.ToInt();
                    break;
                case ProgressiveTypes.AlphaSmallLetters:
                    progressive = positionToParseStripped.ToInt();
                    break;
                case ProgressiveTypes.Numeric:
                default:
                    progressive = positionToParseStripped.ToInt();
                    break;
            }

            return progressive;
        }

        /// <summary>
        /// Composes a position string from its parts. Accessory positions start from
        /// fatherPositionString rather than from the prefix and father progressive.
        /// </summary>
        public static string CalculatePositionNumber(
            string prefix, string accessorySeparator, int digitForFatherProgressive, int digitForAccessoryProgressive,
            string subfix, ProgressiveTypes fatherProgressiveAsAlpha, ProgressiveTypes accessoryProgressiveAsAlpha, ProgressiveTypes alternativeProgressiveAsAlphabetic,
            int fatherProgressive, int accessoryProgressive, int alternativeProgressive,
            string zoneCode, bool isAccessory, bool isAlternative, string fatherPositionString)
        {
            var prefixWithZone = prefix.Replace("<Zone>", zoneCode);
            var subfixWithZone = subfix.Replace("<Zone>", zoneCode);

            string fatherProgressiveStr;
            switch (fatherProgressiveAsAlpha)
            {
                case ProgressiveTypes.AlphaSmallLetters:
                    // Shifted down by one so that progressive 1 renders as "a". The accessory
                    // branches below do the same; the alternative branches do not.
                    fatherProgressiveStr = GetAlphaValueForProgressive(fatherProgressive - 1, false);
                    break;
                case ProgressiveTypes.AlphaCapitalLetters:
                    fatherProgressiveStr = GetAlphaValueForProgressive(fatherProgressive - 1, true);
                    break;
                case ProgressiveTypes.Numeric:
                default:
                    fatherProgressiveStr = fatherProgressive.ToString();
                    break;
            }
            // PadLeft never truncates, so a value longer than digitForFatherProgressive is kept
            // whole. A width of 0 adds nothing, and a negative width throws. For example, father
            // 7, Numeric, width 3 gives "007".
            fatherProgressiveStr = fatherProgressiveStr.PadLeft(digitForFatherProgressive, fatherProgressiveAsAlpha == ProgressiveTypes.Numeric ? '0' : '_');

            string accessoryProgressiveStr;
            switch (accessoryProgressiveAsAlpha)
            {
                case ProgressiveTypes.AlphaSmallLetters:
                    accessoryProgressiveStr = GetAlphaValueForProgressive(accessoryProgressive - 1, false);
                    break;
                case ProgressiveTypes.AlphaCapitalLetters:
                    accessoryProgressiveStr = GetAlphaValueForProgressive(accessoryProgressive - 1, true);
                    break;
                case ProgressiveTypes.Numeric:
                default:
                    accessoryProgressiveStr = accessoryProgressive.ToString();
                    break;
            }
            // Padded the same way as the father progressive. For example, accessory 2, Numeric,
            // width 2 gives "02".
            accessoryProgressiveStr = accessoryProgressiveStr.PadLeft(digitForAccessoryProgressive, accessoryProgressiveAsAlpha == ProgressiveTypes.Numeric ? '0' : '_');

            string alternativeProgressiveStr;
            switch (alternativeProgressiveAsAlphabetic)
            {
                case ProgressiveTypes.AlphaSmallLetters:
                    // Not shifted and never padded: alternative 0 renders as "a" and 1 as "b".
                    alternativeProgressiveStr = GetAlphaValueForProgressive(alternativeProgressive, false);
                    break;
                case ProgressiveTypes.AlphaCapitalLetters:
                    alternativeProgressiveStr = GetAlphaValueForProgressive(alternativeProgressive, true);
                    break;
                case ProgressiveTypes.Numeric:
                default:
                    alternativeProgressiveStr = alternativeProgressive.ToString();
                    break;
            }

            // The alternative flag is checked first, so an item that is both alternative and
            // accessory takes the combined form.
            if (isAlternative)
            {
                if (isAccessory)
                {
                    // For example, father "P007", separator ".", accessory "02" and alternative
                    // "b" give "P007.02b" followed by the subfix.
                    return fatherPositionString + accessorySeparator + accessoryProgressiveStr + alternativeProgressiveStr + subfixWithZone;
                }

                return prefixWithZone + fatherProgressiveStr + alternativeProgressiveStr + subfixWithZone;
            }

            // The prefix is not added again here, because fatherPositionString is expected to hold
            // it already.
            if (isAccessory)
            {
                return fatherPositionString + accessorySeparator + accessoryProgressiveStr + subfixWithZone;
            }

            // For example, prefix "P", father "007" and subfix "" give "P007".
            return prefixWithZone + fatherProgressiveStr + subfixWithZone;
        }

        /// <summary>
        /// Turns a zero-based progressive into letters: values 0 to 25 give a single letter, and
        /// larger values add a leading "A" (or "a") for every 25 removed.
        /// </summary>
        public static string GetAlphaValueForProgressive(long progressive, bool capitalLetters)
        {
            // Negative values are clamped to 0, so they render as "A" or "a".
            progressive = progressive < 0 ? 0 : progressive;
            var pos = string.Empty;
            // Removes 25 per loop. For example, 26 gives "A" plus remainder 1, then "B", making
            // "AB". 50 gives "A" plus remainder 25, making "AZ". 51 loops twice and gives "AAB".
            while (progressive > 25)
            {
                pos += capitalLetters ? "A" : "a";
                progressive -= 25;
            }

            // The remainder is now 0 to 25, so adding it to 'A' or 'a' always stays within the
            // letters.
            pos += Convert.ToChar((capitalLetters ? ((int)'A') : ((int)'a')) + progressive);

            return pos;
        }
    }
}
