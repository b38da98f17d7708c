/*
 * Computes free-recoil energy and velocity of a gun from bullet weight, bullet velocity, powder
 * weight and gun weight. Each of the four text-changed handlers re-checks its field into an Ok
 * flag, disables Calculate, and re-enables it only when all four flags are true. Calculate
 * converts metric velocity and gun weight to imperial, works out momentum, recoil velocity and
 * energy, then converts both results back in metric mode. Bullet and powder weights are in grains
 * in both modes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	public class CalcRecoil : System.Windows.Forms.Form
	{
		// Private members
		private bool bMetric;		// If true in metric mode..
		/// <summary>
		/// Validity flags, one per input, all false until each field has been edited into range.
		/// </summary>
		private bool bBW_Ok;
		private bool bBV_Ok;
		private bool bPW_Ok;
		private bool bGW_Ok;

		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.TextBox edBV;
		private System.Windows.Forms.TextBox edBW;
		private System.Windows.Forms.Label labelBV;
		private System.Windows.Forms.Label labelBW;
		private System.Windows.Forms.TextBox edGW;
		private System.Windows.Forms.TextBox edPW;
		private System.Windows.Forms.Label labelGW;
		private System.Windows.Forms.Label labelPW;
		private System.Windows.Forms.TextBox edRV;
		private System.Windows.Forms.TextBox edRE;
		private System.Windows.Forms.Label labelRV;
		private System.Windows.Forms.Label labelRE;
		private System.ComponentModel.Container components = null;

		public CalcRecoil()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setup base conditions
			bMetric = false;	// Imperial Units
			bBW_Ok = false;
			bBV_Ok = false;
			bPW_Ok = false;
			bGW_Ok = false;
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
			this.edBV = new System.Windows.Forms.TextBox();
			this.edBW = new System.Windows.Forms.TextBox();
			this.labelBV = new System.Windows.Forms.Label();
			this.labelBW = new System.Windows.Forms.Label();
			this.edGW = new System.Windows.Forms.TextBox();
			this.edPW = new System.Windows.Forms.TextBox();
			this.labelGW = new System.Windows.Forms.Label();
			this.labelPW = new System.Windows.Forms.Label();
			this.edRV = new System.Windows.Forms.TextBox();
			this.edRE = new System.Windows.Forms.TextBox();
			this.labelRV = new System.Windows.Forms.Label();
			this.labelRE = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnReturn
			// 
			this.btnReturn.Location = new System.Drawing.Point(152, 200);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.TabIndex = 8;
			this.btnReturn.Text = "Close";
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// btnCalc
			// 
			this.btnCalc.Enabled = false;
			this.btnCalc.Location = new System.Drawing.Point(64, 200);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.TabIndex = 7;
			this.btnCalc.Text = "Calculate";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// edBV
			// 
			this.edBV.Location = new System.Drawing.Point(144, 40);
			this.edBV.Name = "edBV";
			this.edBV.Size = new System.Drawing.Size(112, 20);
			this.edBV.TabIndex = 2;
			this.edBV.Text = "";
			this.edBV.TextChanged += new System.EventHandler(this.edBV_TextChanged);
			// 
			// edBW
			// 
			this.edBW.Location = new System.Drawing.Point(24, 40);
			this.edBW.Name = "edBW";
			this.edBW.Size = new System.Drawing.Size(112, 20);
			this.edBW.TabIndex = 1;
			this.edBW.Text = "";
			this.edBW.TextChanged += new System.EventHandler(this.edBW_TextChanged);
			// 
			// labelBV
			// 
			this.labelBV.Location = new System.Drawing.Point(144, 24);
			this.labelBV.Name = "labelBV";
			this.labelBV.Size = new System.Drawing.Size(112, 23);
			this.labelBV.TabIndex = 31;
			this.labelBV.Text = "Bullet Velocity";
			this.labelBV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelBW
			// 
			this.labelBW.Location = new System.Drawing.Point(16, 24);
			this.labelBW.Name = "labelBW";
			this.labelBW.Size = new System.Drawing.Size(128, 23);
			this.labelBW.TabIndex = 29;
			this.labelBW.Text = "Bullet Weight";
			this.labelBW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// edGW
			// 
			this.edGW.Location = new System.Drawing.Point(144, 88);
			this.edGW.Name = "edGW";
			this.edGW.Size = new System.Drawing.Size(112, 20);
			this.edGW.TabIndex = 4;
			this.edGW.Text = "";
			this.edGW.TextChanged += new System.EventHandler(this.edGW_TextChanged);
			// 
			// edPW
			// 
			this.edPW.Location = new System.Drawing.Point(24, 88);
			this.edPW.Name = "edPW";
			this.edPW.Size = new System.Drawing.Size(112, 20);
			this.edPW.TabIndex = 3;
			this.edPW.Text = "";
			this.edPW.TextChanged += new System.EventHandler(this.edPW_TextChanged);
			// 
			// labelGW
			// 
			this.labelGW.Location = new System.Drawing.Point(152, 72);
			this.labelGW.Name = "labelGW";
			this.labelGW.TabIndex = 39;
			this.labelGW.Text = "Gun Weight";
			this.labelGW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelPW
			// 
			this.labelPW.Location = new System.Drawing.Point(16, 72);
			this.labelPW.Name = "labelPW";
			this.labelPW.Size = new System.Drawing.Size(128, 23);
			this.labelPW.TabIndex = 37;
			this.labelPW.Text = "Powder Weight";
			this.labelPW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// edRV
			// 
			this.edRV.Location = new System.Drawing.Point(144, 152);
			this.edRV.Name = "edRV";
			this.edRV.ReadOnly = true;
			this.edRV.Size = new System.Drawing.Size(112, 20);
			this.edRV.TabIndex = 6;
			this.edRV.Text = "";
			// 
			// edRE
			// 
			this.edRE.Location = new System.Drawing.Point(24, 152);
			this.edRE.Name = "edRE";
			this.edRE.ReadOnly = true;
			this.edRE.Size = new System.Drawing.Size(112, 20);
			this.edRE.TabIndex = 5;
			this.edRE.Text = "";
			// 
			// labelRV
			// 
			this.labelRV.Location = new System.Drawing.Point(144, 136);
			this.labelRV.Name = "labelRV";
			this.labelRV.Size = new System.Drawing.Size(112, 23);
			this.labelRV.TabIndex = 43;
			this.labelRV.Text = "Recoil Velocity";
			this.labelRV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelRE
			// 
			this.labelRE.Location = new System.Drawing.Point(24, 136);
			this.labelRE.Name = "labelRE";
			this.labelRE.Size = new System.Drawing.Size(112, 23);
			this.labelRE.TabIndex = 41;
			this.labelRE.Text = "Recoil Energy";
			this.labelRE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CalcRecoil
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 238);
			this.Controls.Add(this.edRV);
			this.Controls.Add(this.edRE);
			this.Controls.Add(this.labelRV);
			this.Controls.Add(this.labelRE);
			this.Controls.Add(this.edGW);
			this.Controls.Add(this.edPW);
			this.Controls.Add(this.labelGW);
			this.Controls.Add(this.labelPW);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.edBV);
			this.Controls.Add(this.edBW);
			this.Controls.Add(this.labelBV);
			this.Controls.Add(this.labelBW);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcRecoil";
			this.Text = "CalcRecoil";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnReturn_Click(object sender, System.EventArgs e)
		{
			// Close us...
			Close();
		}

		/// <summary>
		/// Only the velocity, gun weight and output labels switch units; the flag also drives the
		/// conversions in btnCalc_Click and the velocity and gun weight handlers.
		/// </summary>
		public void SetMetricMode(bool b)
		{
			bMetric = b;

			labelBW.Text = "Bullet Weight (grains)";
			labelPW.Text = "Powder Weight (grains)";

			// Change based on units
			if( bMetric )
			{
				labelBV.Text = "Muzzle Velocity (M/s)";
				labelGW.Text = "Gun Weight (Kg)";
				labelRE.Text	 = "Recoil Energy (J)";
				labelRV.Text	 = "Recoil Velocity (M/s)";
			}
			else
			{
				labelBV.Text = "Muzzle Velocity (Ft/s)";
				labelGW.Text = "Gun Weight (lbs)";
				labelRE.Text	 = "Recoil Energy (FPE)";
				labelRV.Text	 = "Recoil Velocity (Ft/s)";
			}
		}

		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			double bulletVelocity;
			double bulletWeight;
			double gunWeight;
			double powderWeight;
			double recoilEnergy;
			double recoilVelocity;
			
			// Get input data
			bulletVelocity = Units.SafeStr2Double( edBV.Text, true );
			bulletWeight = Units.SafeStr2Double( edBW.Text, true ); // In Grains...
			gunWeight = Units.SafeStr2Double( edGW.Text, true );
			powderWeight = Units.SafeStr2Double( edPW.Text, true ); // In Grains

			// Convert from metric to imperial if neccessary
			if( bMetric )
			{
				bulletVelocity = Units.ConvertMs_Fps( bulletVelocity );
				// Kilograms to pounds.
				gunWeight *= 2.20462262185;
			}
			
			// Calc Recoil Energy
			recoilEnergy =  1.0/(32.2*2.0*gunWeight);
			recoilEnergy *= (bulletWeight*bulletVelocity + powderWeight*4700)/7000;	// Total Momentum in lb.s
			recoilEnergy *= (bulletWeight*bulletVelocity + powderWeight*4700)/7000;	// Momentum imparted to gun
			
			// Calc Recoil Velocity
			recoilVelocity = (bulletWeight*bulletVelocity + 4700*powderWeight)/7000/gunWeight;

			if( bMetric )
			{
				recoilVelocity = Units.ConvertFps_Ms( recoilVelocity );
				// Foot-pounds to joules.
				recoilEnergy *= 1.3558;
			}

			// Output to user
			edRE.Text = String.Format("{0:0.00000}", recoilEnergy );
			// Both outputs are shown to five decimal places.
			edRV.Text = String.Format("{0:0.00000}", recoilVelocity );
		}

		private void edBW_TextChanged(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBW.Text, true ); // In grains
			bBW_Ok = true;

			// Accepts 1 to 900 grains.
			if( bw<1 || bw>900.0 )
				bBW_Ok = false;

			// Each handler first disables Calculate, then re-enables it only when all four flags
			// are true, whichever field changed.
			btnCalc.Enabled = false;

			if( bBW_Ok && bBV_Ok && bPW_Ok && bGW_Ok )
				btnCalc.Enabled = true;
		}

		private void edBV_TextChanged(object sender, System.EventArgs e)
		{
			double bv = Units.SafeStr2Double( edBV.Text, true ); // In Fps
			if( bMetric )
				bv = Units.ConvertMs_Fps( bv );

			bBV_Ok = true;
			// The velocity is converted to fps first, so 500 to 5000 is always in fps.
			if( bv<500.0 || bv>5000.0 )
				bBV_Ok = false;
		
			btnCalc.Enabled = false;

			if( bBW_Ok && bBV_Ok && bPW_Ok && bGW_Ok )
				btnCalc.Enabled = true;
		}

		private void edPW_TextChanged(object sender, System.EventArgs e)
		{
			double pw = Units.SafeStr2Double( edPW.Text, true ); // In grains
			
			bPW_Ok = true;
			// Accepts 1 to 300 grains.
			if( pw<1.0 || pw>300.0 )
				bPW_Ok = false;

			btnCalc.Enabled = false;

			if( bBW_Ok && bBV_Ok && bPW_Ok && bGW_Ok )
				btnCalc.Enabled = true;
		}

		private void edGW_TextChanged(object sender, System.EventArgs e)
		{
			double gw = Units.SafeStr2Double( edGW.Text, true ); // In Kg
			// Converted to pounds before the 1 to 50 lb check; in metric mode that admits roughly
			// 0.45 to 22.7 kg.
			if( bMetric )
				gw *= 2.205;

			bGW_Ok = true;
			if( gw<1 || gw>50.0 )
				bGW_Ok = false;

			btnCalc.Enabled = false;

			if( bBW_Ok && bBV_Ok && bPW_Ok && bGW_Ok )
				btnCalc.Enabled = true;
		}

	}
}
