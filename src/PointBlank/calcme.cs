/*
 * Computes a bullet's muzzle energy from its weight in grains and its muzzle velocity. The two
 * text-changed handlers each re-check their own field into a flag and enable Calculate only when
 * both flags are true. Calculate converts an m/s velocity to fps, computes foot-pounds, and
 * converts the result to joules in metric mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	public class CalcME : System.Windows.Forms.Form
	{
		private bool bMetric;		// Metric mode??
		private bool bMV_Valid;
		private bool bMW_Valid;

		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.TextBox Energy;
		private System.Windows.Forms.TextBox edMV;
		private System.Windows.Forms.TextBox edBw;
		private System.Windows.Forms.Label labelMV;
		private System.Windows.Forms.Label labelBW;
		private System.Windows.Forms.Label labelEnergy;
		private System.ComponentModel.Container components = null;

		public CalcME()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set up Initial conditions
			bMetric = false;
			bMV_Valid = bMW_Valid = false;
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
			this.Energy = new System.Windows.Forms.TextBox();
			this.edMV = new System.Windows.Forms.TextBox();
			this.edBw = new System.Windows.Forms.TextBox();
			this.labelEnergy = new System.Windows.Forms.Label();
			this.labelMV = new System.Windows.Forms.Label();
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
			// Energy
			// 
			this.Energy.Location = new System.Drawing.Point(96, 112);
			this.Energy.Name = "Energy";
			this.Energy.ReadOnly = true;
			this.Energy.TabIndex = 24;
			this.Energy.Text = "";
			// 
			// edMV
			// 
			this.edMV.Location = new System.Drawing.Point(150, 40);
			this.edMV.Name = "edMV";
			this.edMV.Size = new System.Drawing.Size(120, 20);
			this.edMV.TabIndex = 22;
			this.edMV.Text = "";
			this.edMV.TextChanged += new System.EventHandler(this.edMV_TextChanged);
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
			// labelEnergy
			// 
			this.labelEnergy.Location = new System.Drawing.Point(96, 96);
			this.labelEnergy.Name = "labelEnergy";
			this.labelEnergy.TabIndex = 25;
			this.labelEnergy.Text = "Energy";
			this.labelEnergy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelMV
			// 
			this.labelMV.Location = new System.Drawing.Point(150, 24);
			this.labelMV.Name = "labelMV";
			this.labelMV.Size = new System.Drawing.Size(120, 23);
			this.labelMV.TabIndex = 23;
			this.labelMV.Text = "Muzzle Velocity";
			this.labelMV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			// CalcME
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 198);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.Energy);
			this.Controls.Add(this.edMV);
			this.Controls.Add(this.edBw);
			this.Controls.Add(this.labelEnergy);
			this.Controls.Add(this.labelMV);
			this.Controls.Add(this.labelBW);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcME";
			this.Text = "Calculate Muzzle Energy";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Weight stays in grains in both modes; the metric flag also selects the m/s-to-fps
		/// conversion in the handlers and in btnCalc_Click.
		/// </summary>
		public void SetMetricMode(bool b)
		{
			bMetric = b;

			labelBW.Text = "Bullet Weight (grains)";
			if( bMetric )
			{
				labelMV.Text = "Muzzle Velocity (M/s)";
				labelEnergy.Text = "Energy (J)";
			}
			else
			{
				labelMV.Text = "Muzzle Velocity (Ft/s)";
				labelEnergy.Text = "Energy (FPE)";
			}
		}

		private void btnReturn_Click(object sender, System.EventArgs e)
		{
			// Close us...
			Close();
		}

		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			double mv = Units.SafeStr2Double( edMV.Text, true );
			double bw = Units.SafeStr2Double( edBw.Text, true );
			double energy;

			// Convert to Fps if is in metric mode
			if( bMetric )
				mv = Units.ConvertMs_Fps( mv );

			// Kinetic energy in ft-lbf: grains/7000 gives pounds, and v²/(2·32.16) applies gravity
			// in ft/s². For example, 150 gr at 3000 fps gives 0.021429 × 139925 ≈ 2998.4.
			energy = bw/7000.0 * ( (mv * mv) / (2.0 * 32.16) );

			if( bMetric )
				energy = Units.ConvertFPE_Joules( energy );

			// Shown to five decimal places.
			Energy.Text = String.Format("{0:0.00000}", energy );
		}

		/// <summary>
		/// A flag is re-evaluated only when its own field changes, and enablement is recomputed
		/// from both flags on every edit.
		/// </summary>
		private void edBw_TextChanged(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBw.Text, true );
			bMW_Valid = true;

			if( bw<1 || bw>900.0 )
				bMW_Valid = false;

			if( bMV_Valid && bMW_Valid )
				btnCalc.Enabled = true;
			else
				btnCalc.Enabled = false;
		}

		private void edMV_TextChanged(object sender, System.EventArgs e)
		{
			double mv = Units.SafeStr2Double( edMV.Text, true );
			// Converted before the range check, so 500 to 5000 is always in fps.
			if( bMetric )
				mv = Units.ConvertMs_Fps( mv );

			bMV_Valid = true;
			if( mv<500.0 || mv>5000.0 )
				bMV_Valid = false;

			if( bMV_Valid && bMW_Valid )
				btnCalc.Enabled = true;
			else
				btnCalc.Enabled = false;
		}
	}
}
