/*
 * Computes a bullet's sectional density from a typed weight and diameter. Each text box's change
 * handler parses its value and records whether it lies in range, and Calculate is enabled only
 * while both records hold. SetMetricMode should come before typing, because it does not recheck a
 * diameter already entered under the other mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Sectional density form. Bullet weight is grains in both modes; the diameter is inches, or
	/// millimetres in metric mode, and is converted to inches for the formula.
	/// </summary>
	public class CalcSD : System.Windows.Forms.Form
	{
		private bool bMetric;		// Metric mode??
		/// <summary>
		/// Both flags start false, so Calculate stays disabled until each box has held an in-range
		/// value.
		/// </summary>
		private bool bBW_Valid;
		private bool bDia_Valid;

		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.TextBox SD;
		private System.Windows.Forms.TextBox edDia;
		private System.Windows.Forms.TextBox edBw;
		private System.Windows.Forms.Label labelDia;
		private System.Windows.Forms.Label labelBW;
		private System.Windows.Forms.Label labelSD;
		private System.ComponentModel.Container components = null;

		public CalcSD()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set up Initial conditions
			bMetric = false;
			bBW_Valid = bDia_Valid = false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnReturn = new System.Windows.Forms.Button();
			this.btnCalc = new System.Windows.Forms.Button();
			this.SD = new System.Windows.Forms.TextBox();
			this.edDia = new System.Windows.Forms.TextBox();
			this.edBw = new System.Windows.Forms.TextBox();
			this.labelSD = new System.Windows.Forms.Label();
			this.labelDia = new System.Windows.Forms.Label();
			this.labelBW = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnReturn
			// 
			this.btnReturn.Location = new System.Drawing.Point(152, 152);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.TabIndex = 27;
			this.btnReturn.Text = "Close";
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// btnCalc
			// 
			this.btnCalc.Enabled = false;
			this.btnCalc.Location = new System.Drawing.Point(64, 152);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.TabIndex = 26;
			this.btnCalc.Text = "Calculate";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// SD
			// 
			this.SD.Location = new System.Drawing.Point(96, 112);
			this.SD.Name = "SD";
			this.SD.ReadOnly = true;
			this.SD.TabIndex = 24;
			this.SD.Text = "";
			// 
			// edDia
			// 
			this.edDia.Location = new System.Drawing.Point(150, 40);
			this.edDia.Name = "edDia";
			this.edDia.Size = new System.Drawing.Size(120, 20);
			this.edDia.TabIndex = 22;
			this.edDia.Text = "";
			this.edDia.TextChanged += new System.EventHandler(this.edDia_TextChanged);
			// 
			// edBw
			// 
			this.edBw.Location = new System.Drawing.Point(22, 40);
			this.edBw.Name = "edBw";
			this.edBw.Size = new System.Drawing.Size(120, 20);
			this.edBw.TabIndex = 20;
			this.edBw.Text = "";
			this.edBw.TextChanged += new System.EventHandler(this.edBw_TextChanged);
			// 
			// labelSD
			// 
			this.labelSD.Location = new System.Drawing.Point(80, 96);
			this.labelSD.Name = "labelSD";
			this.labelSD.Size = new System.Drawing.Size(132, 16);
			this.labelSD.TabIndex = 25;
			this.labelSD.Text = "Sectional Density";
			this.labelSD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelDia
			// 
			this.labelDia.Location = new System.Drawing.Point(150, 24);
			this.labelDia.Name = "labelDia";
			this.labelDia.Size = new System.Drawing.Size(120, 23);
			this.labelDia.TabIndex = 23;
			this.labelDia.Text = "Bullet Diameter";
			this.labelDia.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelBW
			// 
			this.labelBW.Location = new System.Drawing.Point(22, 24);
			this.labelBW.Name = "labelBW";
			this.labelBW.Size = new System.Drawing.Size(120, 23);
			this.labelBW.TabIndex = 21;
			this.labelBW.Text = "Bullet Weight";
			this.labelBW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CalcSD
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 198);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.SD);
			this.Controls.Add(this.edDia);
			this.Controls.Add(this.edBw);
			this.Controls.Add(this.labelSD);
			this.Controls.Add(this.labelDia);
			this.Controls.Add(this.labelBW);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcSD";
			this.Text = "Calculate Sectional Density";
			this.ResumeLayout(false);

		}
		#endregion

		public void SetMetricMode(bool b)
		{
			bMetric = b;

			// Only the diameter label depends on the mode; weight stays in grains.
			labelBW.Text = "Bullet Weight (grains)";
			if( bMetric )
				labelDia.Text = "Bullet Diameter (mm)";
			else
				labelDia.Text = "Bullet Diameter (in)";
		}

		private void btnReturn_Click(object sender, System.EventArgs e)
		{
			// Close us...
			Close();
		}

		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			double dia = Units.SafeStr2Double( edDia.Text, true );
			double bw = Units.SafeStr2Double( edBw.Text, true );

			// Convert to inches if is in metric mode
			if( bMetric )
				dia = Units.ConvertMM_to_In( dia );

			// Pounds of bullet per square inch of diameter, as CSlkReader computes it. Example:
			// 150 gr of .308 gives 150/7000 / (0.308 x 0.308) = 0.226.
			double sd = bw/7000.0 / ( dia * dia );

			SD.Text = String.Format("{0:0.000}", sd );
		}

		private void edBw_TextChanged(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBw.Text, true );
			bBW_Valid = true;

			// Accepted weights run from 1 to 900 grains; anything outside clears the flag.
			if( bw<1 || bw>900.0 )
				bBW_Valid = false;

			// Recomputed from both flags, so an edit in either box can enable or disable the
			// button.
			btnCalc.Enabled = bBW_Valid && bDia_Valid;
		}

		private void edDia_TextChanged(object sender, System.EventArgs e)
		{
			double dia = Units.SafeStr2Double( edDia.Text, true );
			if( bMetric )
				dia = Units.ConvertMM_to_In( dia );

			bDia_Valid = true;
			// The check is made in inches after any conversion, so in metric mode a typed 7.82 mm
			// becomes about 0.308 in and passes.
			if( dia<0.1 || dia>2.0 )
				bDia_Valid = false;

			// Mirrors the weight handler, so the button reflects whichever box was edited last
			// together with the other's stored flag.
			btnCalc.Enabled = bBW_Valid && bDia_Valid;
		}
	}
}
