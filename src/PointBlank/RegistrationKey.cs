/*
 * Shows a dialog that takes a user name and password, asks a web endpoint for a key and saves the
 * reply as a local token file. Submit stays disabled until both boxes hold text. Pressing it
 * hashes the password with HashString, puts both values into the query string and checks the reply
 * text. The two refusal replies and any malformed reply write nothing. A well-formed reply is
 * saved to token.bin with a one-byte length prefix.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Net;

namespace PointBlank
{
	public class RegistrationKey : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnSubmit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Label that shows the explanatory text set in the constructor.
		/// </summary>
		private System.Windows.Forms.Label mText;

		public RegistrationKey()
		{
			InitializeComponent();
			// Both boxes start empty, so Submit starts disabled until the TextChanged handlers see
			// text in both.
			this.btnSubmit.Enabled = false;

			// This replaces the shorter text assigned in InitializeComponent, so it must run after
			// that call.
			mText.Text = "Donation Keys are available to users who have donated $10 or more at PelbeVan.example to help with development and website costs." + System.Environment.NewLine + 
			System.Environment.NewLine + 
			"Donations are not required to run PointBlank, but if users choose to help support PointBlank and PelbeVan, a donation key is available to skip the start up delay screen." + System.Environment.NewLine + 
			System.Environment.NewLine + 
			"Before a Donation Key can be downloaded, a user must register and log into PelbeVan.example, then make a donation from the donation link there. This will update the website account with the information that PointBlank will check against" + 
			System.Environment.NewLine + 
			System.Environment.NewLine + 
			"To download valid a Donation key, enter in your PelbeVan.example website user name and password and press Submit.";
		}

		private void btnSubmit_Click(object sender, EventArgs e)
		{
			// Needed to assure connection to the website
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			byte[] data;
			WebClient agent = new WebClient();

			string strUserName = "";
			string strStoredPassword = "";

			strUserName = this.txtUserName.Text;
			strStoredPassword = this.txtPassword.Text;

			// Only the hex digest from HashString is sent, not the typed password.
			strStoredPassword = this.HashString(strStoredPassword);

			try
			{
				// EscapeDataString percent-encodes both values, so an & or = in a user name cannot
				// split the query string.
				string	url = String.Format("https://www.pelbevan.example/pbregkey.php?user={0}&pass={1}", Uri.EscapeDataString(strUserName), Uri.EscapeDataString(strStoredPassword));
				// This call is synchronous and runs on the UI thread; a network failure throws
				// into the catch below before any file is touched.
				data = agent.DownloadData(url);

				string path = System.IO.Directory.GetCurrentDirectory() + "\\token.bin";

				// The old token is removed before the reply is checked, so a refusal or a
				// malformed reply leaves no token file behind.
				if(File.Exists(path))
				{
					File.Delete(path);
				}

				// The reply bytes are read as ASCII text and compared against the two refusal
				// words; each refusal closes the dialog.
				string strTemp = System.Text.Encoding.ASCII.GetString(data);

				if(String.Compare(strTemp, "UNREGISTERED") == 0)
				{
					System.Windows.Forms.MessageBox.Show("No donation information found for the user name and password supplied above\n\nIf you wish to donate, visit PelbeVan.example", "", MessageBoxButtons.OK);
					this.Close();
					return;
				}

				if(String.Compare(strTemp, "INVALIDUSERINFO") == 0)
				{
					System.Windows.Forms.MessageBox.Show("The user name and password supplied above does not match any PelbeVan.example account database information\n\nPlease visit PelbeVan.example and register as a new user", "", MessageBoxButtons.OK);
					this.Close();
					return;
				}


				// Assume valid, any stated problem will reset it to FALSE
				bool bValid = true;

				if(strTemp.Length == 0)
				{
					bValid = false;
				}

				// Split always returns at least one element, so strSplit[0] exists even for an
				// empty reply, which splits into one empty field and fails both this test and the
				// 16-character test.
				string[] strSplit = strTemp.Split('|');
				if(strSplit.Length != 3)
				{
					bValid = false;
				}

				if(strSplit[0].Length != 16)
				{
					bValid = false;
				}

				// Unlike a refusal, a malformed reply keeps the dialog open so Submit can be
				// pressed again.
				if(!bValid)
				{
					System.Windows.Forms.MessageBox.Show("There was an error downloading the registration key, please try again. If the issue persists contact the administrator of PelbeVan.example", "Download Error", MessageBoxButtons.OK);
					return;
				}

				// The file was deleted above, so OpenOrCreate starts from an empty file here.
				FileStream newFile = new FileStream(path, System.IO.FileMode.OpenOrCreate);
				try
				{
					// The cast keeps only the low eight bits of the length; a 20-byte reply is
					// stored as the byte 0x14 followed by its 20 bytes.
					byte	ucTextLength = (byte) data.Length;
					newFile.WriteByte(ucTextLength);
					newFile.Write(data, 0, data.Length);
				}
				finally
				{
					// Closing in finally releases the handle even if a write throws; that
					// exception then reaches the outer catch.
					newFile.Close();
				}

				System.Windows.Forms.MessageBox.Show("Registration Key successfully downloaded", "", MessageBoxButtons.OK);
				this.Close();
				return;
			}
			catch {
				// Every exception in the try block, including delete or write errors, ends here
				// with this message, and the form stays open.
				System.Windows.Forms.MessageBox.Show("Connection to Website Failed\n\nCheck your internet connection", "Connection Error", MessageBoxButtons.OK);
				return;
			}
		}

		/// <summary>
		/// Returns the MD5 digest of Value as 32 lowercase hex characters, two per hash byte, so
		/// the byte 0x0A becomes "0a"; Encoding.ASCII turns non-ASCII characters into '?' before
		/// hashing.
		/// </summary>
		public string HashString(string Value)
		{
			MD5 md5Hash = MD5.Create();

			// Convert the input string to a byte array and compute the hash.
			byte[] data = Encoding.ASCII.GetBytes(Value );
			data = md5Hash.ComputeHash(data);

			// Create a new Stringbuilder to collect the bytes
			// and create a string.
			string sBuilder = "";

			// Loop through each byte of the hashed data 
			// and format each one as a hexadecimal string.
			for (int i = 0; i < data.Length; i++)
			{
				sBuilder += data[i].ToString("x2").ToLower();
			}

			// Return the hexadecimal string.
			return sBuilder;
		}

		/// <summary>
		/// Both TextChanged handlers apply the same rule on every edit: Submit is enabled only
		/// while neither box is empty.
		/// </summary>
		private void txtUserName_TextChanged(object sender, System.EventArgs e)
		{
			this.btnSubmit.Enabled = false;
			if(this.txtPassword.Text.Length != 0)
			{
				if(this.txtUserName.Text.Length != 0)
				{
					this.btnSubmit.Enabled = true;
				}
			}
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			this.btnSubmit.Enabled = false;
			if(this.txtPassword.Text.Length != 0)
			{
				if(this.txtUserName.Text.Length != 0)
				{
					this.btnSubmit.Enabled = true;
				}
			}
		}

		private void RegistrationKey_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer.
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
			this.btnSubmit = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.mText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new System.Drawing.Point(146, 294);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(117, 23);
			this.btnSubmit.TabIndex = 0;
			this.btnSubmit.Text = "Submit Information";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(95, 202);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "PelbeVan User Name";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(91, 218);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(226, 20);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(91, 266);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(226, 20);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(96, 250);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "PelbeVan Password";
			// 
			// mText
			// 
			this.mText.Location = new System.Drawing.Point(2, 9);
			this.mText.Name = "mText";
			this.mText.Size = new System.Drawing.Size(420, 181);
			this.mText.TabIndex = 5;
			this.mText.Text = "Donation Keys are available to users who have donated $10 or more at PelbeVan." +
				"example to help with development and website costs.\\n\\n";
			// 
			// RegistrationKey
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(422, 332);
			this.Controls.Add(this.mText);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnSubmit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "RegistrationKey";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "RegistrationKey";
			this.Load += new System.EventHandler(this.RegistrationKey_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
