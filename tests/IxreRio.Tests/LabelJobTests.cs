/*
 * Runs label layouts through LabelManager from start to finish: designing and reopening, checking
 * names, exporting and importing, and printing to a PDF queue. NewLayout saves a label and then
 * its two elements, which need the saved label. It keeps them in label.Elements in the order
 * barcode then text, and the tests index into that list. The constructor logs in as ADMIN and puts
 * the session in the static Config.CurrentUser before any job runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// Label jobs through LabelManager as the label designer, frmLabel, frmLabelElement and
    /// frmLabelPrint call it. Printing goes to the cups-pdf queue "PDF" when it is installed.
    /// </summary>
    [Collection("Database")]
    public class LabelJobTests
    {
        private const string PdfPrinter = "PDF";
        /// <summary>
        /// Static, so it keeps counting across the instances xUnit creates for each test.
        /// </summary>
        private static int counter;

        public LabelJobTests(TestDb db)
        {
            db.Connect();
            ConfigManager.SetGlobal();
            Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
        }

        /// <summary>
        /// Appends six hex digits of a new GUID to the counter, e.g. "Lbl" + "1" + six digits, so a
        /// name does not rest on the counter alone, which starts at zero in every run.
        /// </summary>
        private static string Unique(string prefix) => prefix + (++counter) + Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>A 50 x 25 mm layout with a sample-number barcode and a fixed text, saved as the designer does.</summary>
        private static DalritroLabel NewLayout(int columns = 1, LabelType type = LabelType.Sample)
        {
            DalritroLabel label = new DalritroLabel { Name = Unique("Lbl"), Type = type, WidthMM = 50, HeightMM = 25, Columns = columns, ColumnGap = 2, DefaultPrinterName = PdfPrinter };
            Assert.True(LabelManager.Save(label) > 0);
            LabelElement barcode = new LabelElement { Type = LabelElementType.OneDBarcode, Label = label, Height = 10, ShowHumanReadable = true, DataIsFieldName = true, DataFieldName = "samplenumber", Data = "S00000001", Left = 10, Top = 10 };
            LabelElement text = new LabelElement { Type = LabelElementType.Text, Label = label, Font = "DejaVu Sans", PointSize = 10, Data = "Lab A", Left = 10, Top = 60 };
            Assert.True(LabelManager.SaveElement(barcode) > 0);
            Assert.True(LabelManager.SaveElement(text) > 0);
            label.Elements.AddRange(new[] { barcode, text });
            return label;
        }

        [Fact]
        public void DesignedLayoutReopensWithItsElementsWhereTheyWereMoved()
        {
            DalritroLabel label = NewLayout();
            // Index 1 is the text element. UpdateElementPosition returns 1 for the one element
            // moved to 15, 75.
            Assert.Equal(1, LabelManager.UpdateElementPosition(label.Elements[1].ID, 15, 75));

            DalritroLabel reopened = LabelManager.GetSingle(label.ID, 2);
            Assert.Equal(label.Name, reopened.Name);
            // The reopened label rebuilds its controls: a OneDBarcode for the barcode element, and
            // a text control that shows the fixed Data.
            LabelElement bc = reopened.Elements.Single(e => e.Type == LabelElementType.OneDBarcode);
            LabelElement tx = reopened.Elements.Single(e => e.Type == LabelElementType.Text);
            Assert.Equal(new[] { 10, 10 }, new[] { bc.Left, bc.Top });
            Assert.Equal(new[] { 15, 75 }, new[] { tx.Left, tx.Top });
            Assert.Equal("samplenumber", bc.DataFieldName);
            Assert.IsType<OneDBarcode>(bc.Control);
            Assert.Equal("Lab A", tx.Control.Text);
        }

        [Fact]
        public void DuplicateNameIsRefusedForEveryTypeButAnEditKeepsItsOwn()
        {
            DalritroLabel label = NewLayout();
            // An ID of 0 checks the name for a new label. A taken name is refused, but the label's
            // own ID may keep it.
            Assert.False(LabelManager.CheckName(0, label.Name));
            Assert.True(LabelManager.CheckName(label.ID, label.Name));
            Assert.True(LabelManager.CheckName(0, Unique("Other")));
            DalritroLabel location = NewLayout(type: LabelType.Location);
            // Names clash across label types: a Location label cannot use the Sample label's name
            // either.
            Assert.False(LabelManager.CheckName(0, location.Name));
            Assert.False(LabelManager.CheckName(location.ID, label.Name));
        }

        [Fact]
        public void ExportedLayoutImportsOverTheLabelOfTheSameName()
        {
            DalritroLabel label = NewLayout();
            string file = Path.Combine(Path.GetTempPath(), label.Name + ".xml");
            try
            {
                Assert.Equal(1, LabelManager.Export(label.ID, file));
                // CheckImport finds the stored label whose name is in the file, here the label
                // just exported.
                Assert.Equal(label.ID, LabelManager.CheckImport(file));

                int newID = LabelManager.Import(file, label.ID);
                Assert.True(newID > 0);
                // Importing over that ID replaces the label. The old ID leaves the sample list,
                // and the new one has the same name and the same element positions, compared as
                // sorted strings.
                Assert.DoesNotContain(LabelManager.GetList(LabelType.Sample), l => l.ID == label.ID);
                DalritroLabel imported = LabelManager.GetSingle(newID);
                Assert.Equal(label.Name, imported.Name);
                Assert.Equal(new[] { "10,10", "10,60" }, imported.Elements.Select(e => e.Left + "," + e.Top).OrderBy(p => p));

                // A layout with no elements yet imports as well.
                DalritroLabel blank = new DalritroLabel { Name = Unique("Lbl"), Type = LabelType.Sample, WidthMM = 50, HeightMM = 25, Columns = 1, DefaultPrinterName = PdfPrinter };
                Assert.True(LabelManager.Save(blank) > 0);
                Assert.Equal(1, LabelManager.Export(blank.ID, file));
                Assert.True(LabelManager.Import(file, blank.ID) > 0);
            }
            finally
            {
                // Removes the temporary XML file even when an assertion fails.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Two samples on a layout two labels across: one page, so one PDF from cups-pdf, which
        /// writes into PDF in the home directory of the user who prints.
        /// </summary>
        [Fact]
        public void PrintForTwoSamplesWritesAPdfAndTheLabelHistory()
        {
            // Without the PDF queue, the test returns early and passes without printing.
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(PdfPrinter))
                return;
            // The home directory is the sixth colon-separated field of the current user's line in
            // the passwd file.
            string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(p => p[0] == Environment.UserName)[5];
            string outDir = Path.Combine(home, "PDF");
            // One second of slack lets a PDF stamped in the same second as the start still count.
            DateTime start = DateTime.Now.AddSeconds(-1);

            DalritroLabel label = NewLayout(columns: 2);
            Project project = new Project { Name = Unique("LblPrj") };
            Assert.True(ProjectManager.Save(project) > 0);
            Location root = LocationManager.GetRootLocation();
            Sample template = new Sample { Type = "Blood", BatchNumber = project.Name, Project = ProjectManager.GetSingle(project.ID), ProjectID = project.ID, Location = root, LocationID = root.ID };
            Assert.Equal(2, SampleManager.Add(template, 2));
            // The two new samples are found by their batch number, which is the unique project
            // name.
            List<int> ids = SampleManager.GetIDListByBatchNo(project.Name);

            LabelManager.Print(label.ID, 1, PdfPrinter, ids);

            // Each printed sample gets exactly one label-print history entry.
            Assert.All(ids, id => Assert.Single(SampleManager.GetHistory(id, SampleHistoryFilter.LabelPrints)));
            bool written = false;
            // Checks up to 60 times, half a second apart (about 30 seconds in all), for a PDF
            // written since the start.
            for (int i = 0; i < 60 && !written; i++, Thread.Sleep(500))
                written = Directory.Exists(outDir) && new DirectoryInfo(outDir).GetFiles("*.pdf").Any(f => f.LastWriteTime >= start);
            Assert.True(written, "no PDF in " + outDir);
        }
    }
}
