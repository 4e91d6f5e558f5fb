/*
 * Builds a location tree from LocationManager's list, optionally without the disposal location,
 * joins each node to its parent by ID, sorts the tree and selects ExpandToLocation when it is in
 * the tree. Each selection change runs EnableSave, which enables OK or, in MoveLocation mode,
 * shows the error label for a refused node. OK, or a double-click while OK is enabled, reloads the
 * chosen location into SelectedLocation and closes the dialog. The public properties are read in
 * Load, so they must be set before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// Picks a location from a tree built like the main window's. In MoveLocation mode the moving
	/// location and everything under it cannot be chosen.
	/// </summary>
	public partial class frmLocationSelector : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblCurrentPath;
		private TreeView treLocations;
		private Label lblError;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmLocationSelector()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only MoveLocation changes behaviour here, through IsInMovingLocation.
		/// </summary>
		public LocationSelectorMode Mode { get; set; }

		/// <summary>
		/// Selected and scrolled into view when the tree opens.
		/// </summary>
		public Location ExpandToLocation { get; set; }

		/// <summary>
		/// In MoveLocation mode, the location being moved.
		/// </summary>
		public Location LocationToMove { get; set; }

		/// <summary>
		/// Shown above the tree when given.
		/// </summary>
		public string CurrentPath { get; set; }

		/// <summary>
		/// When false, the disposal location and anything under it are left out of the tree.
		/// </summary>
		public bool ShowDisposed { get; set; }

		/// <summary>
		/// The chosen location, reloaded in full so that a box brings its free sub-locations. Set
		/// only when the dialog closes with OK.
		/// </summary>
		public Location SelectedLocation { get; private set; }

		private void frmLocationSelector_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			if (!String.IsNullOrEmpty(CurrentPath))
			{
				lblCurrentPath.Text = Translator.GetString("CURRENT_LOCATION", "Current location") + ": " + CurrentPath;
			}
			lblCurrentPath.Visible = !String.IsNullOrEmpty(CurrentPath);

			FillLocationTree();
			// Called directly so that OK and the error label match the first selection. With
			// nothing selected, OK stays disabled.
			EnableSave(this, null);
		}

		private void Translate()
		{
			// For en-GB the designer text is kept as it is.
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("SELECT_LOCATION", lblTitle);
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void FillLocationTree()
		{
			treLocations.BeginUpdate();
			treLocations.Nodes.Clear();
			treLocations.ImageList = LocationManager.GetImageList();

			// Nodes are made first and joined to their parents afterwards, so the list order does
			// not matter. A node whose parent was left out (the disposal location's contents) is
			// never joined to the tree.
			Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();
			LocationList locations = LocationManager.GetList() ?? new LocationList();
			foreach (Location loc in locations)
			{
				if (loc.Type == LocationType.Disposed && !ShowDisposed) continue;

				// The image index is the LocationType value, so the image list from
				// LocationManager must follow that order.
				TreeNode node = new TreeNode(loc.Name, (int)loc.Type, (int)loc.Type);
				node.Name = loc.ID.ToString();
				node.Tag = loc;
				if (!String.IsNullOrEmpty(loc.ExternalRef))
				{
					node.ToolTipText = Translator.GetString("EXTERNAL_REF", "External reference", "", ": ") + loc.ExternalRef;
				}
				// The indexer is used, so a repeated ID replaces the earlier node instead of
				// throwing.
				nodes[loc.ID] = node;
			}
			foreach (TreeNode node in nodes.Values)
			{
				Location loc = (Location)node.Tag;
				TreeNode parentNode;
				// Base locations become roots. Other locations are joined only when their parent
				// node exists.
				if (loc.IsBase) treLocations.Nodes.Add(node);
				else if (nodes.TryGetValue(loc.ParentID, out parentNode)) parentNode.Nodes.Add(node);
			}

			foreach (TreeNode baseNode in treLocations.Nodes)
			{
				baseNode.Expand();
			}
			treLocations.TreeViewNodeSorter = new Common.AlphanumLocationNodeSorter();
			TreeNode expandNode;
			// The TreeView check skips a node that was never joined to the tree, so it cannot be
			// selected.
			if (ExpandToLocation != null && nodes.TryGetValue(ExpandToLocation.ID, out expandNode) && expandNode.TreeView != null)
			{
				treLocations.SelectedNode = expandNode;
				expandNode.EnsureVisible();
			}
			treLocations.EndUpdate();
		}

		/// <summary>
		/// True when the node is the moving location or lies under it.
		/// </summary>
		private bool IsInMovingLocation(TreeNode node)
		{
			if (Mode != LocationSelectorMode.MoveLocation || LocationToMove == null) return false;

			// The walk goes up through the parents. For example, when location 5 is moving, a node
			// with ID 9 whose parent is 5 is refused at its second step.
			for (TreeNode n = node; n != null; n = n.Parent)
			{
				if (((Location)n.Tag).ID == LocationToMove.ID) return true;
			}
			return false;
		}

		private void EnableSave(object sender, TreeViewEventArgs e)
		{
			TreeNode node = treLocations.SelectedNode;
			// A refusal is only possible in MoveLocation mode, because IsInMovingLocation returns
			// false in every other mode.
			bool refused = (node != null && IsInMovingLocation(node));

			lblError.Visible = refused;
			cmdOK.Enabled = (node != null && !refused);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			TreeNode node = treLocations.SelectedNode;
			if (node == null || IsInMovingLocation(node)) return;

			Location loc = (Location)node.Tag;
			// If the reload returns null, the location held in the node is used instead.
			SelectedLocation = LocationManager.GetSingle(loc.ID) ?? loc;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void treLocations_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A double-click runs the same checks as OK, and only when OK is enabled.
			if (cmdOK.Enabled) cmdOK_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.lblCurrentPath = new Label();
			this.treLocations = new TreeView();
			this.lblError = new Label();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Select location";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblCurrentPath, treLocations, lblError
			//
			this.lblCurrentPath.AutoSize = true;
			this.lblCurrentPath.Name = "lblCurrentPath";
			this.treLocations.Dock = DockStyle.Fill;
			this.treLocations.HideSelection = false;
			this.treLocations.Name = "treLocations";
			this.treLocations.ShowNodeToolTips = true;
			this.treLocations.AfterSelect += new TreeViewEventHandler(this.EnableSave);
			this.treLocations.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treLocations_NodeMouseDoubleClick);
			this.lblError.AutoSize = true;
			this.lblError.ForeColor = Color.Red;
			this.lblError.Name = "lblError";
			this.lblError.Text = "A location cannot be moved into itself or into one of its sub-locations.";
			this.lblError.Visible = false;
			//
			// flpButtons
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblCurrentPath, 0, 0);
			this.tlpMain.Controls.Add(this.treLocations, 0, 1);
			this.tlpMain.Controls.Add(this.lblError, 0, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 3);
			//
			// frmLocationSelector
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(400, 500);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmLocationSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmLocationSelector_Load);
			this.ResumeLayout(false);
		}
	}
}
