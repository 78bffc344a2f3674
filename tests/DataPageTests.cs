using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>The admin's pages Anzeige (PageDesign, A4) and Daten (PageData, A6).</summary>
    public class DataPageTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "datapage" + Guid.NewGuid().ToString("N"));
        readonly string configFile;

        public DataPageTests()
        {
            Directory.CreateDirectory(dir);
            configFile = Path.Combine(dir, "generalconfig.xml");
            Globals.SetUserDataPath(dir);
            Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
            GlobalStore.NotSavedOrte.Clear();
        }

        public void Dispose()
        {
            Globals.SetUserDataPath(null);
            GlobalStore.NotSavedOrte.Clear();
            Directory.Delete(dir, true);
        }

        string Write(string name, params string[] lines)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void Anzeige_SettingsSurviveApplyAndRestart()
        {
            var page = new PageDesign();
            page.OnInit();
            var checks = page.Controls.OfType<CheckBox>().ToList();
            var fontSize = page.Controls.OfType<NumericUpDown>().Single();
            // Nothing stored: only "insert at top" is on, as the main program's lists read an empty key,
            // and the font size is the main program's 8.25.
            Assert.Equal(new[] { false, false, true, false, false }, checks.Select(c => c.Checked));
            Assert.Equal(8.25m, fontSize.Value);

            checks.ForEach(c => c.Checked = !c.Checked);
            fontSize.Value = 11.5m;
            page.OnApply();

            Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
            Assert.False(Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue);
            Assert.True(Globals.Config.Settings["Gridlines"]["Tetra"].boolValue);
            Assert.Equal(11.5f, Globals.Config.Settings["ListViews"]["FontSize"].floatValue);
            var again = new PageDesign();
            again.OnInit();
            Assert.Equal(checks.Select(c => c.Checked), again.Controls.OfType<CheckBox>().Select(c => c.Checked));
            Assert.Equal(11.5m, again.Controls.OfType<NumericUpDown>().Single().Value);
        }

        [Fact]
        public void Daten_ImportSaveAndReload()
        {
            string crusader = Write("crusader.txt",
                "# Crusader",
                "KFZ 12345678 x x x LF 16 # Wache Nord",
                "KFZ 1234 LF 8",
                "FME 12110 O H Neuhof # FFW Neuhof");
            string poc32 = Write("poc32.txt", "1234\t0\tVollalarm", "kaputt", "");

            var page = new PageData();
            page.OnInit();
            // "KFZ 1234" has no 8-digit code: the importer's check skips it.
            Assert.Equal("2 Einträge nach \"Neuhof\" importiert.", page.Import(crusader, 2, "Neuhof"));
            Assert.Equal("1 Einträge nach \"Neuhof\" importiert.", page.Import(poc32, 3, "Neuhof"));
            // Not saved yet: the Übersicht page finds the new place here.
            Assert.Equal("Neuhof", GlobalStore.NotSavedOrte.Single().Name);

            page.OnApply();
            Assert.Empty(GlobalStore.NotSavedOrte);

            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                Ort ort = db.Query<Ort>().Single();
                FMS fms = ort.GetFMSs().Single();
                Assert.Equal(new[] { "12345678", "LF 16", "Wache Nord", "Neuhof" }, new[] { fms.Kennung, fms.Bezeichnung, fms.Info, fms.Ortsname });
                Assert.Equal("12110", ort.FMEs.Single().Folge);
                Assert.Equal(new[] { "0001234", "Vollalarm" }, new[] { ort.DMEs.Single().RIC, ort.DMEs.Single().Bezeichnung });
            }

            // A restarted page shows the saved place; saving again keeps one copy.
            var again = new PageData();
            again.OnInit();
            again.OnApply();
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
                Assert.Single(db.Query<Ort>());
        }

        [Fact]
        public void Daten_CsvImportReadsTheChosenColumns()
        {
            // An empty first field, as many CSV files have; a blank line and a line without the
            // name's column are left out.
            string file = Write("zvei.csv", ";Folge;Name", ";12345;FF Nord", "", ";23456");
            var csv = new Importer.CSVImporter(file, new[] { ';' });
            Assert.True(csv.ReadIn());
            // The import dialog offers these names; the one chosen gives the column of every line.
            string[] fields = csv.GetFieldlist();
            int folge = Array.IndexOf(fields, "Folge"), name = Array.IndexOf(fields, "Name");
            Assert.Equal(new[] { "12345 FF Nord" }, csv.GetFMEs(folge, name).Select(f => f.Folge + " " + f.Bezeichnung));
            Assert.Equal(new[] { "12345 FF Nord" }, csv.GetDMEs(folge, name).Select(d => d.RIC + " " + d.Bezeichnung));
            // The colour column, read by GetDMEs in the Pro version only: a colour name gives white.
            var color = typeof(Importer.CSVImporter).GetMethod("GetColorById", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(System.Drawing.Color.Red, color.Invoke(csv, new object[] { "01" }));
            Assert.Equal(System.Drawing.Color.White, color.Invoke(csv, new object[] { "rot" }));
        }

        [Fact]
        public void Daten_FailedImportAddsNoPlace()
        {
            // A vehicle line with one word makes the BosControl importer fail.
            string bos = Write("bos.txt", "[Rufnamen]", "12-3 45 x LF 16", "kaputt", "", "[Selektiv]", "12-110 Neuhof");
            var page = new PageData();
            page.OnInit();
            Assert.StartsWith("Import fehlgeschlagen.", page.Import(bos, 1, "Neuhof"));
            Assert.Empty(GlobalStore.NotSavedOrte);
        }
    }
}
