/*
 * Lists the ControlTarget's mTargetInfo entries by name in the same order, so a list index is also
 * an index into mTargetInfo. Selecting an entry shows its centre and scale in the text boxes and
 * its image file zoomed into the picture box. Ok checks the scales, writes all four values into
 * the selected entry and clears cancelled. mChosen is set only by Ok, so read the Get methods only
 * when cancelled is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Picks the target image of a session and its calibration from the control's mTargetInfo.
	/// Centres are in bitmap pixels and scales in pixels per 0.01 inch. On Ok the matching
	/// CTargetInfo entry takes the edited values, so SetData and WriteXML see them.
	/// </summary>
	public class TargetChooser : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays true when the dialog is closed by Cancel, Escape or the title bar.
		/// </summary>
		public bool cancelled = true;

		private ControlTarget mTarget;
		private ControlTarget.CTargetInfo mChosen = null;

		private System.Windows.Forms.ListBox listTargets;
		private System.Windows.Forms.PictureBox pictureTarget;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox edCenterX;
		private System.Windows.Forms.TextBox edCenterY;
		private System.Windows.Forms.TextBox edScaleX;
		private System.Windows.Forms.TextBox edScaleY;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public TargetChooser(ControlTarget ctarg)
		{
			InitializeComponent();

			mTarget = ctarg;
			// Adding in list order keeps the list box aligned with mTargetInfo, which the handlers
			// rely on when they index it.
			foreach (ControlTarget.CTargetInfo ti in mTarget.mTargetInfo)
			{
				listTargets.Items.Add(ti.name);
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
			this.listTargets = new System.Windows.Forms.ListBox();
			this.pictureTarget = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.edCenterX = new System.Windows.Forms.TextBox();
			this.edCenterY = new System.Windows.Forms.TextBox();
			this.edScaleX = new System.Windows.Forms.TextBox();
			this.edScaleY = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureTarget)).BeginInit();
			this.SuspendLayout();
			// 
			// listTargets
			// 
			this.listTargets.Location = new System.Drawing.Point(8, 8);
			this.listTargets.Name = "listTargets";
			this.listTargets.Size = new System.Drawing.Size(160, 134);
			this.listTargets.TabIndex = 0;
			this.listTargets.SelectedIndexChanged += new System.EventHandler(this.listTargets_SelectedIndexChanged);
			// 
			// pictureTarget
			// 
			this.pictureTarget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureTarget.Location = new System.Drawing.Point(176, 8);
			this.pictureTarget.Name = "pictureTarget";
			this.pictureTarget.Size = new System.Drawing.Size(300, 300);
			this.pictureTarget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureTarget.TabIndex = 1;
			this.pictureTarget.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Center X";
			// 
			// edCenterX
			// 
			this.edCenterX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edCenterX.Location = new System.Drawing.Point(8, 168);
			this.edCenterX.Name = "edCenterX";
			this.edCenterX.Size = new System.Drawing.Size(76, 20);
			this.edCenterX.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(92, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Center Y";
			// 
			// edCenterY
			// 
			this.edCenterY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edCenterY.Location = new System.Drawing.Point(92, 168);
			this.edCenterY.Name = "edCenterY";
			this.edCenterY.Size = new System.Drawing.Size(76, 20);
			this.edCenterY.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(76, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Scale X";
			// 
			// edScaleX
			// 
			this.edScaleX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScaleX.Location = new System.Drawing.Point(8, 216);
			this.edScaleX.Name = "edScaleX";
			this.edScaleX.Size = new System.Drawing.Size(76, 20);
			this.edScaleX.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(92, 200);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Scale Y";
			// 
			// edScaleY
			// 
			this.edScaleY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScaleY.Location = new System.Drawing.Point(92, 216);
			this.edScaleY.Name = "edScaleY";
			this.edScaleY.Size = new System.Drawing.Size(76, 20);
			this.edScaleY.TabIndex = 9;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(8, 285);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(76, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(92, 285);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			// 
			// TargetChooser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(484, 316);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.edScaleY);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.edScaleX);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.edCenterY);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.edCenterX);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureTarget);
			this.Controls.Add(this.listTargets);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TargetChooser";
			this.Text = "Choose Target";
			((System.ComponentModel.ISupportInitialize)(this.pictureTarget)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Preselects the session's current image. An image with no calibration yet gets an
		/// entry centred on the bitmap with scale 1, as ControlTarget.SetData assumes for it.
		/// </summary>
		public void SetTargetName(string name)
		{
			// The match is on the whole string, compared exactly; the name is also the file path
			// that Bitmap opens.
			int idx = listTargets.Items.IndexOf(name);
			if (idx < 0)
			{
				ControlTarget.CTargetInfo ti = new ControlTarget.CTargetInfo();
				ti.name = name;
				ti.ScaleX = 1;
				ti.ScaleY = 1;
				// The image is opened only to read its size and is disposed at once. An 800 by 600
				// image gives a centre of 400, 300; integer division makes a width of 801 give 400
				// as well.
				using (Bitmap bmp = new Bitmap(name))
				{
					ti.CenterX = bmp.Width / 2;
					ti.CenterY = bmp.Height / 2;
				}
				mTarget.mTargetInfo.Add(ti);
				// Appending to both lists keeps the indices aligned; Add returns the new item's
				// index.
				idx = listTargets.Items.Add(name);
			}
			// Setting SelectedIndex raises SelectedIndexChanged, which fills the fields and shows
			// the image.
			listTargets.SelectedIndex = idx;
		}

		public string GetTargetName()
		{
			return mChosen.name;
		}

		public float GetTargetXCenter()
		{
			return mChosen.CenterX;
		}

		public float GetTargetYCenter()
		{
			return mChosen.CenterY;
		}

		public float GetTargetXScale()
		{
			return mChosen.ScaleX;
		}

		public float GetTargetYScale()
		{
			return mChosen.ScaleY;
		}

		private void listTargets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listTargets.SelectedIndex < 0)
				return;

			ControlTarget.CTargetInfo ti = (ControlTarget.CTargetInfo)mTarget.mTargetInfo[listTargets.SelectedIndex];
			edCenterX.Text = ti.CenterX.ToString();
			edCenterY.Text = ti.CenterY.ToString();
			edScaleX.Text = ti.ScaleX.ToString();
			edScaleY.Text = ti.ScaleY.ToString();

			// The old image is disposed before it is replaced, because a Bitmap made from a file
			// keeps that file open while it lives.
			if (pictureTarget.Image != null)
				pictureTarget.Image.Dispose();
			pictureTarget.Image = new Bitmap(ti.name);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, Ok does nothing and the dialog stays open.
			if (listTargets.SelectedIndex < 0)
				return;

			// A scale that is empty, not a number or not positive keeps the dialog open.
			float scaleX = (float)Units.SafeStr2Double(edScaleX.Text, true);
			float scaleY = (float)Units.SafeStr2Double(edScaleY.Text, true);
			if (scaleX <= 0 || scaleY <= 0)
				return;

			// CTargetInfo is a reference type, so these writes change the entry held in
			// mTargetInfo itself. The centres are stored without any range check.
			mChosen = (ControlTarget.CTargetInfo)mTarget.mTargetInfo[listTargets.SelectedIndex];
			mChosen.CenterX = (float)Units.SafeStr2Double(edCenterX.Text, true);
			mChosen.CenterY = (float)Units.SafeStr2Double(edCenterY.Text, true);
			mChosen.ScaleX = scaleX;
			mChosen.ScaleY = scaleY;

			cancelled = false;
			Close();
		}
	}
}
