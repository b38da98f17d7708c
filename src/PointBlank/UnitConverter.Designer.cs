namespace PointBlank
{
    partial class UnitConverter
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.Length = new System.Windows.Forms.Label();
            this.txtFps = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtKNOT = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtKPH = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMS = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCMS = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMPH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtKiloGrams = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtGrams = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTONS = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLBS = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOZ = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtGRNS = new System.Windows.Forms.TextBox();
            this.Grains = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtYD = new System.Windows.Forms.TextBox();
            this.txtIN = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFT = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMI = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCM = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtM = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtMM = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtKM = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Length
            // 
            this.Length.AutoSize = true;
            this.Length.Location = new System.Drawing.Point(16, 30);
            this.Length.Name = "Length";
            this.Length.Size = new System.Drawing.Size(30, 13);
            this.Length.TabIndex = 0;
            this.Length.Text = "FP/s";
            // 
            // txtFps
            // 
            this.txtFps.Location = new System.Drawing.Point(19, 47);
            this.txtFps.Name = "txtFps";
            this.txtFps.Size = new System.Drawing.Size(60, 20);
            this.txtFps.TabIndex = 1;
            this.txtFps.TextChanged += new System.EventHandler(this.txtFps_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(171, 239);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtKNOT);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtKPH);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtMS);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCMS);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtMPH);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtFps);
            this.groupBox1.Controls.Add(this.Length);
            this.groupBox1.Location = new System.Drawing.Point(12, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(189, 190);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Speed";
            // 
            // txtKNOT
            // 
            this.txtKNOT.Location = new System.Drawing.Point(19, 136);
            this.txtKNOT.Name = "txtKNOT";
            this.txtKNOT.Size = new System.Drawing.Size(60, 20);
            this.txtKNOT.TabIndex = 11;
            this.txtKNOT.TextChanged += new System.EventHandler(this.txtKNOT_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Knot";
            // 
            // txtKPH
            // 
            this.txtKPH.Location = new System.Drawing.Point(110, 136);
            this.txtKPH.Name = "txtKPH";
            this.txtKPH.Size = new System.Drawing.Size(60, 20);
            this.txtKPH.TabIndex = 9;
            this.txtKPH.TextChanged += new System.EventHandler(this.txtKPH_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(107, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "KPH";
            // 
            // txtMS
            // 
            this.txtMS.Location = new System.Drawing.Point(110, 92);
            this.txtMS.Name = "txtMS";
            this.txtMS.Size = new System.Drawing.Size(60, 20);
            this.txtMS.TabIndex = 7;
            this.txtMS.TextChanged += new System.EventHandler(this.txtMS_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(107, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "M/s";
            // 
            // txtCMS
            // 
            this.txtCMS.Location = new System.Drawing.Point(110, 47);
            this.txtCMS.Name = "txtCMS";
            this.txtCMS.Size = new System.Drawing.Size(60, 20);
            this.txtCMS.TabIndex = 5;
            this.txtCMS.TextChanged += new System.EventHandler(this.txtCMS_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(107, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "CM/s";
            // 
            // txtMPH
            // 
            this.txtMPH.Location = new System.Drawing.Point(19, 92);
            this.txtMPH.Name = "txtMPH";
            this.txtMPH.Size = new System.Drawing.Size(60, 20);
            this.txtMPH.TabIndex = 3;
            this.txtMPH.TextChanged += new System.EventHandler(this.txtMPH_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "MPH";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtKiloGrams);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtGrams);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtTONS);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtLBS);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtOZ);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtGRNS);
            this.groupBox2.Controls.Add(this.Grains);
            this.groupBox2.Location = new System.Drawing.Point(207, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(131, 190);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Volume";
            // 
            // txtKiloGrams
            // 
            this.txtKiloGrams.Location = new System.Drawing.Point(70, 70);
            this.txtKiloGrams.Name = "txtKiloGrams";
            this.txtKiloGrams.Size = new System.Drawing.Size(55, 20);
            this.txtKiloGrams.TabIndex = 10;
            this.txtKiloGrams.TextChanged += new System.EventHandler(this.txtKiloGrams_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(70, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Kilograms";
            // 
            // txtGrams
            // 
            this.txtGrams.Location = new System.Drawing.Point(70, 32);
            this.txtGrams.Name = "txtGrams";
            this.txtGrams.Size = new System.Drawing.Size(55, 20);
            this.txtGrams.TabIndex = 8;
            this.txtGrams.TextChanged += new System.EventHandler(this.txtGrams_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Grams";
            // 
            // txtTONS
            // 
            this.txtTONS.Location = new System.Drawing.Point(9, 155);
            this.txtTONS.Name = "txtTONS";
            this.txtTONS.Size = new System.Drawing.Size(55, 20);
            this.txtTONS.TabIndex = 6;
            this.txtTONS.TextChanged += new System.EventHandler(this.txtTONS_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 139);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Tons";
            // 
            // txtLBS
            // 
            this.txtLBS.Location = new System.Drawing.Point(6, 114);
            this.txtLBS.Name = "txtLBS";
            this.txtLBS.Size = new System.Drawing.Size(55, 20);
            this.txtLBS.TabIndex = 5;
            this.txtLBS.TextChanged += new System.EventHandler(this.txtLBS_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 98);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Pounds";
            // 
            // txtOZ
            // 
            this.txtOZ.Location = new System.Drawing.Point(6, 70);
            this.txtOZ.Name = "txtOZ";
            this.txtOZ.Size = new System.Drawing.Size(55, 20);
            this.txtOZ.TabIndex = 3;
            this.txtOZ.TextChanged += new System.EventHandler(this.txtOZ_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Ounces";
            // 
            // txtGRNS
            // 
            this.txtGRNS.Location = new System.Drawing.Point(6, 31);
            this.txtGRNS.Name = "txtGRNS";
            this.txtGRNS.Size = new System.Drawing.Size(55, 20);
            this.txtGRNS.TabIndex = 1;
            this.txtGRNS.TextChanged += new System.EventHandler(this.txtGRNS_TextChanged);
            // 
            // Grains
            // 
            this.Grains.AutoSize = true;
            this.Grains.Location = new System.Drawing.Point(6, 15);
            this.Grains.Name = "Grains";
            this.Grains.Size = new System.Drawing.Size(37, 13);
            this.Grains.TabIndex = 0;
            this.Grains.Text = "Grains";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtKM);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txtMM);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.txtM);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.txtCM);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.txtMI);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.txtYD);
            this.groupBox3.Controls.Add(this.txtIN);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtFT);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Location = new System.Drawing.Point(353, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(170, 193);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Distance";
            // 
            // txtYD
            // 
            this.txtYD.Location = new System.Drawing.Point(6, 111);
            this.txtYD.Name = "txtYD";
            this.txtYD.Size = new System.Drawing.Size(55, 20);
            this.txtYD.TabIndex = 14;
            this.txtYD.TextChanged += new System.EventHandler(this.txtYD_TextChanged);
            // 
            // txtIN
            // 
            this.txtIN.Location = new System.Drawing.Point(6, 31);
            this.txtIN.Name = "txtIN";
            this.txtIN.Size = new System.Drawing.Size(55, 20);
            this.txtIN.TabIndex = 1;
            this.txtIN.TextChanged += new System.EventHandler(this.txtIN_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 98);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Yard";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Inch";
            // 
            // txtFT
            // 
            this.txtFT.Location = new System.Drawing.Point(6, 70);
            this.txtFT.Name = "txtFT";
            this.txtFT.Size = new System.Drawing.Size(55, 20);
            this.txtFT.TabIndex = 12;
            this.txtFT.TextChanged += new System.EventHandler(this.txtFT_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 54);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Foot";
            // 
            // txtMI
            // 
            this.txtMI.Location = new System.Drawing.Point(6, 155);
            this.txtMI.Name = "txtMI";
            this.txtMI.Size = new System.Drawing.Size(55, 20);
            this.txtMI.TabIndex = 16;
            this.txtMI.TextChanged += new System.EventHandler(this.txtMI_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 143);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Miles";
            // 
            // txtCM
            // 
            this.txtCM.Location = new System.Drawing.Point(76, 76);
            this.txtCM.Name = "txtCM";
            this.txtCM.Size = new System.Drawing.Size(55, 20);
            this.txtCM.TabIndex = 18;
            this.txtCM.TextChanged += new System.EventHandler(this.txtCM_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(73, 60);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(57, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "Centimeter";
            // 
            // txtM
            // 
            this.txtM.Location = new System.Drawing.Point(76, 114);
            this.txtM.Name = "txtM";
            this.txtM.Size = new System.Drawing.Size(55, 20);
            this.txtM.TabIndex = 20;
            this.txtM.TextChanged += new System.EventHandler(this.txtM_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(73, 98);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 19;
            this.label16.Text = "Meter";
            // 
            // txtMM
            // 
            this.txtMM.Location = new System.Drawing.Point(76, 30);
            this.txtMM.Name = "txtMM";
            this.txtMM.Size = new System.Drawing.Size(55, 20);
            this.txtMM.TabIndex = 22;
            this.txtMM.TextChanged += new System.EventHandler(this.txtMM_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(73, 14);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 13);
            this.label17.TabIndex = 21;
            this.label17.Text = "Milimeter";
            // 
            // txtKM
            // 
            this.txtKM.Location = new System.Drawing.Point(75, 155);
            this.txtKM.Name = "txtKM";
            this.txtKM.Size = new System.Drawing.Size(55, 20);
            this.txtKM.TabIndex = 24;
            this.txtKM.TextChanged += new System.EventHandler(this.txtKM_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(73, 139);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(50, 13);
            this.label18.TabIndex = 23;
            this.label18.Text = "Kilometer";
            // 
            // UnitConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Name = "UnitConverter";
            this.Text = "Quick Unit Converter";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Length;
        private System.Windows.Forms.TextBox txtFps;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtKNOT;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtKPH;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMS;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCMS;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMPH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtGRNS;
        private System.Windows.Forms.Label Grains;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtIN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTONS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtLBS;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtOZ;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtKiloGrams;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtGrams;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtYD;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtFT;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCM;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtMI;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtKM;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtMM;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtM;
        private System.Windows.Forms.Label label16;
    }
}
