/*
 * Checks the helpers that fill code and number formulas, position numbers, millimetre-to-inch
 * fractions, drawing-language lookups and the settings catalogues. Expected strings are built from
 * the year and month held in the fields, so the assertions follow the clock rather than fixed
 * text. Two formulas are read through SettingsProvider.User.Ini. The settings test writes a key
 * there and removes it in a finally block, so other tests read the default formula again.
 */
using System;
using System.IO;
using System.Text;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using Xunit;
using Position = TorvaTor.Elvero.Constants.PositionNumberGenerationUtilities;

namespace Elvero.Tests
{
    public class ElveroConstantsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets its own folder; only the
        /// settings test uses it, for a user.ini path that holds no file.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();
        /// <summary>
        /// Year and month are read once when the test instance is built, and every expected date
        /// part comes from them.
        /// </summary>
        private readonly string _year = DateTime.Now.ToString("yyyy");
        private readonly string _month = DateTime.Now.ToString("MM");

        [Fact]
        public void CodesWithAUserFillYearMonthProgressiveAndTheirOwnTags()
        {
            // Two-digit year, which the generic, ticket and invoice helpers write for <Year>; the
            // activity and order helpers write all four digits.
            var yy = _year.Substring(2);
            // Counter 42 padded to 4 digits gives "0042", and "MR" replaces <UserCode>.
            Assert.Equal($"P{yy}{_month}-0042-MR", CodeGenerationTagUtilities.GenerateCode("P<Year><Month>-<progrNum>-<UserCode>", 42, 4, 2, "MR"));

            // The customer formula comes from the user settings: user code, then the counter.
            var customerFormula = SettingsProvider.User.Ini.GetValue(UserIniValues.CUSTOMER_CODE_GENERATION_FORMULA);
            // The default customer formula is expected to give the user code followed by the
            // counter padded to 3 digits: 7 becomes "007".
            Assert.Equal("AB007", CustomerCodeGenerationTagUtilities.GenerateCode(customerFormula, 7, 3, 2, "AB"));

            // Counter 5 padded to 2 digits gives "05", "SRV" fills <ActivityType>, and the year
            // stays at four digits.
            Assert.Equal($"SRV/{_year}/05/AB", CodeActivityGenerationTagUtilities.GenerateCode("<ActivityType>/<Year>/<progrNum>/<UserCode>", 5, 2, 4, "AB", "SRV"));
            // The ticket helper also fills <CustomerCode>; here counter 5 is padded to 3 digits,
            // giving "005".
            Assert.Equal($"AB-{yy}.{_month}-005@C01", CodeTicketGenerationTagUtilities.GenerateCode("<UserCode>-<Year>.<Month>-<progrNum>@<CustomerCode>", 5, 3, 2, "AB", "C01"));
            // A counter longer than its digits is kept whole.
            Assert.Equal("12345", CodeGenerationTagUtilities.GenerateCode("<progrNum>", 12345, 3, 2, "MR"));
        }

        /// <summary>
        /// Each helper fills only the tags it knows and copies any other tag into the result as
        /// literal text.
        /// </summary>
        [Fact]
        public void NumbersAndPlanCodesLeaveTagsTheyDoNotFill()
        {
            var orderFormula = SettingsProvider.User.Ini.GetValue(UserIniValues.ORDER_NUMBER_GENERATION_FORMULA);
            // The default order formula is expected to give the four-digit year followed by the
            // counter padded to 4 digits, here "0012".
            Assert.Equal(_year + "0012", OrderNumberGenerationTagUtilities.GenerateCode(orderFormula, 12, 4, 4));
            Assert.Equal($"F{_year.Substring(2)}-{_month}-03", InvoiceNumberGenerationTagUtilities.GenerateCode("F<Year>-<Month>-<progrNum>", 3, 2, 2));
            // The serial-number helper takes no user code, so <UserCode> stays in the text while 9
            // becomes "000009".
            Assert.Equal("<UserCode>-000009", CodeSerialNumberGenerationTagUtilities.GenerateCode("<UserCode>-<progrNum>", 9, 6, 4));
            // "PRJ-24" replaces <ProjectCode> and 2 becomes "02", while <Year> is left literal
            // because the plan-code helper does not fill it.
            Assert.Equal("PRJ-24/02<Year>", PlanCodeGenerationTagUtilities.GenerateCode("<ProjectCode>/<progrNum><Year>", 2, 2, "PRJ-24"));
        }

        [Fact]
        public void TagTextsParseBackToTheirTagsIgnoringCase()
        {
            // Each pair from GetAllPossibilities holds a tag in Item1 and its text in Item2, and
            // the text must parse back to the same tag.
            Assert.All(CodeTicketGenerationTagUtilities.GetAllPossibilities(), t => Assert.Equal(t.Item1, CodeTicketGenerationTagUtilities.GetValue(t.Item2)));
            Assert.All(CodeActivityGenerationTagUtilities.GetAllPossibilities(), t => Assert.Equal(t.Item1, CodeActivityGenerationTagUtilities.GetValue(t.Item2)));
            Assert.All(PlanCodeGenerationTagUtilities.GetAllPossibilities(), t => Assert.Equal(t.Item1, PlanCodeGenerationTagUtilities.GetValue(t.Item2)));
            // Lower-case and upper-case texts still give the tag, so matching ignores case.
            Assert.Equal(CodeActivityGenerationTagUtilities.Tags.ActivityType, CodeActivityGenerationTagUtilities.GetValue("<activitytype>"));
            Assert.Equal(CustomerCodeGenerationTagUtilities.Tags.UserCode, CustomerCodeGenerationTagUtilities.GetValue("<USERCODE>"));
            // Anything unknown is read as the counter.
            Assert.Equal(CodeGenerationTagUtilities.Tags.Progressive, CodeGenerationTagUtilities.GetValue("<Day>"));
        }

        [Fact]
        public void PositionNumbersForItemsAccessoriesAndAlternatives()
        {
            // Counter 7 padded to 3 digits follows the prefix, in which <Zone> is replaced by
            // "Z1".
            var father = Position.CalculatePositionNumber("P<Zone>-", ".", 3, 2, "", Position.ProgressiveTypes.Numeric, Position.ProgressiveTypes.AlphaSmallLetters,
                Position.ProgressiveTypes.AlphaCapitalLetters, 7, 3, 0, "Z1", false, false, null);
            Assert.Equal("PZ1-007", father);
            // With both flags set and the father number passed, the result keeps the father number
            // and extends it after the "." separator.
            Assert.Equal("PZ1-007._cA", Position.CalculatePositionNumber("P<Zone>-", ".", 3, 2, "", Position.ProgressiveTypes.Numeric, Position.ProgressiveTypes.AlphaSmallLetters,
                Position.ProgressiveTypes.AlphaCapitalLetters, 7, 3, 0, "Z1", true, true, father));
            // Counter 12 becomes "012", alternative 1 written in small letters gives "b", and the
            // suffix "/<Zone>" becomes "/Z2".
            Assert.Equal("B-012b/Z2", Position.CalculatePositionNumber("B-", ".", 3, 2, "/<Zone>", Position.ProgressiveTypes.Numeric, Position.ProgressiveTypes.Numeric,
                Position.ProgressiveTypes.AlphaSmallLetters, 12, 0, 1, "Z2", false, true, null));
            // When the main counter is alphabetic, the missing width is padded with underscores
            // instead of zeros.
            Assert.Equal("P-__C", Position.CalculatePositionNumber("P-", ".", 3, 2, "", Position.ProgressiveTypes.AlphaCapitalLetters, Position.ProgressiveTypes.Numeric,
                Position.ProgressiveTypes.Numeric, 3, 0, 0, "", false, false, null));

            // CalculateProgressive reads the counter back out of a finished number; the lower-case
            // text still gives 7, so the prefix comparison ignores case.
            Assert.Equal(7, Position.CalculateProgressive("pz1-007", "P<Zone>-", ".", 3, 2, "", Position.ProgressiveTypes.Numeric, Position.ProgressiveTypes.Numeric,
                Position.ProgressiveTypes.Numeric, "Z1", false, false));
            // The filled suffix "/Z2" is stripped before the counter is read.
            Assert.Equal(12, Position.CalculateProgressive("B-012/Z2", "B-", ".", 3, 2, "/<Zone>", Position.ProgressiveTypes.Numeric, Position.ProgressiveTypes.Numeric,
                Position.ProgressiveTypes.Numeric, "Z2", false, false));
            // Letters count from zero, so 25 gives the last letter, and a negative value gives the
            // first letter.
            Assert.Equal("z", Position.GetAlphaValueForProgressive(25, false));
            Assert.Equal("A", Position.GetAlphaValueForProgressive(-4, true));
        }

        [Fact]
        public void MillimetresBecomeInchesAndThirtySecondths()
        {
            var fractions = new FractionalManager();
            // 38.1 mm is exactly 1.5 inches.
            Assert.Equal("1 1/2\"", fractions.FractionFromMillimeters(38.1));
            Assert.Equal("0 1/2\"", fractions.FractionFromMillimeters(12.7));
            // 12 mm is about 0.472 in, and 0.472 × 32 ≈ 15.1 rounds to 15/32.
            Assert.Equal("0 15/32\"", fractions.FractionFromMillimeters(12));
            // 0.1 mm is about 0.004 in, which rounds to zero thirty-secondths, so only "0\"" is
            // written.
            Assert.Equal("0\"", fractions.FractionFromMillimeters(0.1));
            // Rounding carries 25.3 mm to one inch; the fraction must not add almost another one.
            Assert.Equal("1 0\"", fractions.FractionFromMillimeters(25.3));
            Assert.Equal("1 0\"", fractions.FractionFromMillimeters(25.4));
            // 101.2 mm is about 3.984 in, and 0.984 × 32 ≈ 31.5 gives 31/32.
            Assert.Equal("3 31/32\"", fractions.FractionFromMillimeters(101.2));
            // Repeating an earlier input after other conversions must give the same text.
            Assert.Equal("0 1/2\"", fractions.FractionFromMillimeters(12.7));
            // A fraction given earlier is read back in millimetres.
            Assert.Equal(38.1, fractions.GetMetricValue("1 1/2\""), 6);
        }

        [Fact]
        public void DrawingLanguagesAreFoundByDescriptionAndMsc4Code()
        {
            var descriptions = DrawLanguage.GetAllDescriptions();
            // Each value of DrawLanguage.Values has one description, and a description's list
            // index equals its enum value.
            Assert.Equal(Enum.GetValues(typeof(DrawLanguage.Values)).Length, descriptions.Count);
            Assert.All(descriptions, d => Assert.Equal(descriptions.IndexOf(d), (int)DrawLanguage.GetValue(d)));
            Assert.Equal(DrawLanguage.Values.Hungarian, DrawLanguage.GetValue("Hungary"));
            // An unknown description falls back to International_English.
            Assert.Equal(DrawLanguage.Values.International_English, DrawLanguage.GetValue("klingon"));

            // Two-digit codes map to enum indices, and an unknown code falls back to
            // International_English.
            Assert.Equal(DrawLanguage.Values.France, (DrawLanguage.Values)DrawLanguage.GetIndexForLanguage("02"));
            Assert.Equal(DrawLanguage.Values.Russian, (DrawLanguage.Values)DrawLanguage.GetIndexForLanguage("31"));
            Assert.Equal(DrawLanguage.Values.International_English, (DrawLanguage.Values)DrawLanguage.GetIndexForLanguage("99"));
        }

        [Fact]
        public void SettingCataloguesReadAndWriteThroughSettingsProvider()
        {
            // Defaults, as a new installation without settings files reads them.
            var empty = new ConfigFileProvider(Path.Combine(_folder, "user.ini"), Encoding.UTF8, true);
            // With no file present, the main database is expected under the public
            // application-data path as mcdata.db3.
            Assert.Equal(FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "mcdata.db3"), empty.GetValue(UserIniValues.MAIN_DB_LOCATION));
            Assert.StartsWith(FileTools.UserDocumentsPath, empty.GetValue(SoftwareIniValues.PROJECTS_PATH));

            // This writes to the shared user settings, so the finally block must remove the key
            // even if the assertion fails.
            SettingsProvider.User.Ini.SetValue(UserIniValues.TICKET_CODE_GENERATION_FORMULA, "T<progrNum>");
            try
            {
                var formula = SettingsProvider.User.Ini.GetValue(UserIniValues.TICKET_CODE_GENERATION_FORMULA);
                Assert.Equal("T0004", CodeTicketGenerationTagUtilities.GenerateCode(formula, 4, 4, 2, "AB", "C01"));
            }
            finally
            {
                SettingsProvider.User.Ini.RemoveKeyAndValue(UserIniValues.TICKET_CODE_GENERATION_FORMULA.Section, UserIniValues.TICKET_CODE_GENERATION_FORMULA.Key);
            }
        }
    }
}
