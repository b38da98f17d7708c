namespace PointBlank
{
	partial class ControlLoad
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
			this.components = new System.ComponentModel.Container();
			this.label42 = new System.Windows.Forms.Label();
			this.edLotNum = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.edDateLoaded = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.edLoadTitle = new System.Windows.Forms.TextBox();
			this.edLoadDesc = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.comboBulletWeight = new System.Windows.Forms.ComboBox();
			this.comboBulletMfg = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBulletType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.w = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboPowMfg = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboPowderType = new System.Windows.Forms.ComboBox();
			this.comboPrimerMfg = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboPrimerType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboCase = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.comboBulletDiameter = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.mCustomCartridgeCompCOL = new PointBlank.ControlUnitEditBox();
			this.mCustomVelocity = new PointBlank.ControlUnitEditBox();
			this.mCustomCartridgeCrimp = new PointBlank.ControlUnitEditBox();
			this.mCustomCartridgeCOL = new PointBlank.ControlUnitEditBox();
			this.mCustomCaseWeight = new PointBlank.ControlUnitEditBox();
			this.mCustomPrimerLot = new PointBlank.ControlUnitEditBox();
			this.mCustomPowderAmount = new PointBlank.ControlUnitEditBox();
			this.mCustomBulletBC = new PointBlank.ControlUnitEditBox();
			this.mCustomBulletCoating = new PointBlank.ControlUnitEditBox();
			this.mCustomPowderLot = new PointBlank.ControlUnitEditBox();
			this.SuspendLayout();
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(261, 249);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(100, 16);
			this.label42.TabIndex = 104;
			this.label42.Text = "Lot #";
			// 
			// edLotNum
			// 
			this.edLotNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edLotNum.Location = new System.Drawing.Point(261, 265);
			this.edLotNum.Name = "edLotNum";
			this.edLotNum.ReadOnly = true;
			this.edLotNum.Size = new System.Drawing.Size(120, 20);
			this.edLotNum.TabIndex = 340;
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(393, 249);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(100, 16);
			this.label41.TabIndex = 103;
			this.label41.Text = "Date Loaded";
			// 
			// edDateLoaded
			// 
			this.edDateLoaded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edDateLoaded.Location = new System.Drawing.Point(393, 265);
			this.edDateLoaded.Name = "edDateLoaded";
			this.edDateLoaded.ReadOnly = true;
			this.edDateLoaded.Size = new System.Drawing.Size(120, 20);
			this.edDateLoaded.TabIndex = 450;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(1, 10);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 16);
			this.label19.TabIndex = 57;
			this.label19.Text = "Load Title";
			// 
			// edLoadTitle
			// 
			this.edLoadTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edLoadTitle.Location = new System.Drawing.Point(1, 26);
			this.edLoadTitle.Name = "edLoadTitle";
			this.edLoadTitle.ReadOnly = true;
			this.edLoadTitle.Size = new System.Drawing.Size(376, 20);
			this.edLoadTitle.TabIndex = 58;
			this.edLoadTitle.TextChanged += new System.EventHandler(this.NameChanged);
			// 
			// edLoadDesc
			// 
			this.edLoadDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edLoadDesc.Location = new System.Drawing.Point(1, 317);
			this.edLoadDesc.Multiline = true;
			this.edLoadDesc.Name = "edLoadDesc";
			this.edLoadDesc.ReadOnly = true;
			this.edLoadDesc.Size = new System.Drawing.Size(512, 204);
			this.edLoadDesc.TabIndex = 600;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(1, 298);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(100, 16);
			this.label30.TabIndex = 64;
			this.label30.Text = "Description";
			// 
			// comboBulletWeight
			// 
			this.comboBulletWeight.DropDownWidth = 200;
			this.comboBulletWeight.Location = new System.Drawing.Point(3, 121);
			this.comboBulletWeight.Name = "comboBulletWeight";
			this.comboBulletWeight.Size = new System.Drawing.Size(120, 21);
			this.comboBulletWeight.TabIndex = 101;
			this.comboBulletWeight.SelectedIndexChanged += new System.EventHandler(this.comboBulletWeight_SelectedIndexChanged);
			// 
			// comboBulletMfg
			// 
			this.comboBulletMfg.DropDownWidth = 200;
			this.comboBulletMfg.Location = new System.Drawing.Point(3, 169);
			this.comboBulletMfg.Name = "comboBulletMfg";
			this.comboBulletMfg.Size = new System.Drawing.Size(120, 21);
			this.comboBulletMfg.Sorted = true;
			this.comboBulletMfg.TabIndex = 105;
			this.comboBulletMfg.SelectedIndexChanged += new System.EventHandler(this.comboBulletMfg_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 153);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 132;
			this.label2.Text = "Bullet Mfg";
			// 
			// comboBulletType
			// 
			this.comboBulletType.DropDownWidth = 200;
			this.comboBulletType.Location = new System.Drawing.Point(3, 217);
			this.comboBulletType.Name = "comboBulletType";
			this.comboBulletType.Size = new System.Drawing.Size(120, 21);
			this.comboBulletType.Sorted = true;
			this.comboBulletType.TabIndex = 110;
			this.comboBulletType.SelectedIndexChanged += new System.EventHandler(this.comboBullet_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 201);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 131;
			this.label3.Text = "Bullet Type / Model";
			// 
			// w
			// 
			this.w.Location = new System.Drawing.Point(3, 105);
			this.w.Name = "w";
			this.w.Size = new System.Drawing.Size(120, 16);
			this.w.TabIndex = 130;
			this.w.Text = "Bullet Weight";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(131, 57);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 136;
			this.label6.Text = "Powder Mfg";
			// 
			// comboPowMfg
			// 
			this.comboPowMfg.DropDownWidth = 200;
			this.comboPowMfg.Location = new System.Drawing.Point(131, 73);
			this.comboPowMfg.Name = "comboPowMfg";
			this.comboPowMfg.Size = new System.Drawing.Size(120, 21);
			this.comboPowMfg.Sorted = true;
			this.comboPowMfg.TabIndex = 200;
			this.comboPowMfg.SelectedIndexChanged += new System.EventHandler(this.comboPowMfg_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(128, 105);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 135;
			this.label1.Text = "Powder Type";
			// 
			// comboPowderType
			// 
			this.comboPowderType.DropDownWidth = 200;
			this.comboPowderType.Location = new System.Drawing.Point(131, 121);
			this.comboPowderType.Name = "comboPowderType";
			this.comboPowderType.Size = new System.Drawing.Size(120, 21);
			this.comboPowderType.Sorted = true;
			this.comboPowderType.TabIndex = 210;
			// 
			// comboPrimerMfg
			// 
			this.comboPrimerMfg.DropDownWidth = 200;
			this.comboPrimerMfg.Location = new System.Drawing.Point(259, 73);
			this.comboPrimerMfg.Name = "comboPrimerMfg";
			this.comboPrimerMfg.Size = new System.Drawing.Size(120, 21);
			this.comboPrimerMfg.Sorted = true;
			this.comboPrimerMfg.TabIndex = 300;
			this.comboPrimerMfg.SelectedIndexChanged += new System.EventHandler(this.comboPrimerMfg_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(255, 57);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(126, 16);
			this.label7.TabIndex = 140;
			this.label7.Text = "Primer Mfg";
			// 
			// comboPrimerType
			// 
			this.comboPrimerType.DropDownWidth = 200;
			this.comboPrimerType.Location = new System.Drawing.Point(261, 121);
			this.comboPrimerType.Name = "comboPrimerType";
			this.comboPrimerType.Size = new System.Drawing.Size(118, 21);
			this.comboPrimerType.Sorted = true;
			this.comboPrimerType.TabIndex = 310;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(259, 105);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(126, 16);
			this.label4.TabIndex = 139;
			this.label4.Text = "Primer Type";
			// 
			// comboCase
			// 
			this.comboCase.DropDownWidth = 200;
			this.comboCase.Location = new System.Drawing.Point(393, 73);
			this.comboCase.Name = "comboCase";
			this.comboCase.Size = new System.Drawing.Size(120, 21);
			this.comboCase.Sorted = true;
			this.comboCase.TabIndex = 400;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(392, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(121, 16);
			this.label5.TabIndex = 142;
			this.label5.Text = "Case Type";
			// 
			// comboBulletDiameter
			// 
			this.comboBulletDiameter.DropDownWidth = 200;
			this.comboBulletDiameter.Location = new System.Drawing.Point(3, 73);
			this.comboBulletDiameter.Name = "comboBulletDiameter";
			this.comboBulletDiameter.Size = new System.Drawing.Size(120, 21);
			this.comboBulletDiameter.TabIndex = 100;
			this.comboBulletDiameter.SelectedIndexChanged += new System.EventHandler(this.comboBulletDiameter_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(3, 57);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 16);
			this.label8.TabIndex = 603;
			this.label8.Text = "Bullet Diameter";
			// 
			// mCustomCartridgeCompCOL
			// 
			this.mCustomCartridgeCompCOL.Location = new System.Drawing.Point(393, 198);
			this.mCustomCartridgeCompCOL.Name = "mCustomCartridgeCompCOL";
			this.mCustomCartridgeCompCOL.Size = new System.Drawing.Size(120, 40);
			this.mCustomCartridgeCompCOL.TabIndex = 440;
			// 
			// mCustomVelocity
			// 
			this.mCustomVelocity.Location = new System.Drawing.Point(393, 6);
			this.mCustomVelocity.Name = "mCustomVelocity";
			this.mCustomVelocity.Size = new System.Drawing.Size(120, 40);
			this.mCustomVelocity.TabIndex = 601;
			// 
			// mCustomCartridgeCrimp
			// 
			this.mCustomCartridgeCrimp.Location = new System.Drawing.Point(261, 198);
			this.mCustomCartridgeCrimp.Name = "mCustomCartridgeCrimp";
			this.mCustomCartridgeCrimp.Size = new System.Drawing.Size(120, 40);
			this.mCustomCartridgeCrimp.TabIndex = 330;
			// 
			// mCustomCartridgeCOL
			// 
			this.mCustomCartridgeCOL.Location = new System.Drawing.Point(393, 152);
			this.mCustomCartridgeCOL.Name = "mCustomCartridgeCOL";
			this.mCustomCartridgeCOL.Size = new System.Drawing.Size(120, 40);
			this.mCustomCartridgeCOL.TabIndex = 420;
			// 
			// mCustomCaseWeight
			// 
			this.mCustomCaseWeight.Location = new System.Drawing.Point(393, 102);
			this.mCustomCaseWeight.Name = "mCustomCaseWeight";
			this.mCustomCaseWeight.Size = new System.Drawing.Size(120, 40);
			this.mCustomCaseWeight.TabIndex = 410;
			// 
			// mCustomPrimerLot
			// 
			this.mCustomPrimerLot.Location = new System.Drawing.Point(261, 152);
			this.mCustomPrimerLot.Name = "mCustomPrimerLot";
			this.mCustomPrimerLot.Size = new System.Drawing.Size(120, 40);
			this.mCustomPrimerLot.TabIndex = 320;
			// 
			// mCustomPowderAmount
			// 
			this.mCustomPowderAmount.Location = new System.Drawing.Point(131, 152);
			this.mCustomPowderAmount.Name = "mCustomPowderAmount";
			this.mCustomPowderAmount.Size = new System.Drawing.Size(120, 40);
			this.mCustomPowderAmount.TabIndex = 220;
			// 
			// mCustomBulletBC
			// 
			this.mCustomBulletBC.Location = new System.Drawing.Point(3, 245);
			this.mCustomBulletBC.Name = "mCustomBulletBC";
			this.mCustomBulletBC.Size = new System.Drawing.Size(120, 40);
			this.mCustomBulletBC.TabIndex = 120;
			// 
			// mCustomBulletCoating
			// 
			this.mCustomBulletCoating.Location = new System.Drawing.Point(131, 245);
			this.mCustomBulletCoating.Name = "mCustomBulletCoating";
			this.mCustomBulletCoating.Size = new System.Drawing.Size(120, 40);
			this.mCustomBulletCoating.TabIndex = 240;
			// 
			// mCustomPowderLot
			// 
			this.mCustomPowderLot.Location = new System.Drawing.Point(131, 198);
			this.mCustomPowderLot.Name = "mCustomPowderLot";
			this.mCustomPowderLot.Size = new System.Drawing.Size(120, 40);
			this.mCustomPowderLot.TabIndex = 230;
			// 
			// ControlLoad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mCustomCartridgeCompCOL);
			this.Controls.Add(this.comboBulletDiameter);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.mCustomVelocity);
			this.Controls.Add(this.comboCase);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboPrimerMfg);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboPrimerType);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboPowMfg);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboPowderType);
			this.Controls.Add(this.comboBulletWeight);
			this.Controls.Add(this.comboBulletMfg);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBulletType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.w);
			this.Controls.Add(this.mCustomCartridgeCrimp);
			this.Controls.Add(this.mCustomCartridgeCOL);
			this.Controls.Add(this.mCustomCaseWeight);
			this.Controls.Add(this.mCustomPrimerLot);
			this.Controls.Add(this.mCustomPowderAmount);
			this.Controls.Add(this.mCustomBulletBC);
			this.Controls.Add(this.mCustomBulletCoating);
			this.Controls.Add(this.mCustomPowderLot);
			this.Controls.Add(this.edLotNum);
			this.Controls.Add(this.edDateLoaded);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.edLoadTitle);
			this.Controls.Add(this.edLoadDesc);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.label42);
			this.Controls.Add(this.label41);
			this.Name = "ControlLoad";
			this.Size = new System.Drawing.Size(530, 522);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.TextBox edLotNum;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox edDateLoaded;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox edLoadTitle;
		private System.Windows.Forms.TextBox edLoadDesc;
		private System.Windows.Forms.Label label30;
		private ControlUnitEditBox mCustomBulletCoating;
		private ControlUnitEditBox mCustomBulletBC;
		private ControlUnitEditBox mCustomPowderAmount;
		private ControlUnitEditBox mCustomPowderLot;
		private ControlUnitEditBox mCustomPrimerLot;
		private ControlUnitEditBox mCustomCaseWeight;
		private ControlUnitEditBox mCustomCartridgeCOL;
		private ControlUnitEditBox mCustomCartridgeCompCOL;
		private ControlUnitEditBox mCustomCartridgeCrimp;
		private System.Windows.Forms.ComboBox comboBulletWeight;
		private System.Windows.Forms.ComboBox comboBulletMfg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBulletType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label w;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboPowMfg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboPowderType;
		private System.Windows.Forms.ComboBox comboPrimerMfg;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboPrimerType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboCase;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolTip toolTip1;
		private ControlUnitEditBox mCustomVelocity;
		private System.Windows.Forms.ComboBox comboBulletDiameter;
		private System.Windows.Forms.Label label8;
	}
}
