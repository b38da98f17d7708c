/*
 * A fixed-size dialog that shows a beta-release notice in a centred label and closes itself when
 * its Ok button is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Summary description for beta.
	/// </summary>
	public class beta : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.IContainer components = null;

		public beta()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the short text the designer assigns, so it has to run after
			// InitializeComponent or the designer value would overwrite it.
			label37.Text = "This is a Beta version that is nearly ready for release.\n\nThis means the software may have a few problems or issues. Users should be aware and watch for any undesired behavior, problems, errors etc. Please report any such issues and possible steps to reproduce, to the PointBlank forums at www.shooting-forum.example";
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal; InitializeComponent never
			// assigns components here, so it stays null and only the base call does work.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label37 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(12, 9);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(268, 159);
			this.label37.TabIndex = 13;
			this.label37.Text = "This is a Beta v";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(108, 189);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 14;
			this.button1.Text = "Ok";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// beta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 229);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label37);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "beta";
			this.Text = "Beta Notice";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
