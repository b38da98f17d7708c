/*
 * The caller sets the title, label, range and starting text. Each text change parses the text and
 * enables Ok only when the value lies within mMin to mMax, bounds included. Ok sets bValid and
 * closes, and GetVal returns the last parsed value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Asks for one number within a range, for the default ballistics variables. Ok is usable
	/// only while the text is a number inside the range, and IsValid is true only after Ok.
	/// </summary>
	public class UnitQueryForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both bounds start at 0, so without SetRanges only 0 is accepted.
		/// </summary>
		private double mMin = 0;
		private double mMax = 0;
		private double mValue = 0;
		private bool bValid = false;

		private System.Windows.Forms.Label mLabel;
		private System.Windows.Forms.TextBox edValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public UnitQueryForm()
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
			this.mLabel = new System.Windows.Forms.Label();
			this.edValue = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mLabel
			// 
			this.mLabel.Location = new System.Drawing.Point(8, 8);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(216, 16);
			this.mLabel.TabIndex = 0;
			// 
			// edValue
			// 
			this.edValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edValue.Location = new System.Drawing.Point(8, 24);
			this.edValue.Name = "edValue";
			this.edValue.Size = new System.Drawing.Size(216, 20);
			this.edValue.TabIndex = 1;
			this.edValue.TextChanged += new System.EventHandler(this.edValue_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(24, 56);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(128, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// UnitQueryForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(232, 88);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.edValue);
			this.Controls.Add(this.mLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UnitQueryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		public void SetWindowName(string name)
		{
			Text = name;
		}

		public void SetLabelName(string name)
		{
			mLabel.Text = name;
		}

		/// <summary>
		/// Call this before SetValue: setting the text raises TextChanged, which checks the value
		/// against the range held at that moment.
		/// </summary>
		public void SetRanges(double min, double max)
		{
			mMin = min;
			mMax = max;
		}

		public void SetValue(string text)
		{
			edValue.Text = text;
		}

		public bool IsValid()
		{
			return bValid;
		}

		public double GetVal()
		{
			return mValue;
		}

		private void edValue_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text disables Ok without parsing, and mValue keeps its previous value.
			bool valid = edValue.Text.Length > 0;
			if (valid)
				mValue = Units.ManualParseToFloat(edValue.Text, ref valid);

			// With a range of 0 to 100, "100" enables Ok and "100.5" disables it; text that fails
			// to parse leaves valid false and disables Ok whatever mValue holds.
			btnOK.Enabled = valid && mValue >= mMin && mValue <= mMax;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bValid = true;
			Close();
		}
	}
}
