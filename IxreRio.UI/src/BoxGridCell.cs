using System.Drawing;
using System.Windows.Forms;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// One sub-location of a box in the box grid view. It paints its ID at the top, the sample
	/// number as a link in the middle and the booking status at the bottom; clicking the link raises
	/// LinkClickedEvent.
	/// </summary>
	public class BoxGridCell : UserControl
	{
		/// <summary>
		/// Full: a sample of the user's projects. Occupied: a sample the user cannot see. Empty: free.
		/// </summary>
		public enum CellStatus
		{
			Full,
			Occupied,
			Empty,
		}

		private CellStatus status = CellStatus.Empty;
		private bool selected;
		private string linkText;

		public event LinkClickedEventHandler LinkClickedEvent;

		public BoxGridCell(int width, int height)
		{
			Size = new Size(width, height);
			Margin = new Padding(0);
			BorderStyle = BorderStyle.FixedSingle;
			AllowDrop = true;
			DoubleBuffered = true;
			LabelFont = Font;
			SetBackColor(this);
		}

		public int ID { get; set; }
		public bool Empty { get; set; }
		public Sample Sample { get; set; }

		/// <summary>
		/// Full path of the box the cell belongs to (hides Control.Location).
		/// </summary>
		public new string Location { get; set; }

		public string SubLocation { get; set; }
		public string CellIDText { get; set; }
		public string BookingStatusText { get; set; }

		/// <summary>
		/// Icon shown in the top right corner of a full cell.
		/// </summary>
		public Image CellFullImage { get; set; }

		public Font LabelFont { get; set; }

		public string LinkText
		{
			get { return linkText; }
			set
			{
				linkText = value;
				Cursor = string.IsNullOrEmpty(value) ? Cursors.Default : Cursors.Hand;
				Invalidate();
			}
		}

		public CellStatus Status
		{
			get { return status; }
			set { status = value; SetBackColor(this); }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; SetBackColor(this); }
		}

		/// <summary>
		/// Colours the cell from its selection and status.
		/// </summary>
		public static void SetBackColor(BoxGridCell cell)
		{
			if (cell.Selected)
				cell.BackColor = Color.LightSkyBlue;
			else if (cell.Status == CellStatus.Full)
				cell.BackColor = Color.FromArgb(192, 255, 192);
			else if (cell.Status == CellStatus.Occupied)
				cell.BackColor = Color.LightGray;
			else
				cell.BackColor = Color.White;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle area = ClientRectangle;
			TextFormatFlags centre = TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis;
			TextRenderer.DrawText(e.Graphics, CellIDText, LabelFont, area, ForeColor, TextFormatFlags.Left | TextFormatFlags.Top);
			TextRenderer.DrawText(e.Graphics, BookingStatusText, LabelFont, area, ForeColor, centre | TextFormatFlags.Bottom);
			if (!string.IsNullOrEmpty(LinkText))
			{
				using (Font linkFont = new Font(LabelFont, FontStyle.Underline))
					TextRenderer.DrawText(e.Graphics, LinkText, linkFont, area, Color.Blue, centre | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
			}
			if (CellFullImage != null)
				e.Graphics.DrawImage(CellFullImage, area.Right - CellFullImage.Width, 0);
		}

		/// <summary>
		/// A click on the link that did not start a drag opens the sample.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left || string.IsNullOrEmpty(LinkText) || LinkClickedEvent == null)
				return;
			// Only the link text opens the sample; elsewhere the click just selects the cell.
			Size size;
			using (Font linkFont = new Font(LabelFont, FontStyle.Underline))
				size = TextRenderer.MeasureText(LinkText, linkFont, ClientSize, TextFormatFlags.WordBreak);
			Rectangle link = new Rectangle((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
			if (link.Contains(e.Location))
				LinkClickedEvent(this);
		}

		/// <summary>
		/// A right click opens the grid's sample menu (Mono does not hand it on to the parent as Windows does).
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && ContextMenuStrip == null && Parent != null)
				ContextMenuStrip = Parent.ContextMenuStrip;
			base.OnMouseDown(e);
		}
	}
}
