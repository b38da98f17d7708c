/*
 * A one-field dialog that returns the typed velocity as raw text. Ok, or Enter through
 * AcceptButton, clears bCancelled and closes; Cancel and Escape close it through DialogResult and
 * leave the flag true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Asks for the velocity of a shot added on the target image, in the units shown on screen.
	/// bCancelled stays true unless Ok closed the dialog.
	/// </summary>
	public class TargetShotVelocity : System.Windows.Forms.Form
	{
		public bool bCancelled = true;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edVelocity;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public TargetShotVelocity()
		{
			InitializeComponent();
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
			this.edVelocity = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Shot Velocity";
			// 
			// edVelocity
			// 
			this.edVelocity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edVelocity.Location = new System.Drawing.Point(8, 24);
			this.edVelocity.Name = "edVelocity";
			this.edVelocity.Size = new System.Drawing.Size(176, 20);
			this.edVelocity.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(8, 56);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(104, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// TargetShotVelocity
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(192, 88);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.edVelocity);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TargetShotVelocity";
			this.Text = "Add Shot";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The text comes back as typed, even if it is empty or not a number; nothing here parses
		/// it.
		/// </summary>
		public string GetVelocity()
		{
			return edVelocity.Text;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The flag is set before Close, so it is already false when the caller's ShowDialog
			// returns.
			bCancelled = false;
			Close();
		}
	}
}
