using System.Windows.Forms;
using System.Drawing;

namespace PointBlank
{
    partial class ControlMisc
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.BtnCalcBC = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.BtnCalcSD = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.BtnCalcME = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.BtnCalcRecoil = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.BtnCalcTKO = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.groupBox1);
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Controls.Add(this.groupBox4);
            this.groupBox6.Controls.Add(this.groupBox5);
            this.groupBox6.Controls.Add(this.groupBox3);
            this.groupBox6.Location = new System.Drawing.Point(34, 90);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(711, 528);
            this.groupBox6.TabIndex = 19;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Misc Fuctions";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.BtnCalcBC);
            this.groupBox1.Location = new System.Drawing.Point(16, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 96);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(200, 32);
            this.label32.TabIndex = 4;
            this.label32.Text = "Use Muzzle and 100 meter velocites, Computes Ballistic Coefficent";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnCalcBC
            // 
            this.BtnCalcBC.Location = new System.Drawing.Point(8, 64);
            this.BtnCalcBC.Name = "BtnCalcBC";
            this.BtnCalcBC.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcBC.TabIndex = 3;
            this.BtnCalcBC.Text = "Calculate Bullet Ballistic Coefficent";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.BtnCalcSD);
            this.groupBox2.Location = new System.Drawing.Point(248, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 96);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(8, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(200, 32);
            this.label33.TabIndex = 6;
            this.label33.Text = "Use Bullets Weight and Diameter to compute Sectional Density";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnCalcSD
            // 
            this.BtnCalcSD.Location = new System.Drawing.Point(8, 64);
            this.BtnCalcSD.Name = "BtnCalcSD";
            this.BtnCalcSD.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcSD.TabIndex = 5;
            this.BtnCalcSD.Text = "Calculate Bullet Sectional Density";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.BtnCalcME);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Location = new System.Drawing.Point(480, 32);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(216, 96);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            // 
            // BtnCalcME
            // 
            this.BtnCalcME.Location = new System.Drawing.Point(8, 64);
            this.BtnCalcME.Name = "BtnCalcME";
            this.BtnCalcME.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcME.TabIndex = 11;
            this.BtnCalcME.Text = "Calculate Muzzle Energy";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 16);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(200, 32);
            this.label37.TabIndex = 12;
            this.label37.Text = "Using Bullet Weight and Velocity, Computes Muzzle Energy";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.BtnCalcRecoil);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Location = new System.Drawing.Point(16, 144);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(216, 96);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            // 
            // BtnCalcRecoil
            // 
            this.BtnCalcRecoil.Location = new System.Drawing.Point(8, 64);
            this.BtnCalcRecoil.Name = "BtnCalcRecoil";
            this.BtnCalcRecoil.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcRecoil.TabIndex = 7;
            this.BtnCalcRecoil.Text = "Calculate Recoil";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(8, 16);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 32);
            this.label34.TabIndex = 8;
            this.label34.Text = "Using Bullet, Powder and Gun Weights and Muzzle Velocy, computes Recoil";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.BtnCalcTKO);
            this.groupBox3.Location = new System.Drawing.Point(248, 144);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(216, 96);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 16);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(200, 32);
            this.label36.TabIndex = 10;
            this.label36.Text = "Using Bullet Weight, Diameter and Velocity, Computes Taylor KO value";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnCalcTKO
            // 
            this.BtnCalcTKO.Location = new System.Drawing.Point(8, 64);
            this.BtnCalcTKO.Name = "BtnCalcTKO";
            this.BtnCalcTKO.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcTKO.TabIndex = 9;
            this.BtnCalcTKO.Text = "Calculate Taylor Knockout Factor";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(544, 257);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ControlMisc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox6);
            this.Name = "ControlMisc";
            this.Size = new System.Drawing.Size(717, 535);
            this.groupBox6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox6;
        private GroupBox groupBox1;
        private Label label32;
        private Button BtnCalcBC;
        private GroupBox groupBox2;
        private Label label33;
        private Button BtnCalcSD;
        private GroupBox groupBox4;
        private Button BtnCalcME;
        private Label label37;
        private GroupBox groupBox5;
        private Button BtnCalcRecoil;
        private Label label34;
        private GroupBox groupBox3;
        private Label label36;
        private Button BtnCalcTKO;
        private Button button1;
    }
}
