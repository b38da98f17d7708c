/*
 * Fills the list from the caller's ArrayList in the same order, so a list index maps straight back
 * to its calDesc entry. Each row shows the diameter, then the name. Ok or a double-click copies
 * the chosen entry's name and diameter into the fields that the getters return.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Lists the calibers read from calibers.slk for picking one. A pick closes the dialog with
	/// DialogResult.OK; closing it any other way leaves GetCalName and GetDiameter empty.
	/// </summary>
	public class ChooseCaliber : System.Windows.Forms.Form
	{
		private ArrayList mCalibers;
		private string mCalName = "";
		private string mDiameter = "";

		private System.Windows.Forms.Label mInfo;
		private System.Windows.Forms.ListBox listCalibers;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public ChooseCaliber(ArrayList calibers)
		{
			InitializeComponent();

			mCalibers = calibers;
			// Every element must be a CPointBlank.calDesc, or the cast in this foreach throws
			// InvalidCastException.
			foreach (CPointBlank.calDesc c in mCalibers)
			{
				listCalibers.Items.Add(c.dia + "   " + c.name);
			}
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mInfo = new System.Windows.Forms.Label();
			this.listCalibers = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mInfo
			// 
			this.mInfo.Location = new System.Drawing.Point(8, 8);
			this.mInfo.Name = "mInfo";
			this.mInfo.Size = new System.Drawing.Size(336, 48);
			this.mInfo.TabIndex = 0;
			this.mInfo.Text = "Select the Caliber";
			// 
			// listCalibers
			// 
			this.listCalibers.Location = new System.Drawing.Point(8, 64);
			this.listCalibers.Name = "listCalibers";
			this.listCalibers.Size = new System.Drawing.Size(336, 264);
			this.listCalibers.TabIndex = 1;
			this.listCalibers.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(88, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ChooseCaliber
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 368);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listCalibers);
			this.Controls.Add(this.mInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseCaliber";
			this.Text = "Choose Caliber";
			this.ResumeLayout(false);

		}
		#endregion

		public void SetInfoText(string text)
		{
			mInfo.Text = text;
		}

		public string GetCalName()
		{
			return mCalName;
		}

		public string GetDiameter()
		{
			return mDiameter;
		}

		/// <summary>
		/// With nothing selected the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (listCalibers.SelectedIndex < 0)
				return;

			CPointBlank.calDesc c = (CPointBlank.calDesc)mCalibers[listCalibers.SelectedIndex];
			mCalName = c.name;
			mDiameter = c.dia;
			// Setting DialogResult on a modal form closes it, so no Close call is needed.
			DialogResult = DialogResult.OK;
		}
	}
}
