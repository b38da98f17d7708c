/*
 * Shows a borderless, screen-centred window with a fixed title, a status line and a progress bar.
 * Callers can change what it shows only through UpdateProgress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Start-up splash. The constructor of CPointBlank shows it and reports each loading step.
	/// </summary>
	public class CLoading : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.ComponentModel.Container components = null;

		public CLoading()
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
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(8, 16);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(304, 32);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "PointBlank Ballistics";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(8, 64);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(304, 16);
			this.labelStatus.TabIndex = 1;
			this.labelStatus.Text = "";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 88);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(304, 20);
			this.progressBar.TabIndex = 2;
			// 
			// CLoading
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 124);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CLoading";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Loading";
			this.ResumeLayout(false);

		}
		#endregion

		public void UpdateProgress(string status, int percent)
		{
			labelStatus.Text = status;
			// The bar keeps its default range of 0 to 100, and ProgressBar rejects a value outside
			// that range with an ArgumentException.
			progressBar.Value = percent;
		}
	}
}
