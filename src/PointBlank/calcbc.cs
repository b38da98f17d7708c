/*
 * Estimates a bullet's ballistic coefficient from its weight, muzzle velocity and velocity 100
 * units downrange. Each text-changed handler range-checks its own field into a validity flag and
 * then calls CheckConstraints, which enables Calculate only when all three flags hold and the
 * muzzle velocity is not below the downrange one. Calculate converts metric velocities to fps,
 * then runs repeated CalculateBallistics trajectories under the fixed conditions set in the
 * constructor. It searches bc coarse, then back down, then fine until the simulated velocity at
 * one sample index just exceeds the entered downrange velocity. SetMetricMode should be called
 * before the user types, since the handlers read the metric flag when they convert.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	public class CalcBC : System.Windows.Forms.Form
	{
		// Private members
		private double TDistance;		// Target distance
		/// <summary>
		/// This and the next three conditions are set only in the constructor and passed unchanged
		/// to every CalculateBallistics call, matching the conditions that desc shows in
		/// SetMetricMode.
		/// </summary>
		private double ScopeHeight;
		private double Temperature;
		private double Altitude;
		private double Angle;
		/// <summary>
		/// Passed as the range limit for each trajectory; the shots buffer has 128 entries, so
		/// index 100 or 109 lies inside it.
		/// </summary>
		private int maxDistance;		// Max distance to analyse
		private bool bMetric;		// Metric mode??
		/// <summary>
		/// Validity flags written by the text-changed handlers and read together in
		/// CheckConstraints.
		/// </summary>
		private bool bMV_Valid;
		private bool bMV100_Valid;
		private bool bBW_Valid;

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.TextBox edBW;
		private System.Windows.Forms.TextBox edMV;
		private System.Windows.Forms.TextBox edMV100;
		private System.Windows.Forms.TextBox edBC;
		private System.Windows.Forms.Label labelBW;
		private System.Windows.Forms.Label labelMV;
		private System.Windows.Forms.Label labelMV100;
		private System.Windows.Forms.Label desc;
		private System.ComponentModel.Container components = null;


		public CalcBC()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set up Initial conditions
			bMetric = false;
			bMV_Valid = bMV100_Valid = bBW_Valid = false;

			TDistance = 100.1;

			ScopeHeight = 0.1;
			Temperature = 70.0;
			Altitude = 1500.0;
			Angle = 25.0;

			maxDistance = 125;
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
			this.edBW = new System.Windows.Forms.TextBox();
			this.labelBW = new System.Windows.Forms.Label();
			this.labelMV = new System.Windows.Forms.Label();
			this.edMV = new System.Windows.Forms.TextBox();
			this.labelMV100 = new System.Windows.Forms.Label();
			this.edMV100 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.edBC = new System.Windows.Forms.TextBox();
			this.btnCalc = new System.Windows.Forms.Button();
			this.btnReturn = new System.Windows.Forms.Button();
			this.desc = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// edBW
			// 
			this.edBW.Location = new System.Drawing.Point(90, 40);
			this.edBW.Name = "edBW";
			this.edBW.Size = new System.Drawing.Size(112, 20);
			this.edBW.TabIndex = 0;
			this.edBW.TextChanged += new System.EventHandler(this.edBW_TextChanged);
			// 
			// labelBW
			// 
			this.labelBW.Location = new System.Drawing.Point(80, 24);
			this.labelBW.Name = "labelBW";
			this.labelBW.Size = new System.Drawing.Size(144, 23);
			this.labelBW.TabIndex = 1;
			this.labelBW.Text = "Bullet Weight";
			this.labelBW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelMV
			// 
			this.labelMV.Location = new System.Drawing.Point(24, 62);
			this.labelMV.Name = "labelMV";
			this.labelMV.Size = new System.Drawing.Size(112, 32);
			this.labelMV.TabIndex = 3;
			this.labelMV.Text = "Muzzle Velocity";
			this.labelMV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// edMV
			// 
			this.edMV.Location = new System.Drawing.Point(24, 94);
			this.edMV.Name = "edMV";
			this.edMV.Size = new System.Drawing.Size(112, 20);
			this.edMV.TabIndex = 2;
			this.edMV.TextChanged += new System.EventHandler(this.edMV_TextChanged);
			// 
			// labelMV100
			// 
			this.labelMV100.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelMV100.Location = new System.Drawing.Point(144, 62);
			this.labelMV100.Name = "labelMV100";
			this.labelMV100.Size = new System.Drawing.Size(124, 32);
			this.labelMV100.TabIndex = 5;
			this.labelMV100.Text = "100 Meter Muzzle Velocity (M/s)";
			this.labelMV100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// edMV100
			// 
			this.edMV100.Location = new System.Drawing.Point(152, 94);
			this.edMV100.Name = "edMV100";
			this.edMV100.Size = new System.Drawing.Size(112, 20);
			this.edMV100.TabIndex = 4;
			this.edMV100.TextChanged += new System.EventHandler(this.edMV100_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(96, 161);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 7;
			this.label4.Text = "Bullet BC";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// edBC
			// 
			this.edBC.Location = new System.Drawing.Point(96, 177);
			this.edBC.Name = "edBC";
			this.edBC.ReadOnly = true;
			this.edBC.Size = new System.Drawing.Size(100, 20);
			this.edBC.TabIndex = 6;
			// 
			// btnCalc
			// 
			this.btnCalc.Enabled = false;
			this.btnCalc.Location = new System.Drawing.Point(65, 216);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(75, 23);
			this.btnCalc.TabIndex = 8;
			this.btnCalc.Text = "Calculate";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// btnReturn
			// 
			this.btnReturn.Location = new System.Drawing.Point(153, 216);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new System.Drawing.Size(75, 23);
			this.btnReturn.TabIndex = 9;
			this.btnReturn.Text = "Close";
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// desc
			// 
			this.desc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.desc.Location = new System.Drawing.Point(3, 127);
			this.desc.Name = "desc";
			this.desc.Size = new System.Drawing.Size(283, 25);
			this.desc.TabIndex = 10;
			this.desc.Text = "100 Meter Muzzle Velocity (M/s)";
			this.desc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CalcBC
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 254);
			this.Controls.Add(this.desc);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.edBC);
			this.Controls.Add(this.edMV100);
			this.Controls.Add(this.edMV);
			this.Controls.Add(this.edBW);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelMV100);
			this.Controls.Add(this.labelMV);
			this.Controls.Add(this.labelBW);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcBC";
			this.Text = "Calculate Ballistic Coefficient";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Besides relabelling, the flag it sets makes the velocity handlers and btnCalc_Click
		/// convert entered m/s to fps before any check or simulation.
		/// </summary>
		public void SetMetricMode(bool b)
		{
			bMetric = b;
			if( bMetric )
			{
				labelBW.Text = "Bullet Weight (grams)";
				labelMV.Text = "Muzzle Velocity (M/s)";
				labelMV100.Text = "100 Meter Muzzle Velocity (M/s)";
                desc.Text = "Calculated at Temperature 21.1C, Altitude 457M";
            }
			else
			{
				labelBW.Text = "Bullet Weight (grains)";
				labelMV.Text = "Muzzle Velocity (Ft/s)";
				labelMV100.Text = "100 Yard Muzzle Velocity (Ft/s)";
                desc.Text = "Calculated at Temperature 70F, Altitude 1,500ft";
            }
		}

		private void btnReturn_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBW.Text, true ); // In grains
			double mv = Units.SafeStr2Double( edMV.Text, true ); // In Fps
			double mv100 = Units.SafeStr2Double( edMV100.Text, true ); // In Fps

			// Calculate BC - via stepped search of search area using the correct mv100
			int mvRange = 100;

			// Convert to Fps if is in metric mode
			if( bMetric )
			{
				// Both velocities are converted before the 1000 fps sanity check, so that limit is
				// always compared in fps.
				mv = Units.ConvertMs_Fps( mv );
				mv100 = Units.ConvertMs_Fps( mv100 );
				// In metric mode the downrange velocity is read from index 109 instead of 100; 100
				// m is about 109.4 yd.
				mvRange = 109;
			}

			// Do some checks...
			if( (mv-mv100) > 1000.0 )
			{
				// For example, 3000 fps at the muzzle and 1900 fps downrange differ by 1100, so a
				// warning is shown and no search runs.
				MessageBox.Show("You have entered velocities which decrease by over 1000 fps in 100 yrds\nNo known bullet behaves like this. Please double check the entered Velocities.", "Velocity Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Brute force method. With decent optimisation this can be speeded up.

			// Get muzzle velocity at 100 yds
			BallisticFuncs.SNAPSHOT[] shots = new BallisticFuncs.SNAPSHOT[ 128 ];
			// One simulator and one shots buffer are reused; every CalculateBallistics call
			// overwrites the samples read from shots[mvRange].
			BallisticFuncs.Ballistics b = new BallisticFuncs.Ballistics();
			double bc;

			// Cleared first so the previous result is not left showing while the search runs.
			edBC.Text = "";

			// Coarse pass over bc = 0.1, 0.2 … 0.9; a higher bc keeps more speed, so it stops at
			// the first value whose downrange velocity exceeds mv100. If none does, bc leaves the
			// loop at about 1.0.
			for( bc=0.1; bc<1.0; bc+=0.1 )
			{

				b.CalculateBallistics( shots, bc, bw, mv, TDistance, ScopeHeight, Temperature, Altitude, Angle, maxDistance, 1 );

				// Stop once the velocity passes the mv100
				if( shots[ mvRange ].Velocity > mv100 )
					break;
			}

			// Step back down until below the mv100
			while( bc > 0.0 )
			{
				b.CalculateBallistics( shots, bc, bw, mv, TDistance, ScopeHeight, Temperature, Altitude, Angle, maxDistance, 1 );

				if( shots[ mvRange ].Velocity < mv100 )
					break;

				bc -= 0.01;
			}

			// Fine resolution now bc in vicinity
			while( bc < 1.0 )
			{
				b.CalculateBallistics( shots, bc, bw, mv, TDistance, ScopeHeight, Temperature, Altitude, Angle, maxDistance, 1 );

				// Search for matching mv100
				if( shots[ mvRange ].Velocity > mv100 )
					break;

				bc += 0.001;
			}

			// bc is built by repeated floating-point additions and is printed unformatted, so it
			// may show more digits than the 0.001 step.
			edBC.Text = bc.ToString(); 
		}

		private void edBW_TextChanged(object sender, System.EventArgs e)
		{
			double bw = Units.SafeStr2Double( edBW.Text, true ); // In grains
			bBW_Valid = true;

			// The weight is checked as entered, with no unit conversion, against 1 to 900.
			if( bw<1 || bw>900.0 )
				bBW_Valid = false;

			CheckConstraints();
		}

		private void edMV_TextChanged(object sender, System.EventArgs e)
		{
			// Converted to fps before the range check, so 500 to 5000 is always in fps; the same
			// applies to the 100-unit velocity below.
			double mv = Units.SafeStr2Double( edMV.Text, true ); // In Fps
			if( bMetric )
				mv = Units.ConvertMs_Fps( mv );

			bMV_Valid = true;
			if( mv<500.0 || mv>5000.0 )
				bMV_Valid = false;

			CheckConstraints();
		}

		private void edMV100_TextChanged(object sender, System.EventArgs e)
		{
			double mv100 = Units.SafeStr2Double( edMV100.Text, true ); // In Fps
			if( bMetric )
				mv100 = Units.ConvertMs_Fps( mv100 );

			bMV100_Valid = true;
			if( mv100<500.0 || mv100>5000.0 )
				bMV100_Valid = false;

			CheckConstraints();
		}

		/// <summary>
		/// Starts disabled and re-enables only if every check passes. The raw texts are compared
		/// without conversion, which works because both are in the same unit. For example, 2800
		/// against 2900 leaves Calculate disabled.
		/// </summary>
		public void CheckConstraints()
		{
			btnCalc.Enabled = false;

			if( Units.SafeStr2Double(edMV.Text, true) < Units.SafeStr2Double(edMV100.Text, true) )
				return;

			if( bMV_Valid && bMV100_Valid && bBW_Valid )
				btnCalc.Enabled = true;
		}
	}
}
