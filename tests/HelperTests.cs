/*
 * Checks the helper classes without a window. Rule conditions are matched against a message.
 * Status texts, colours and vehicle types are looked up from small XML tables written to a
 * temporary folder. The NRW identifier conversion is tested with a good nrw.dat and with one that
 * fails to load. Xmlconfig is written and read back, and the user data path and the short position
 * report parser are checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Helper;
using Operator;
using VAkos;
using Xunit;

namespace Tests
{
    public class HelperTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so the XML tables of one test never meet another's.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "HelperTests_" + Guid.NewGuid().ToString("N"));

        public HelperTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // AppdataChangesUserDataPath points Globals at a folder under _dir; resetting it first
            // keeps the static path from naming a deleted folder.
            Globals.SetUserDataPath(null);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// error starts as null, so the assertion also requires the parser to have written an empty
        /// string on success, not merely left the value alone.
        /// </summary>
        private static bool Matches(string rule, string message)
        {
            string error = null;
            bool result = ConditionParser.ParseExpressionInMessage(rule, message, ref error);
            Assert.Equal(string.Empty, error);
            return result;
        }

        [Fact]
        public void ConditionsWithKeywordsAndRegexMatchTheMessage()
        {
            string msg = "Brand Wohnhaus Hauptstr. 5";
            Assert.True(Matches("\"Brand\" AND (\"Scheune\" OR \"Wohnhaus\")", msg));
            Assert.False(Matches("\"Brand\" AND \"Scheune\"", msg));
            // The semicolon acts as an OR of keywords: true with only Wohnhaus in the message,
            // false when neither word occurs.
            Assert.True(Matches("\"Unfall\";\"Wohnhaus\"", msg));
            Assert.False(Matches("\"Unfall\";\"Scheune\"", msg));
            // XOR: exactly one side.
            Assert.True(Matches("\"Brand\" XOR \"Scheune\"", msg));
            Assert.False(Matches("\"Brand\" XOR \"Wohnhaus\"", msg));
            Assert.False(Matches("\"Unfall\" XOR \"Scheune\"", msg));
            // A leading '!' inverts the regex.
            Assert.True(Matches("^Brand", msg));
            Assert.False(Matches("!^Brand", msg));
            Assert.True(Matches("!^Probe", msg));
        }

        [Fact]
        public void StatusTextsAndColoursAreLookedUp()
        {
            // Status/61.xml as the lookup dialog keeps it: Feuerwehr (6), from control centre (1).
            string file = Path.Combine(_dir, "61.xml");
            File.WriteAllText(file, "<Table><Row><Nummer>7</Nummer><Klartext>Sprechaufforderung</Klartext></Row>"
                + "<Row><Nummer>8</Nummer><Klartext>Lagemeldung</Klartext></Row></Table>");
            // The table key given to XmlToDict carries the two leading digits: key "61" with
            // number 8 is what GetStatusText(6, 1, 8) finds, giving Lagemeldung.
            Status.GetInstance().AddToDict(Utils.XmlToDict(file, "61"));

            Assert.Equal("Lagemeldung", Status.GetInstance().GetStatusText(6, 1, 8));
            // Both overloads are checked, the one taking a string and the one taking an int.
            Assert.Equal("U", GlobalData.NumberToDisplay("9"));
            Assert.Equal("0", GlobalData.NumberToDisplay(0));

            // Colour 12 set to red shows for status 12 with 1 as the second argument, while 0
            // there gives white; the readable text colour on that red is white.
            StatusColor.SetLstColors(12, Utils.ColorToHex(Color.Red));
            Assert.Equal(Color.Red.ToArgb(), StatusColor.GetColor(12, 1).ToArgb());
            Assert.Equal(Color.White.ToArgb(), StatusColor.GetColor(12, 0).ToArgb());
            Assert.Equal(Color.White, Utils.GetReadableForeColor(StatusColor.GetColor(12, 1)));
        }

        [Fact]
        public void VehicleTypeComesFromNrwFmsId()
        {
            // Typen/69.xml: Feuerwehr (6) in NRW (9).
            string file = Path.Combine(_dir, "69.xml");
            File.WriteAllText(file, "<Table><Row><Nummer>11</Nummer><Bezeichnung>ELW 1</Bezeichnung></Row></Table>");
            Typen.GetInstance().AddToDict(Utils.XmlToDict(file, "69"));

            // Vehicle 0471: code 71 is in nrw.dat's second column for type 11, so it counts as
            // vehicle 5 to 8 of its area.
            Assert.Equal("ELW 1", Laender.GetFahrzeugTypByKennung("69120471", true, ""));
            // The result joins area, type and counted number with the given separator: 0471 gives
            // 01-11-05 and 0411 gives 01-11-01.
            Assert.Equal("01-11-05", NrwConverter.ConvertTyp("69120471", true, "-"));
            Assert.Equal("01-11-01", NrwConverter.ConvertTyp("69120411", true, "-"));

            // An empty line in nrw.dat fails the load: each conversion then returns its input, as
            // without the file, and none converts with half the types (23 is in a fixed range).
            string nrw = Path.Combine(Path.GetDirectoryName(typeof(NrwConverter).Assembly.Location), "nrw.dat");
            string good = File.ReadAllText(nrw);
            FieldInfo maps = typeof(NrwConverter).GetField("_fahrzeug1", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                File.WriteAllText(nrw, "\r\n" + good);
                // _fahrzeug1 is a static cache, and nulling it makes the next conversion load the
                // file again. The repeated call checks that the failed load is not kept
                // half-filled.
                maps.SetValue(null, null);
                Assert.Equal("69120423", NrwConverter.ConvertTyp("69120423", true, "-"));
                Assert.Equal("69120423", NrwConverter.ConvertTyp("69120423", true, "-"));
            }
            finally
            {
                File.WriteAllText(nrw, good);
                maps.SetValue(null, null);
            }
            // With the file restored and the cache reset, 23 converts again, so the earlier
            // failure left nothing behind.
            Assert.Equal("01-21-03", NrwConverter.ConvertTyp("69120423", true, "-"));
        }

        [Fact]
        public void XmlconfigReadsBackWhatItWrote()
        {
            string file = Path.Combine(_dir, "generalconfig.xml");
            // Values written through one Xmlconfig and committed must read back through a second
            // instance on the same file; keys that were never written give false and an empty
            // string.
            Globals.SetConfig(new Xmlconfig(file, true));
            Globals.Config.Settings["Collect"]["FMS"].boolValue = true;
            Globals.Config.Settings["Collect"]["FMS"]["Filter"].boolValue = true;
            Globals.Config.Settings["Collect"]["FMS"]["FilterRegex"].Value = "^69";
            Globals.Config.Settings["Aufteilung"]["AnzFahrzeuge"].intValue = 12;
            Globals.Config.Settings["ListViews"]["FontSize"].floatValue = 9.5f;
            Globals.Config.Commit();

            Xmlconfig read = new Xmlconfig(file, false);
            Assert.True(read.Settings["Collect"]["FMS"].boolValue);
            Assert.True(read.Settings["Collect"]["FMS"]["Filter"].boolValue);
            Assert.Equal("^69", read.Settings["Collect"]["FMS"]["FilterRegex"].Value);
            Assert.Equal(12, read.Settings["Aufteilung"]["AnzFahrzeuge"].intValue);
            Assert.Equal(9.5f, read.Settings["ListViews"]["FontSize"].floatValue);
            Assert.False(read.Settings["Collect"]["POC"].boolValue);
            Assert.Equal("", read.Settings["Web"]["User"].Value);
        }

        [Fact]
        public void AppdataChangesUserDataPath()
        {
            string appdata = Path.Combine(_dir, "RadioOperator");
            // SetUserDataPath creates the folder. The activation file path lies under it, and a
            // fresh folder is no Pro version.
            Globals.SetUserDataPath(appdata);

            Assert.Equal(appdata, Globals.GetUserDataPath());
            Assert.True(Directory.Exists(appdata));
            Assert.StartsWith(appdata, Globals.GetActivationCfgPath(false));
            Assert.False(Globals.IsProVersion());
        }

        [Fact]
        public void TetraLipShortReportGivesPosition()
        {
            Assert.Equal("49,45, 11,07", TetraLIP.Parse("0A007DF3BA32A190000000"));
            // Input that is not hexadecimal gives null instead of an exception.
            Assert.Null(TetraLIP.Parse("not hex"));
        }
    }
}
