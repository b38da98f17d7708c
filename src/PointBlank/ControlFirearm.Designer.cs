namespace PointBlank
{
	partial class ControlFirearm
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.edName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.edMfg = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.edModel = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.edStyle = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.edAction = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.edCaliber = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.edDiameter = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.edGrade = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.edSerial = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.edPrice = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.edDate = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.edScopeMfg = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.edScopeModel = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.edScopeSerial = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.edScopePrice = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.edScopeDate = new System.Windows.Forms.TextBox();
			this.mCustomScopeHeight = new PointBlank.ControlUnitEditBox();
			this.labelComments = new System.Windows.Forms.Label();
			this.edComments = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 100;
			this.label1.Text = "Firearm Name";
			// 
			// edName
			// 
			this.edName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edName.Location = new System.Drawing.Point(8, 24);
			this.edName.MaxLength = 256;
			this.edName.Name = "edName";
			this.edName.Size = new System.Drawing.Size(512, 20);
			this.edName.TabIndex = 1;
			this.edName.TextChanged += new System.EventHandler(this.NameChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 101;
			this.label2.Text = "Type";
			// 
			// comboType
			// 
			this.comboType.Items.AddRange(new object[] {
													"Pistol",
													"Rifle",
													"Shotgun",
													"Muzzle Loader",
													"Air Rifle",
													"Other"});
			this.comboType.Location = new System.Drawing.Point(8, 72);
			this.comboType.Name = "comboType";
			this.comboType.Size = new System.Drawing.Size(96, 21);
			this.comboType.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 102;
			this.label3.Text = "Manufacturer";
			// 
			// edMfg
			// 
			this.edMfg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edMfg.Location = new System.Drawing.Point(112, 72);
			this.edMfg.MaxLength = 128;
			this.edMfg.Name = "edMfg";
			this.edMfg.Size = new System.Drawing.Size(96, 20);
			this.edMfg.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(216, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 103;
			this.label4.Text = "Model";
			// 
			// edModel
			// 
			this.edModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edModel.Location = new System.Drawing.Point(216, 72);
			this.edModel.MaxLength = 128;
			this.edModel.Name = "edModel";
			this.edModel.Size = new System.Drawing.Size(96, 20);
			this.edModel.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(320, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 104;
			this.label5.Text = "Style";
			// 
			// edStyle
			// 
			this.edStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edStyle.Location = new System.Drawing.Point(320, 72);
			this.edStyle.MaxLength = 128;
			this.edStyle.Name = "edStyle";
			this.edStyle.Size = new System.Drawing.Size(96, 20);
			this.edStyle.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(424, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 105;
			this.label6.Text = "Action";
			// 
			// edAction
			// 
			this.edAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edAction.Location = new System.Drawing.Point(424, 72);
			this.edAction.MaxLength = 128;
			this.edAction.Name = "edAction";
			this.edAction.Size = new System.Drawing.Size(96, 20);
			this.edAction.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 106;
			this.label7.Text = "Caliber";
			// 
			// edCaliber
			// 
			this.edCaliber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edCaliber.Location = new System.Drawing.Point(8, 120);
			this.edCaliber.MaxLength = 128;
			this.edCaliber.Name = "edCaliber";
			this.edCaliber.ReadOnly = true;
			this.edCaliber.Size = new System.Drawing.Size(96, 20);
			this.edCaliber.TabIndex = 7;
			this.edCaliber.TabStop = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(112, 104);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 107;
			this.label8.Text = "Diameter";
			// 
			// edDiameter
			// 
			this.edDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edDiameter.Location = new System.Drawing.Point(112, 120);
			this.edDiameter.MaxLength = 128;
			this.edDiameter.Name = "edDiameter";
			this.edDiameter.ReadOnly = true;
			this.edDiameter.Size = new System.Drawing.Size(96, 20);
			this.edDiameter.TabIndex = 8;
			this.edDiameter.TabStop = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(216, 104);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 16);
			this.label9.TabIndex = 108;
			this.label9.Text = "Weapon Grade";
			// 
			// edGrade
			// 
			this.edGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edGrade.Location = new System.Drawing.Point(216, 120);
			this.edGrade.MaxLength = 128;
			this.edGrade.Name = "edGrade";
			this.edGrade.Size = new System.Drawing.Size(96, 20);
			this.edGrade.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(320, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 16);
			this.label10.TabIndex = 109;
			this.label10.Text = "Serial #";
			// 
			// edSerial
			// 
			this.edSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edSerial.Location = new System.Drawing.Point(320, 120);
			this.edSerial.MaxLength = 128;
			this.edSerial.Name = "edSerial";
			this.edSerial.Size = new System.Drawing.Size(96, 20);
			this.edSerial.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(424, 104);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 16);
			this.label11.TabIndex = 110;
			this.label11.Text = "Purchase Price";
			// 
			// edPrice
			// 
			this.edPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edPrice.Location = new System.Drawing.Point(424, 120);
			this.edPrice.MaxLength = 128;
			this.edPrice.Name = "edPrice";
			this.edPrice.Size = new System.Drawing.Size(96, 20);
			this.edPrice.TabIndex = 11;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 152);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 111;
			this.label12.Text = "Purchase Date";
			// 
			// edDate
			// 
			this.edDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edDate.Location = new System.Drawing.Point(8, 168);
			this.edDate.MaxLength = 128;
			this.edDate.Name = "edDate";
			this.edDate.Size = new System.Drawing.Size(96, 20);
			this.edDate.TabIndex = 12;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(112, 152);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 16);
			this.label13.TabIndex = 112;
			this.label13.Text = "Scope Mfg";
			// 
			// edScopeMfg
			// 
			this.edScopeMfg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScopeMfg.Location = new System.Drawing.Point(112, 168);
			this.edScopeMfg.MaxLength = 128;
			this.edScopeMfg.Name = "edScopeMfg";
			this.edScopeMfg.Size = new System.Drawing.Size(96, 20);
			this.edScopeMfg.TabIndex = 13;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(216, 152);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(100, 16);
			this.label14.TabIndex = 113;
			this.label14.Text = "Scope Model";
			// 
			// edScopeModel
			// 
			this.edScopeModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScopeModel.Location = new System.Drawing.Point(216, 168);
			this.edScopeModel.MaxLength = 128;
			this.edScopeModel.Name = "edScopeModel";
			this.edScopeModel.Size = new System.Drawing.Size(96, 20);
			this.edScopeModel.TabIndex = 14;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(320, 152);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(100, 16);
			this.label15.TabIndex = 114;
			this.label15.Text = "Scope Serial #";
			// 
			// edScopeSerial
			// 
			this.edScopeSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScopeSerial.Location = new System.Drawing.Point(320, 168);
			this.edScopeSerial.MaxLength = 128;
			this.edScopeSerial.Name = "edScopeSerial";
			this.edScopeSerial.Size = new System.Drawing.Size(96, 20);
			this.edScopeSerial.TabIndex = 15;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(424, 152);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 16);
			this.label16.TabIndex = 115;
			this.label16.Text = "Scope Price";
			// 
			// edScopePrice
			// 
			this.edScopePrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScopePrice.Location = new System.Drawing.Point(424, 168);
			this.edScopePrice.MaxLength = 128;
			this.edScopePrice.Name = "edScopePrice";
			this.edScopePrice.Size = new System.Drawing.Size(96, 20);
			this.edScopePrice.TabIndex = 16;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 200);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 16);
			this.label17.TabIndex = 116;
			this.label17.Text = "Scope Date";
			// 
			// edScopeDate
			// 
			this.edScopeDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edScopeDate.Location = new System.Drawing.Point(8, 216);
			this.edScopeDate.MaxLength = 128;
			this.edScopeDate.Name = "edScopeDate";
			this.edScopeDate.Size = new System.Drawing.Size(96, 20);
			this.edScopeDate.TabIndex = 17;
			// 
			// mCustomScopeHeight
			// 
			this.mCustomScopeHeight.Location = new System.Drawing.Point(112, 196);
			this.mCustomScopeHeight.Name = "mCustomScopeHeight";
			this.mCustomScopeHeight.Size = new System.Drawing.Size(120, 42);
			this.mCustomScopeHeight.TabIndex = 18;
			// 
			// labelComments
			// 
			this.labelComments.Location = new System.Drawing.Point(8, 248);
			this.labelComments.Name = "labelComments";
			this.labelComments.Size = new System.Drawing.Size(100, 16);
			this.labelComments.TabIndex = 120;
			this.labelComments.Text = "Comments";
			// 
			// edComments
			// 
			this.edComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edComments.Location = new System.Drawing.Point(8, 264);
			this.edComments.MaxLength = 2048;
			this.edComments.Multiline = true;
			this.edComments.Name = "edComments";
			this.edComments.Size = new System.Drawing.Size(512, 256);
			this.edComments.TabIndex = 19;
			// 
			// ControlFirearm
			// 
			this.Controls.Add(this.mCustomScopeHeight);
			this.Controls.Add(this.labelComments);
			this.Controls.Add(this.edComments);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.edName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.edMfg);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.edModel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.edStyle);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.edAction);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.edCaliber);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.edDiameter);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.edGrade);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.edSerial);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.edPrice);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.edDate);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.edScopeMfg);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.edScopeModel);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.edScopeSerial);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.edScopePrice);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.edScopeDate);
			this.Name = "ControlFirearm";
			this.Size = new System.Drawing.Size(531, 529);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox edMfg;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox edModel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox edStyle;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox edAction;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox edCaliber;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox edDiameter;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox edGrade;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox edSerial;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox edPrice;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox edDate;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox edScopeMfg;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox edScopeModel;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox edScopeSerial;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox edScopePrice;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox edScopeDate;
		private PointBlank.ControlUnitEditBox mCustomScopeHeight;
		private System.Windows.Forms.Label labelComments;
		private System.Windows.Forms.TextBox edComments;
		private System.ComponentModel.IContainer components = null;
	}
}
