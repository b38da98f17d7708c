/*
 * A two-button choice dialog: each button sets its flag and closes the form, and the caller reads
 * Duplicate() or Import() after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
    public class TreeViewLoadClick : Form
    {
        /// <summary>
        /// Both flags stay false if the form is closed without pressing a button, which leaves the
        /// caller with neither action chosen.
        /// </summary>
        private bool DuplicateChosen = false;
        private bool ImportChosen = false;
        private IContainer components = null;
        private Button btnDuplicate;
        private Button btnImport;
        public bool Duplicate() { return DuplicateChosen; }
        public bool Import() { return ImportChosen; }
        public TreeViewLoadClick()
        {
            InitializeComponent();

        }

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            DuplicateChosen = true;
            Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ImportChosen = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnDuplicate = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Location = new System.Drawing.Point(31, 36);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(171, 23);
            this.btnDuplicate.TabIndex = 0;
            this.btnDuplicate.Text = "Duplicate Load Entry";
            this.btnDuplicate.UseVisualStyleBackColor = true;
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(31, 65);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(171, 23);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import Mobile Data";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // TreeViewLoadClick
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 130);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnDuplicate);
            this.Name = "TreeViewLoadClick";
            this.Text = "Choose Action";
            this.ResumeLayout(false);
        }
    }
}
