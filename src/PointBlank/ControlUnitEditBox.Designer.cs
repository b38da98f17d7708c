using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PointBlank
{
    partial class ControlUnitEditBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise,
        /// false.</param>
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
        /// Required method for Designer support - do not modify the contents of this method with
        /// the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox = new System.Windows.Forms.TextBox();
            this.label = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip( this.components );
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = (( System.Windows.Forms.AnchorStyles )((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox.Location = new System.Drawing.Point( 0, 20 );
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size( 99, 20 );
            this.textBox.TabIndex = 0;
            this.textBox.TextChanged += new System.EventHandler( this.textBox_TextChanged );
            this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.textBox_KeyPress );
            // 
            // label
            // 
            this.label.Anchor = (( System.Windows.Forms.AnchorStyles )((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point( 0, 4 );
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size( 88, 13 );
            this.label.TabIndex = 1;
            this.label.Text = "skdfjaskfdjsdkfds";
            // 
            // ControlUnitEditBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.textBox );
            this.Controls.Add( this.label );
            this.Name = "ControlUnitEditBox";
            this.Size = new System.Drawing.Size( 100, 40 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private TextBox textBox;
        private Label label;

        private ToolTip mToolTip;
    }
}
