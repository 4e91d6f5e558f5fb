/*
 * Loads, saves and prints label designs, passing storage calls straight to LabelDA and turning
 * each stored element into a barcode or text control. Print gathers the label and the samples or
 * locations to print into static fields, then runs a PrintDocument whose page handler,
 * PrintLabelElements, reads those fields, fills field-bound elements through GetElementFieldData
 * and advances PrintCounter once per label column. Text is rendered to a 600 dpi bitmap by
 * TextPicture and, like barcode pictures, drawn at its millimetre size by DrawPicture. Because
 * this state is static, it holds one job at a time: Print must fill it before the handler runs,
 * and both the handler and GetElementFieldData index the item lists with PrintCounter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxreRio.BO;
using IxreRio.DA;
using System.Threading;

namespace IxreRio.BL
{
    public class LabelManager
    {
        /// <summary>
        /// Number of labels the current job must print: copies for a test print, otherwise the
        /// length of the expanded sample or location list. Print keeps calling the document until
        /// PrintCounter reaches it.
        /// </summary>
        private static int LabelCount;
        /// <summary>
        /// Labels printed so far in the current job, counted per column. It is also the index
        /// GetElementFieldData uses into SamplesToPrint or LocationsToPrint, so the nth label
        /// printed shows the nth list entry.
        /// </summary>
        private static int PrintCounter;
        /// <summary>
        /// True when Print got no item IDs. Elements then print the Data stored in the design
        /// instead of values looked up from samples or locations, and no history is written.
        /// </summary>
        private static bool TestPrint;

        public static LabelList GetList(LabelType type, string topItemText = null)
        {
            return LabelDA.GetList(type, topItemText);
        }

        /// <summary>
        /// zoomFactor only scales the controls built here for display; Print loads the label at the
        /// default of 1.
        /// </summary>
        public static DalritroLabel GetSingle(int labelID, double zoomFactor = 1)
        {
            DalritroLabel label = LabelDA.GetSingle(labelID);

            // Now replace ID, Left and Top from database with actual Control property replacements
            foreach (LabelElement el in label.Elements)
            {
                el.Control = GetControl(zoomFactor, el);
            }

            return label;
        }

        /// <summary>
        /// Builds the control for one element by its Type. A type not matched in the switch returns
        /// null, which leaves that element with no Control.
        /// </summary>
        private static Control GetControl(double zoomFactor, LabelElement el)
        {
            Control c = null;

            switch (el.Type)
            {
                case LabelElementType.OneDBarcode:
                    OneDBarcode ctl1 = new OneDBarcode
                    {
                        ElementID = el.ID,
                        Name = "bc1_" + el.ID
                    };
                    // Height is divided by ten and passed as text, so a Height of 15 gives a bar
                    // height of "1.5".
                    ctl1.BarcodeCtl.BarHeightCM = (el.Height / 10.0).ToString();
                    ctl1.Data = el.Data;
                    ctl1.BarcodeCtl.RotationAngle = el.Rotation;
                    ctl1.Left = el.Left;
                    ctl1.Top = el.Top;
                    ctl1.BarcodeCtl.ShowText = el.ShowHumanReadable;
                    ctl1.Redraw(zoomFactor);
                    c = ctl1;
                    break;
                case LabelElementType.TwoDBarcode:
                    TwoDBarcode ctl2 = new TwoDBarcode
                    {
                        ElementID = el.ID,
                        Name = "bc2_" + el.ID
                    };
                    // For a 2D barcode the same Height value is passed unconverted as the module
                    // size in mils.
                    ctl2.BarcodeCtl.XDimensionMILS = el.Height.ToString();
                    ctl2.Data = el.Data;
                    ctl2.BarcodeCtl.RotationAngle = el.Rotation;
                    ctl2.Left = el.Left;
                    ctl2.Top = el.Top;
                    ctl2.Redraw(zoomFactor);
                    c = ctl2;
                    break;
                case LabelElementType.Text:
                    // The font size is scaled by zoom, so 10 pt at zoom 1.5 gives 15 pt. The
                    // printing path builds its own unscaled font from PointSize.
                    c = new TextElement
                    {
                        ElementID = el.ID,
                        Name = "lbl_" + el.ID,
                        Left = el.Left,
                        Top = el.Top,
                        RotationAngle = el.Rotation,
                        Font = new Font(el.Font, (float) (el.PointSize*zoomFactor), FontStyle.Regular),
                        Text = el.Data
                    };
                    break;
            }
            return c;
        }

        public static int Save(DalritroLabel label)
        {
            return LabelDA.Save(label);
        }

        public static int Duplicate(DalritroLabel sourceLabel)
        {
            return LabelDA.Duplicate(sourceLabel);
        }

        public static bool CheckName(int labelID, string newLabelName)
        {
            // Names are checked against labels of every type, as CheckImport matches them.
            LabelList labels = LabelDA.GetList();
            // Passing the ID of the label being renamed excludes that label, so keeping its own
            // name returns true. Any other label with exactly the same name, of any type, makes
            // this return false; the comparison is case-sensitive.
            return labels.Find(l => l.ID != labelID && l.Name == newLabelName) == null;
        }

        public static int Delete(int labelID)
        {
            return LabelDA.Delete(labelID);
        }

        public static LabelElement GetElement(int elementID)
        {
            return LabelDA.GetElement(elementID);
        }

        public static int SaveElement(LabelElement element)
        {
            int result = LabelDA.SaveElement(element);
            // The control is rebuilt at zoom 1 from the saved element, so the caller's element
            // carries the same kind of control that GetSingle builds.
            element.Control = GetControl(1, element);
            return result;
        }

        public static int UpdateElementPosition(int elementID, int left, int top)
        {
            return LabelDA.UpdateElementPosition(elementID, left, top);
        }

        public static int DeleteElement(int elementID)
        {
            return LabelDA.DeleteElement(elementID);
        }

        public static int CheckImport(string filePath)
        {
            return LabelDA.CheckImport(filePath);
        }

        public static int Export(int labelID, string filePath)
        {
            return LabelDA.Export(labelID, filePath);
        }

        public static int Import(string filePath, int overwriteID)
        {
            return LabelDA.Import(filePath, overwriteID);
        }

        /// <summary>
        /// Job state read by the PrintPage handler, which gets nothing else from Print. These
        /// values stay in place between jobs until the next Print call overwrites them.
        /// </summary>
        private static DalritroLabel LabelToPrint { get; set; }
        private static SampleList SamplesToPrint { get; set; }
        private static LocationList LocationsToPrint { get; set; }

        public static void Print(int labelID, int copies, string printerName, List<int> itemIDs)
        {
            try
            {
                // Only a null list marks a test print of the design itself. An empty list is
                // treated as a real print.
                if (itemIDs == null)
                {
                    TestPrint = true;
                }
                else
                {
                    TestPrint = false;
                }

                // The label is reloaded on every call, so element Data overwritten by a previous
                // job's field lookups does not carry over.
                LabelToPrint = GetSingle(labelID);
                if (TestPrint)
                {
                    LabelCount = copies;
                }
                else
                {
                    if (LabelToPrint.Type == LabelType.Sample)
                    {
                        // Each sample is added copies times in a row. For example, samples A and B
                        // with copies 2 give A, A, B, B and a LabelCount of 4, and the labels
                        // print in that order.
                        SampleList fullSampleList = SampleManager.GetDetailedList(itemIDs, false);

                        SamplesToPrint = new SampleList();
                        foreach (Sample sample in fullSampleList)
                        {
                            for (int i = 0; i < copies; i++)
                            {
                                SamplesToPrint.Add(sample);
                            }
                        }
                        LabelCount = SamplesToPrint.Count;
                    }
                    else if (LabelToPrint.Type == LabelType.Location)
                    {
                        // Locations are expanded in the same way as samples: each entry is
                        // repeated copies times in a row.
                        LocationList fullLocationList = LocationManager.GetList(itemIDs);

                        LocationsToPrint = new LocationList();
                        foreach (Location location in fullLocationList)
                        {
                            for (int i = 0; i < copies; i++)
                            {
                                LocationsToPrint.Add(location);
                            }
                        }
                        LabelCount = LocationsToPrint.Count;
                    }
                }

                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings.PrinterName = printerName;
                pd.PrinterSettings.DefaultPageSettings.Landscape = false;
                pd.DocumentName = "Dalritro sample label";
                // PaperSize takes hundredths of an inch, so adding 24 makes the page 0.24 inch
                // wider and taller than the stored label size.
                pd.DefaultPageSettings.PaperSize =
                    new PaperSize(LabelToPrint.PaperSizeName, LabelToPrint.PaperWidth + 24,
                        LabelToPrint.HeightHundredthInch + 24);

                // The handler is attached to this new document only, so each job has exactly one
                // subscriber.
                pd.PrintPage += PrintLabelElements;
                PrintCounter = 0;
                // Each Print call can print fewer labels than LabelCount, so this loops until the
                // handler has counted all of them. A label with zero Columns prints one column, as
                // its paper width assumes.
                do
                {
                    // The handler never sets HasMorePages, so each call prints one page holding at
                    // most one row of columns. For example, 6 labels on a 2-column label take
                    // three calls, with PrintCounter at 2, 4 and then 6.
                    pd.Print();
                } while (PrintCounter < LabelCount);

                // For test printing, don't update the sample(s) history with a print event...
                if (!TestPrint)
                {
                    // Only for sample labels being printed (not configuration or location just yet)...
                    if (LabelToPrint.Type == LabelType.Sample)
                    {
                        // ...update the print history of the sample(s) we just printed.
                        SampleHistoryItemList histItems = new SampleHistoryItemList();
                        // One history item is added per printed label, so a sample printed with
                        // copies 3 gets three LabelPrinted entries, all saved in a single
                        // AddHistory call.
                        foreach (Sample s in SamplesToPrint)
                            histItems.Add(HistoryManager.GetItem(s, SampleHistoryAction.LabelPrinted));
                        SampleDA.AddHistory(histItems);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here and not rethrown, so the caller gets no sign that the job
                // failed.
                LogsDA.WriteErrorLog(ex, "LabelManager.Print()");
            }
        }

        private static void PrintLabelElements(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Millimetre page units with a scale of 1 make every offset below, and the sizes
                // DrawPicture computes, millimetres.
                e.Graphics.PageUnit = GraphicsUnit.Millimeter;
                e.Graphics.PageScale = 1;

                // This prints one label per column across the page row. A Columns value of zero or
                // less still prints one label.
                for (int col = 0; col < Math.Max(LabelToPrint.Columns, 1); col++)
                {
                    float elementLeft = 0f;
                    float elementTop = 0f;
                    // For example, WidthMM 50 and ColumnGap 3 put column 2 at 106 mm, before the
                    // horizontal offset is added.
                    float columnOffset = col*(LabelToPrint.WidthMM + LabelToPrint.ColumnGap);

                    foreach (LabelElement leb in LabelToPrint.Elements)
                    {
                        elementLeft = leb.LeftMM + columnOffset + LabelToPrint.HorizontalOffset;
                        elementTop = leb.TopMM + LabelToPrint.VerticalOffset;

                        if (!TestPrint && leb.DataIsFieldName)
                        {
                            // The looked-up value overwrites the element's Data, which the control
                            // draws from next. This is safe across jobs because the label is
                            // reloaded at the next Print call.
                            leb.Data = GetElementFieldData(leb);
                            if (string.IsNullOrEmpty(leb.Data))
                            {
                                // Don't print this element as it has no data
                                continue;
                            }
                        }

                        if (leb.Control is OneDBarcode)
                        {
                            OneDBarcode bc1 = (OneDBarcode) leb.Control;
                            bc1.Data = leb.Data;
                            bc1.BarcodeCtl.Resolution = default(Barcode.Resolutions);
                            DrawPicture(e.Graphics, bc1.BarcodeCtl.Picture, elementLeft, elementTop);
                        }
                        else if (leb.Control is TwoDBarcode)
                        {
                            TwoDBarcode bc2 = (TwoDBarcode) leb.Control;
                            bc2.Data = leb.Data;
                            bc2.BarcodeCtl.Resolution = default(DataMatrixBarcode.Resolutions);
                            DrawPicture(e.Graphics, bc2.BarcodeCtl.Picture, elementLeft, elementTop);
                        }
                        else if (leb.Control is TextElement)
                        {
                            Font f = new Font(leb.Font, leb.PointSize, FontStyle.Regular);
                            // The text is drawn into a picture first: Mono places and measures
                            // printer text as if the page were in points or pixels.
                            Image text = TextPicture(leb.Data, f);

                            // Adjust canvas position for each rotation degree to preserve measure/print alignment
                            SizeF size = new SizeF(text.Width/text.HorizontalResolution*25.4f, text.Height/text.VerticalResolution*25.4f);
                            // Rotation turns the whole coordinate system about the page origin, so
                            // the drawing point is moved into the rotated space to keep the
                            // rotated picture's box at elementLeft, elementTop on the page. For 90
                            // degrees with left 10, top 5 and text 4 mm high, the picture is drawn
                            // at (5, -14), which rotates back to a box starting at (10, 5).
                            float tempLeft = elementLeft;
                            float tempTop = elementTop;
                            switch (leb.Rotation)
                            {
                                case RotationDegrees.Ninety:
                                    elementLeft = elementTop;
                                    elementTop = 0 - tempLeft - size.Height;
                                    e.Graphics.RotateTransform(90);
                                    break;
                                case RotationDegrees.OneEighty:
                                    elementLeft = 0 - tempLeft - size.Width;
                                    elementTop = 0 - tempTop - size.Height;
                                    e.Graphics.RotateTransform(180);
                                    break;
                                case RotationDegrees.TwoSeventy:
                                    elementLeft = 0 - tempTop - size.Width;
                                    elementTop = tempLeft;
                                    e.Graphics.RotateTransform(270);
                                    break;
                            }

                            DrawPicture(e.Graphics, text, elementLeft, elementTop);
                            // The transform is reset after each text element so its rotation does
                            // not apply to the next element or column. Barcodes rotate through
                            // their control's RotationAngle instead.
                            e.Graphics.ResetTransform();
                        }
                    }
                    // The counter advances only after all elements of a column are drawn, so every
                    // element in one column reads the same list entry.
                    PrintCounter++;
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LabelManager.PrintLabelElements()");
                // Forcing the counter to LabelCount ends Print's loop after an error instead of
                // printing the page again.
                PrintCounter = LabelCount;
            }
        }

        /// <summary>
        /// The text in black on a clear 600 dpi picture, sized as MeasureString gives it. The font
        /// is set in pixels, because not every graphics back end takes the dpi from the bitmap.
        /// </summary>
        private static Image TextPicture(string data, Font font)
        {
            const float dpi = 600f;
            // Points become pixels at 600 dpi; for example, 12 pt gives 12 / 72 * 600 = 100 px.
            using (Font pixelFont = new Font(font.FontFamily, font.SizeInPoints/72f*dpi, font.Style, GraphicsUnit.Pixel))
            {
                Size size;
                // A throwaway 1x1 bitmap supplies a Graphics used only for measuring. Size.Ceiling
                // rounds the float size up to whole pixels so the drawn text fits.
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(probe))
                    size = Size.Ceiling(g.MeasureString(data, pixelFont));
                // Each side is at least 1 because Bitmap rejects a zero width or height, which an
                // empty string measures to.
                Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
                // This resolution is what DrawPicture and the rotation code divide by to turn
                // pixels into millimetres.
                bmp.SetResolution(dpi, dpi);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.DrawString(data, pixelFont, Brushes.Black, 0, 0);
                }
                // The bitmap is returned to the caller; only the pixel font is disposed here.
                return bmp;
            }
        }

        /// <summary>
        /// Draws a picture at its physical size in millimetres, given explicitly because Mono
        /// ignores the picture's resolution.
        /// </summary>
        private static void DrawPicture(Graphics g, Image picture, float left, float top)
        {
            // For example, a 600 px wide picture at 600 dpi is 600 / 600 * 25.4 = 25.4 mm. This
            // relies on the millimetre page unit set in PrintLabelElements.
            g.DrawImage(picture, left, top, picture.Width/picture.HorizontalResolution*25.4f, picture.Height/picture.VerticalResolution*25.4f);
        }

        private static string GetElementFieldData(LabelElement el)
        {
            try
            {
                // The element's own label type picks which list to read. Both lists are indexed by
                // PrintCounter, so Print must have filled the list for that type.
                if (el.Label.Type == LabelType.Sample)
                {
                    // Each sample in the SamplesToPrint list gets PrintCounter++ copies printed in succession...
                    Sample sample = SamplesToPrint[PrintCounter];

                    // Field names not matched here fall out of the switch and return null, which
                    // makes PrintLabelElements skip the element.
                    switch (el.DataFieldName)
                    {
                        case "samplenumber":
                            return sample.Number;
                        case "longlocation":
                            return sample.Location.FullPathNoRoot;
                        case "sublocation":
                            return sample.SubLocationXY;
                        case "batchnumber":
                            return sample.BatchNumber;
                        case "sampletype":
                            return sample.Type;
                        case "externalref":
                        case "samples.externalref":
                            return sample.ExternalRef;
                        case "mass":
                            // An empty value returns null, so the element is left off the label
                            // rather than printed blank.
                            return sample.Amount.HasValue ? sample.Amount.ToString() : null;
                        case "measurement":
                            return sample.AmountUnit;
                        case "reagent":
                            return sample.Reagent.HasValue ? sample.Reagent.ToString() : null;
                        case "introdatetime":
                            // Dates use the current thread culture: "g" gives a short date and
                            // short time, and the "d" used below gives the short date only.
                            return sample.IntroDateTime.ToString("g", Thread.CurrentThread.CurrentCulture);
                        case "bookinouttext":
                            return sample.BookingStatusText;
                        case "lastbookout":
                            return sample.LastBookOutDateTime != null ? sample.LastBookOutDateTime.Value.ToString("g", Thread.CurrentThread.CurrentCulture) : null;
                        case "lastbookin":
                            return sample.LastBookInDateTime != null ? sample.LastBookInDateTime.Value.ToString("g", Thread.CurrentThread.CurrentCulture) : null;
                        case "projecttitle":
                            return sample.Project.Name;
                        case "notes":
                        case "samples.notes":
                            return sample.Notes;
                        case "parent":
                        case "samples.parent":
                            return sample.ParentID;
                        case "retired":
                            // These return the literal text Yes or No, with no translation.
                            return sample.Retired ? "Yes" : "No";
                        case "disposed":
                            return sample.Disposed ? "Yes" : "No";
                        // user01 to user15 map to text slots 0 to 14, user16 to user18 to numeric
                        // slots 0 to 2, and user19 and user20 to date slots 0 and 1.
                        case "user01":
                            return sample.UserFieldText[0];
                        case "user02":
                            return sample.UserFieldText[1];
                        case "user03":
                            return sample.UserFieldText[2];
                        case "user04":
                            return sample.UserFieldText[3];
                        case "user05":
                            return sample.UserFieldText[4];
                        case "user06":
                            return sample.UserFieldText[5];
                        case "user07":
                            return sample.UserFieldText[6];
                        case "user08":
                            return sample.UserFieldText[7];
                        case "user09":
                            return sample.UserFieldText[8];
                        case "user10":
                            return sample.UserFieldText[9];
                        case "user11":
                            return sample.UserFieldText[10];
                        case "user12":
                            return sample.UserFieldText[11];
                        case "user13":
                            return sample.UserFieldText[12];
                        case "user14":
                            return sample.UserFieldText[13];
                        case "user15":
                            return sample.UserFieldText[14];
                        case "user16":
                            return sample.UserFieldNumeric[0].HasValue ? sample.UserFieldNumeric[0].ToString() : null;
                        case "user17":
                            return sample.UserFieldNumeric[1].HasValue ? sample.UserFieldNumeric[1].ToString() : null;
                        case "user18":
                            return sample.UserFieldNumeric[2].HasValue ? sample.UserFieldNumeric[2].ToString() : null;
                        case "user19":
                            return sample.UserFieldDate[0] != null ? sample.UserFieldDate[0].Value.ToString("d", Thread.CurrentThread.CurrentCulture) : null;
                        case "user20":
                            return sample.UserFieldDate[1] != null ? sample.UserFieldDate[1].Value.ToString("d", Thread.CurrentThread.CurrentCulture) : null;
                    }
                }
                else if (el.Label.Type == LabelType.Location)
                {
                    // Each location in the LocationsToPrint list gets PrintCounter++ copies printed in succession...
                    Location location = LocationsToPrint[PrintCounter];

                    switch (el.DataFieldName)
                    {
                        case "locationid":
                            return location.FormattedID;
                        case "location":
                            return location.Name;
                        // For locations, longlocation returns FullPath, while the sample case
                        // returns FullPathNoRoot.
                        case "longlocation":
                            return location.FullPath;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and null is returned, so the element is skipped and
                // printing continues.
                LogsDA.WriteErrorLog(ex, "LabelManager.GetElementFieldData()");
            }
            return null;
        }
    }
}
