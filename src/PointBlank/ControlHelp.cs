/*
 * Fills a read-only, borderless, multi-line text box with fixed usage text when the control is
 * built; nothing here changes the text afterwards. The title label and the text box are laid out
 * by InitializeComponent, and the text box is anchored on all four sides, so it grows and shrinks
 * with the pane and scrolls vertically when the text is longer than it.
 */
using System;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Right-hand pane shown for the root node, for no selection and from the Help menu.
	/// </summary>
	public class ControlHelp : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox mHelpText;
		private System.ComponentModel.Container components = null;

		public ControlHelp()
		{
			InitializeComponent();

			// A multi-line TextBox breaks lines only at "\r\n", which Environment.NewLine gives on
			// Windows; a bare "\n" would not start a new line.
			string nl = System.Environment.NewLine;
			// Each paragraph ends with two line breaks, which leaves a blank line between
			// paragraphs.
			mHelpText.Text =
				"The tree on the left holds your calibers, the firearms under each caliber, the loads under each firearm and the target sessions under each load." + nl + nl +
				"Select an item in the tree to view and edit it in this pane. Changes are kept when another item is selected, and saved with Misc - Save Current Data (Ctrl+S) or when PointBlank closes." + nl + nl +
				"The New and Delete buttons below the tree change with the selected item: select the Database root or a caliber to add a firearm, a firearm to add a load, and a load to add a target session. A selected target offers Compare, to view several sessions together." + nl + nl +
				"Right-click a firearm, load or target to duplicate it; right-click a load to import pasted target data. Loads can be dragged onto another firearm, and targets onto another load." + nl + nl +
				"On a target, right-click the image to add a shot at that spot; select a shot in the list to edit or delete it, and untick it to leave it out of the statistics." + nl + nl +
				"The Ballistics menu opens the ballistics calculator, which covers the tree. To copy a firearm, load or target into one of its ten charts, choose Load Database, select the item in the tree, then choose Ballistics and pick the chart. Enter or check the values and press Compute for the trajectory table, graphs, point blank ranges and sight adjustment table. Load Database returns to this view.";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// ScrollBars.Vertical keeps the vertical bar shown at all times, and the text wraps at the
		/// box edge because WordWrap keeps its default of true.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.mHelpText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(8, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(400, 24);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Using PointBlank";
			// 
			// mHelpText
			// 
			this.mHelpText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mHelpText.BackColor = System.Drawing.SystemColors.Window;
			this.mHelpText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mHelpText.Location = new System.Drawing.Point(8, 40);
			this.mHelpText.Multiline = true;
			this.mHelpText.Name = "mHelpText";
			this.mHelpText.ReadOnly = true;
			this.mHelpText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.mHelpText.Size = new System.Drawing.Size(584, 490);
			this.mHelpText.TabIndex = 1;
			this.mHelpText.TabStop = false;
			// 
			// ControlHelp
			// 
			this.Controls.Add(this.mHelpText);
			this.Controls.Add(this.labelTitle);
			this.Name = "ControlHelp";
			this.Size = new System.Drawing.Size(602, 541);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
