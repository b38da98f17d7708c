/*
 * Computes a Taylor knock-out value from three text fields. Each TextChanged handler parses its
 * field again, converts metric input to inches or fps, checks the range and sets its own flag.
 * Calculate is enabled only while all three flags hold. The button handler parses and converts the
 * fields again before it applies the formula. Flags set before a SetMetricMode call are not
 * checked again when the mode changes, so the mode is set before any field is edited.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Taylor knock-out form. Bullet weight is grains in both modes; velocity is fps or m/s and
	/// the diameter inches or millimetres, converted to fps and inches for the formula.
	/// </summary>
	public class CalcTKO : System.Windows.Forms.Form
	{
		private bool bMetric;		// Metric mode??
		/// <summary>
		/// Each flag belongs to one field's TextChanged handler.
		/// </summary>
		private bool bBW_Valid;
		private bool bDia_Valid;
		private bool bMV_Valid;

		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.TextBox TKO;
		private System.Windows.Forms.TextBox edMV;
		private System.Windows.Forms.Label labelMV;
		private System.Windows.Forms.TextBox edDia;
		private System.Windows.Forms.TextBox edBw;
		private System.Windows.Forms.Label labelDia;
		private System.Windows.Forms.Label labelBW;
		private System.Windows.Forms.Label labelTKO;
		private System.ComponentModel.Container components = null;

		public CalcTKO()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set up Initial conditions
			bMetric = false;
			// All three flags start false, so Calculate stays disabled until every field has held
			// a value in range.
			bBW_Valid = bDia_Valid = bMV_Valid = false;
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
			this.TKO = new System.Windows.Forms.TextBox();
			this.edMV = new System.Windows.Forms.TextBox();
			this.labelMV = new System.Windows.Forms.Label();
			this.edDia = new System.Windows.Forms.TextBox();
			this.edBw = new System.Windows.Forms.TextBox();
			this.labelTKO = new System.Windows.Forms.Label();
			this.labelDia = new System.Windows.Forms.Label();
			this.labelBW = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnReturn
			// 
			this.btnReturn.Location = new System.Drawing.Point(152, 200);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.TabIndex = 27;
			this.btnReturn.Text = "Close";
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// btnCalc
			// 
			this.btnCalc.Enabled = false;
			this.btnCalc.Location = new System.Drawing.Point(64, 200);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.TabIndex = 26;
			this.btnCalc.Text = "Calculate";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// TKO
			// 
			this.TKO.Location = new System.Drawing.Point(96, 160);
			this.TKO.Name = "TKO";
			this.TKO.ReadOnly = true;
			this.TKO.TabIndex = 24;
			this.TKO.Text = "";
			// 
			// edMV
			// 
			this.edMV.Location = new System.Drawing.Point(86, 96);
			this.edMV.Name = "edMV";
			this.edMV.Size = new System.Drawing.Size(120, 20);
			this.edMV.TabIndex = 23;
			this.edMV.Text = "";
			this.edMV.TextChanged += new System.EventHandler(this.edMV_TextChanged);
			// 
			// labelMV
			// 
			this.labelMV.Location = new System.Drawing.Point(86, 80);
			this.labelMV.Name = "labelMV";
			this.labelMV.Size = new System.Drawing.Size(120, 23);
			this.labelMV.TabIndex = 28;
			this.labelMV.Text = "Muzzle Velocity";
			this.labelMV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			// labelTKO
			// 
			this.labelTKO.Location = new System.Drawing.Point(80, 144);
			this.labelTKO.Name = "labelTKO";
			this.labelTKO.Size = new System.Drawing.Size(132, 16);
			this.labelTKO.TabIndex = 25;
			this.labelTKO.Text = "TKO Factor";
			this.labelTKO.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			// CalcTKO
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 238);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.TKO);
			this.Controls.Add(this.edMV);
			this.Controls.Add(this.labelMV);
			this.Controls.Add(this.edDia);
			this.Controls.Add(this.edBw);
			this.Controls.Add(this.labelTKO);
			this.Controls.Add(this.labelDia);
			this.Controls.Add(this.labelBW);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcTKO";
			this.Text = "Calculate Taylor Knock Out";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the labels change here; text already typed keeps its value and is read in the new
		/// units.
		/// </summary>
		public void SetMetricMode(bool b)
		{
			bMetric = b;

			// Weight stays in grains.
			labelBW.Text = "Bullet Weight (grains)";
			if( bMetric )
			{
				labelDia.Text = "Bullet Diameter (mm)";
				labelMV.Text = "Muzzle Velocity (M/s)";
			}
			else
			{
				labelDia.Text = "Bullet Diameter (in)";
				labelMV.Text = "Muzzle Velocity (Ft/s)";
			}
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
			double mv = Units.SafeStr2Double( edMV.Text, true );

			// Convert to inches and Fps if is in metric mode
			if( bMetric )
			{
				// After this conversion the formula always works in inches and fps, the same units
				// the range checks use.
				dia = Units.ConvertMM_to_In( dia );
				mv = Units.ConvertMs_Fps( mv );
			}

			// Example: 150 gr at 2800 fps of .308 gives 150 x 2800 x 0.308 / 7000 = 18.48.
			double tko = bw * mv * dia / 7000.0;

			// Rounds to two decimals, for example "18.48".
			TKO.Text = String.Format("{0:0.00}", tko );
		}

		private void edBw_TextChanged(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBw.Text, true );
			bBW_Valid = true;

			// Weights from 1 to 900 grains, both ends included, are accepted.
			if( bw<1 || bw>900.0 )
				bBW_Valid = false;

			// All three flags are combined on every change, so one field going out of range
			// disables the button again.
			btnCalc.Enabled = bBW_Valid && bDia_Valid && bMV_Valid;
		}

		private void edDia_TextChanged(object sender, System.EventArgs e)
		{
			double dia = Units.SafeStr2Double( edDia.Text, true );
			if( bMetric )
				dia = Units.ConvertMM_to_In( dia );

			bDia_Valid = true;
			// The check runs after conversion, so a millimetre entry must fall within the same 0.1
			// to 2.0 inch limits.
			if( dia<0.1 || dia>2.0 )
				bDia_Valid = false;

			btnCalc.Enabled = bBW_Valid && bDia_Valid && bMV_Valid;
		}

		private void edMV_TextChanged(object sender, System.EventArgs e)
		{
			double mv = Units.SafeStr2Double( edMV.Text, true );
			if( bMetric )
				mv = Units.ConvertMs_Fps( mv );

			bMV_Valid = true;
			// Velocities from 500 to 5000 fps are accepted; an m/s entry is converted before the
			// check.
			if( mv<500.0 || mv>5000.0 )
				bMV_Valid = false;

			btnCalc.Enabled = bBW_Valid && bDia_Valid && bMV_Valid;
		}
	}
}
