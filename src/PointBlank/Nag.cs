/*
 * Shows a fixed dialog with no control box whose Continue button starts disabled and counts down
 * from five seconds. A one-second timer decrements the count, relabels the button and stops at
 * zero, and only then is the button enabled. FormClosing cancels user-initiated closes while
 * seconds remain. The constructor picks the first sentence by the expired flag, labels the button
 * and then starts the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Start-up delay screen shown when no valid donation key (token.bin) is found. Continue
	/// becomes usable only when the countdown has run out, and the form cannot be closed before.
	/// </summary>
	public class Nag : System.Windows.Forms.Form
	{
		/// <summary>
		/// Seconds still to wait, shown on the button; after five ticks of 1000 ms it reaches 0.
		/// </summary>
		private int mSecondsLeft = 5;

		private System.Windows.Forms.Label mText;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Timer timerCountdown;
		private System.ComponentModel.IContainer components;

		public Nag(bool expired)
		{
			InitializeComponent();

			if (expired)
				mText.Text = "This copy of PointBlank is unregistered: no valid Donation Key was found, or it has expired." + System.Environment.NewLine;
			else
				mText.Text = "This copy of PointBlank is unregistered." + System.Environment.NewLine;

			mText.Text += System.Environment.NewLine +
				"Donations are not required to run PointBlank. Users who donate to help support PointBlank and PelbeVan can download a Donation Key (Misc - Download Donation Key) that skips this start up delay screen.";

			// Labelling before Start makes the button read "Continue (5)" at once instead of the
			// designer's empty text.
			UpdateButton();
			timerCountdown.Start();
		}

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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mText = new System.Windows.Forms.Label();
			this.btnContinue = new System.Windows.Forms.Button();
			this.timerCountdown = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// mText
			// 
			this.mText.Location = new System.Drawing.Point(8, 8);
			this.mText.Name = "mText";
			this.mText.Size = new System.Drawing.Size(344, 112);
			this.mText.TabIndex = 0;
			// 
			// btnContinue
			// 
			this.btnContinue.Enabled = false;
			this.btnContinue.Location = new System.Drawing.Point(130, 128);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(100, 23);
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// timerCountdown
			// 
			this.timerCountdown.Interval = 1000;
			this.timerCountdown.Tick += new System.EventHandler(this.timerCountdown_Tick);
			// 
			// Nag
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 184);
			this.ControlBox = false;
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.mText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Nag";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PointBlank - Unregistered";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Nag_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// While seconds remain, only the caption changes; at 0 the button is enabled, and nothing
		/// here disables it again.
		/// </summary>
		private void UpdateButton()
		{
			if (mSecondsLeft > 0)
			{
				btnContinue.Text = "Continue (" + mSecondsLeft.ToString() + ")";
			}
			else
			{
				btnContinue.Text = "Continue";
				btnContinue.Enabled = true;
			}
		}

		private void timerCountdown_Tick(object sender, EventArgs e)
		{
			mSecondsLeft--;
			UpdateButton();
			// Stopping at zero keeps further ticks from driving the count below zero.
			if (mSecondsLeft <= 0)
			{
				timerCountdown.Stop();
			}
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{
			// The button is enabled only at zero, so Nag_FormClosing lets this close through.
			Close();
		}

		private void Nag_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Until the countdown has run out the screen stays up.
			if (mSecondsLeft > 0 && e.CloseReason == CloseReason.UserClosing)
			{
				// Only UserClosing is blocked, so Alt+F4 is refused; closes for other reasons,
				// such as a Windows shutdown, still go through.
				e.Cancel = true;
			}
		}
	}
}
