/*
 * Fills a ten-slot chart list with captions that the caller supplies through SetIndexName before
 * showing the dialog. After the dialog closes, the caller reads the outcome from DoCopy and
 * GetSelectedIdx.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Asks which of the ten ballistics charts the selected tree item is copied into. DoCopy is
	/// true only when Ok confirmed a chart.
	/// </summary>
	public class BalliVarIndexSelect : System.Windows.Forms.Form
	{
		private bool bDoCopy = false;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listCharts;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public BalliVarIndexSelect()
		{
			InitializeComponent();

			// The list starts as ten blank slots so that SetIndexName can replace indexes 0 to 9
			// in place; any other index throws ArgumentOutOfRangeException.
			for (int i = 0; i < 10; i++)
			{
				listCharts.Items.Add("");
			}
			listCharts.SelectedIndex = 0;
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
			this.label1 = new System.Windows.Forms.Label();
			this.listCharts = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Copy the selected item into which chart?";
			// 
			// listCharts
			// 
			this.listCharts.Location = new System.Drawing.Point(8, 40);
			this.listCharts.Name = "listCharts";
			this.listCharts.Size = new System.Drawing.Size(216, 147);
			this.listCharts.TabIndex = 1;
			this.listCharts.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(24, 196);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Copy";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(128, 196);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// BalliVarIndexSelect
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(232, 228);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listCharts);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BalliVarIndexSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Chart";
			this.ResumeLayout(false);

		}
		#endregion

		public void SetIndexName(int i, string name)
		{
			// Example: index 2 with the name "Deer" shows as "3: Deer".
			listCharts.Items[i] = (i + 1).ToString() + ": " + name;
		}

		public bool DoCopy()
		{
			return bDoCopy;
		}

		public int GetSelectedIdx()
		{
			return listCharts.SelectedIndex;
		}

		/// <summary>
		/// Double-clicking the list also runs this handler. Cancel closes the form through its
		/// DialogResult without passing here, so bDoCopy stays false.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (listCharts.SelectedIndex < 0)
				return;

			bDoCopy = true;
			Close();
		}
	}
}
