using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using IxreRio.BO;
using ZXing;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;
using ZXing.OneD;

namespace IxreRio.BL
{
    /// <summary>
    /// The picture of a label barcode, drawn at the chosen resolution and turned by RotationAngle.
    /// The symbol itself comes from ZXing.Net. The picture's resolution is set so that it keeps
    /// its physical size, so drawing it on a page measured in millimetres prints it true to size.
    /// </summary>
    public abstract class BarcodePicture
    {
        /// <summary>
        /// Printer, the zero value, draws finely enough for a label printer; Screen draws at
        /// screen resolution.
        /// </summary>
        public enum Resolutions
        {
            Printer,
            Screen
        }

        private const float PrinterDpi = 600f;
        private const float ScreenDpi = 96f;

        private Image picture;
        private Resolutions resolution;
        private RotationDegrees rotationAngle;
        private string dataToEncode;

        public Resolutions Resolution
        {
            get { return resolution; }
            set { resolution = value; Reset(); }
        }

        public RotationDegrees RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; Reset(); }
        }

        internal string DataToEncode
        {
            get { return dataToEncode; }
            set { dataToEncode = value; Reset(); }
        }

        /// <summary>
        /// Drawn on first read after a change. Empty data, or data the symbology cannot encode,
        /// gives a blank one-pixel picture.
        /// </summary>
        public Image Picture
        {
            get
            {
                if (picture == null)
                    picture = Build();
                return picture;
            }
        }

        protected void Reset()
        {
            if (picture != null)
            {
                picture.Dispose();
                picture = null;
            }
        }

        private Image Build()
        {
            float dpi = Resolution == Resolutions.Screen ? ScreenDpi : PrinterDpi;
            Bitmap bmp = null;
            try
            {
                if (!string.IsNullOrEmpty(DataToEncode))
                    bmp = Draw(DataToEncode, dpi);
            }
            catch (Exception ex)
            {
                LogManager.WriteErrorLog(ex, GetType().Name + ".Picture");
                bmp = null;
            }
            if (bmp == null)
            {
                bmp = new Bitmap(1, 1);
                bmp.SetResolution(dpi, dpi);
            }

            // RotationDegrees counts quarter turns, clockwise as Graphics.RotateTransform turns.
            float res = bmp.HorizontalResolution;
            switch ((int)RotationAngle % 4)
            {
                case 1: bmp.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 2: bmp.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 3: bmp.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            bmp.SetResolution(res, res);
            return bmp;
        }

        /// <summary>
        /// Draws the unturned symbol for the data at about the given resolution.
        /// </summary>
        protected abstract Bitmap Draw(string data, float dpi);

        /// <summary>
        /// A white canvas whose resolution makes one module of modulePixels pixels exactly
        /// moduleInches wide.
        /// </summary>
        protected static Bitmap NewCanvas(int width, int height, int modulePixels, double moduleInches)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            float res = (float)(modulePixels / moduleInches);
            bmp.SetResolution(res, res);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            return bmp;
        }

        protected static int ModulePixels(double moduleInches, float dpi)
        {
            return Math.Max(1, (int)Math.Round(moduleInches * dpi));
        }

        /// <summary>
        /// Sizes are set as text in the current culture; a missing or non-positive value gives
        /// the fallback.
        /// </summary>
        protected static double ParseSize(string text, double fallback)
        {
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) &&
                !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return fallback;
            return value > 0 ? value : fallback;
        }
    }

    /// <summary>
    /// Linear barcode (Code 128) with a narrow bar of 0.03 cm, 10-module quiet zones and, with
    /// ShowText set, the data printed under the bars.
    /// </summary>
    public class Barcode : BarcodePicture
    {
        private const double XDimensionCM = 0.03;
        private const int QuietZone = 10;
        private const float TextPointSize = 8f;

        private string barHeightCM = "1";
        private bool showText;

        public string BarHeightCM
        {
            get { return barHeightCM; }
            set { barHeightCM = value; Reset(); }
        }

        public bool ShowText
        {
            get { return showText; }
            set { showText = value; Reset(); }
        }

        protected override Bitmap Draw(string data, float dpi)
        {
            bool[] modules = new Code128Writer().encode(data);
            double moduleInches = XDimensionCM / 2.54;
            int px = ModulePixels(moduleInches, dpi);
            float res = (float)(px / moduleInches);
            int barHeight = (int)Math.Round(ParseSize(BarHeightCM, 1.0) / 2.54 * res);

            // Sized in pixels, because not every graphics back end takes the dpi from the bitmap.
            using (Font font = new Font(FontFamily.GenericSansSerif, TextPointSize / 72f * res, GraphicsUnit.Pixel))
            {
                int textHeight = ShowText ? (int)Math.Ceiling(font.GetHeight(res)) : 0;
                Bitmap bmp = NewCanvas((modules.Length + 2 * QuietZone) * px, barHeight + textHeight, px, moduleInches);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    for (int i = 0; i < modules.Length; i++)
                    {
                        if (modules[i])
                            g.FillRectangle(Brushes.Black, (QuietZone + i) * px, 0, px, barHeight);
                    }
                    if (ShowText)
                    {
                        using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                            g.DrawString(data, font, Brushes.Black, new RectangleF(0, barHeight, bmp.Width, textHeight), format);
                    }
                }
                return bmp;
            }
        }
    }

    /// <summary>
    /// Square Data Matrix symbol whose module is XDimensionMILS thousandths of an inch, with a
    /// one-module quiet zone.
    /// </summary>
    public class DataMatrixBarcode : BarcodePicture
    {
        private const double DefaultXDimensionMils = 20;
        private const int QuietZone = 1;

        private string xDimensionMILS = DefaultXDimensionMils.ToString(CultureInfo.CurrentCulture);

        public string XDimensionMILS
        {
            get { return xDimensionMILS; }
            set { xDimensionMILS = value; Reset(); }
        }

        protected override Bitmap Draw(string data, float dpi)
        {
            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.DATA_MATRIX_SHAPE, SymbolShapeHint.FORCE_SQUARE } };
            var matrix = new DataMatrixWriter().encode(data, BarcodeFormat.DATA_MATRIX, 0, 0, hints);
            double moduleInches = ParseSize(XDimensionMILS, DefaultXDimensionMils) / 1000.0;
            int px = ModulePixels(moduleInches, dpi);

            Bitmap bmp = NewCanvas((matrix.Width + 2 * QuietZone) * px, (matrix.Height + 2 * QuietZone) * px, px, moduleInches);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y])
                            g.FillRectangle(Brushes.Black, (QuietZone + x) * px, (QuietZone + y) * px, px, px);
                    }
                }
            }
            return bmp;
        }
    }
}
