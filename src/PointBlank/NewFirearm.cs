/*
 * Collects the details of one firearm and its scope through labelled text boxes, a type combo box
 * and a comments box, then reports whether the user confirmed. A caller can preload every control
 * through the Set methods and read back whatever text the controls hold through the Get methods.
 * mCancelled carries the outcome: OnOK clears it only when the name box is non-empty, and OnCancel
 * or any other close leaves it true. WasCancelled exposes that flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	public class NewFirearm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		
		/// <summary>
		/// Most of these boxes accept at most 128 characters. mName accepts 256 and mComments
		/// accepts 2048.
		/// </summary>
		public System.Windows.Forms.TextBox mScopeMfg;
		public System.Windows.Forms.TextBox mScopeDate;
		public System.Windows.Forms.TextBox mScopePrice;
		public System.Windows.Forms.TextBox mScopeSerial;
		public System.Windows.Forms.TextBox mScopeModel;
		public System.Windows.Forms.TextBox mDate;
		public System.Windows.Forms.TextBox mPrice;
		public System.Windows.Forms.TextBox mSerial;
		public System.Windows.Forms.TextBox mGrade;
		public System.Windows.Forms.TextBox mAction;
		public System.Windows.Forms.TextBox mStyle;
		public System.Windows.Forms.TextBox mModel;
		public System.Windows.Forms.TextBox mMfg;
		/// <summary>
		/// Lists six preset types, but the default DropDown style also lets the user type any other
		/// text.
		/// </summary>
		public System.Windows.Forms.ComboBox mType;
		public System.Windows.Forms.TextBox mComments;
		public System.Windows.Forms.TextBox mName;
		/// <summary>
		/// InitializeComponent makes this box read-only, so the user cannot type here and
		/// SetCaliber is the only way it gets text.
		/// </summary>
		public System.Windows.Forms.TextBox mCaliber;
		
		/// <summary>
		/// Stays true unless OnOK closes the dialog, so the title-bar close box also counts as a
		/// cancel.
		/// </summary>
		public bool mCancelled = true;

		/// <summary>
		/// InitializeComponent never creates this container, so it stays null and the null check in
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components;
		
		public NewFirearm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.mScopeMfg = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.mScopeDate = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.mScopePrice = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.mScopeSerial = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.mScopeModel = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.mDate = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.mPrice = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.mSerial = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.mGrade = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.mAction = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.mStyle = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.mModel = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.mMfg = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.mType = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.mComments = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.mName = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.mCaliber = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mScopeMfg
			// 
			this.mScopeMfg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mScopeMfg.Location = new System.Drawing.Point(8, 168);
			this.mScopeMfg.MaxLength = 128;
			this.mScopeMfg.Name = "mScopeMfg";
			this.mScopeMfg.Size = new System.Drawing.Size(96, 20);
			this.mScopeMfg.TabIndex = 11;
			this.mScopeMfg.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(424, 152);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(100, 16);
			this.label24.TabIndex = 71;
			this.label24.Text = "Purchase Date";
			// 
			// mScopeDate
			// 
			this.mScopeDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mScopeDate.Location = new System.Drawing.Point(424, 168);
			this.mScopeDate.MaxLength = 128;
			this.mScopeDate.Name = "mScopeDate";
			this.mScopeDate.Size = new System.Drawing.Size(96, 20);
			this.mScopeDate.TabIndex = 15;
			this.mScopeDate.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(320, 152);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(100, 16);
			this.label25.TabIndex = 69;
			this.label25.Text = "Purchase Price";
			// 
			// mScopePrice
			// 
			this.mScopePrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mScopePrice.Location = new System.Drawing.Point(320, 168);
			this.mScopePrice.MaxLength = 128;
			this.mScopePrice.Name = "mScopePrice";
			this.mScopePrice.Size = new System.Drawing.Size(96, 20);
			this.mScopePrice.TabIndex = 14;
			this.mScopePrice.Text = "";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(216, 152);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(88, 16);
			this.label26.TabIndex = 67;
			this.label26.Text = "Scope Serial #";
			// 
			// mScopeSerial
			// 
			this.mScopeSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mScopeSerial.Location = new System.Drawing.Point(216, 168);
			this.mScopeSerial.MaxLength = 128;
			this.mScopeSerial.Name = "mScopeSerial";
			this.mScopeSerial.Size = new System.Drawing.Size(96, 20);
			this.mScopeSerial.TabIndex = 13;
			this.mScopeSerial.Text = "";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(112, 152);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 16);
			this.label27.TabIndex = 65;
			this.label27.Text = "Scope Model";
			// 
			// mScopeModel
			// 
			this.mScopeModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mScopeModel.Location = new System.Drawing.Point(112, 168);
			this.mScopeModel.MaxLength = 128;
			this.mScopeModel.Name = "mScopeModel";
			this.mScopeModel.Size = new System.Drawing.Size(96, 20);
			this.mScopeModel.TabIndex = 12;
			this.mScopeModel.Text = "";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 152);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(100, 16);
			this.label28.TabIndex = 63;
			this.label28.Text = "Scope Mfg";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(424, 104);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(100, 16);
			this.label20.TabIndex = 62;
			this.label20.Text = "Purchase Date";
			// 
			// mDate
			// 
			this.mDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mDate.Location = new System.Drawing.Point(424, 120);
			this.mDate.MaxLength = 128;
			this.mDate.Name = "mDate";
			this.mDate.Size = new System.Drawing.Size(96, 20);
			this.mDate.TabIndex = 10;
			this.mDate.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(320, 104);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(100, 16);
			this.label21.TabIndex = 60;
			this.label21.Text = "Purchase Price";
			// 
			// mPrice
			// 
			this.mPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mPrice.Location = new System.Drawing.Point(320, 120);
			this.mPrice.MaxLength = 128;
			this.mPrice.Name = "mPrice";
			this.mPrice.Size = new System.Drawing.Size(96, 20);
			this.mPrice.TabIndex = 9;
			this.mPrice.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(216, 104);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(100, 16);
			this.label22.TabIndex = 58;
			this.label22.Text = "Serial #";
			// 
			// mSerial
			// 
			this.mSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mSerial.Location = new System.Drawing.Point(216, 120);
			this.mSerial.MaxLength = 128;
			this.mSerial.Name = "mSerial";
			this.mSerial.Size = new System.Drawing.Size(96, 20);
			this.mSerial.TabIndex = 8;
			this.mSerial.Text = "";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(112, 104);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 16);
			this.label23.TabIndex = 56;
			this.label23.Text = "Weapon Grade";
			// 
			// mGrade
			// 
			this.mGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mGrade.Location = new System.Drawing.Point(112, 120);
			this.mGrade.MaxLength = 128;
			this.mGrade.Name = "mGrade";
			this.mGrade.Size = new System.Drawing.Size(96, 20);
			this.mGrade.TabIndex = 7;
			this.mGrade.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 104);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(100, 16);
			this.label18.TabIndex = 54;
			this.label18.Text = "Caliber";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(424, 56);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 16);
			this.label17.TabIndex = 52;
			this.label17.Text = "Action";
			// 
			// mAction
			// 
			this.mAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mAction.Location = new System.Drawing.Point(424, 72);
			this.mAction.MaxLength = 128;
			this.mAction.Name = "mAction";
			this.mAction.Size = new System.Drawing.Size(96, 20);
			this.mAction.TabIndex = 6;
			this.mAction.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(320, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 16);
			this.label16.TabIndex = 50;
			this.label16.Text = "Style";
			// 
			// mStyle
			// 
			this.mStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mStyle.Location = new System.Drawing.Point(320, 72);
			this.mStyle.MaxLength = 128;
			this.mStyle.Name = "mStyle";
			this.mStyle.Size = new System.Drawing.Size(96, 20);
			this.mStyle.TabIndex = 5;
			this.mStyle.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(216, 56);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(100, 16);
			this.label15.TabIndex = 48;
			this.label15.Text = "Model";
			// 
			// mModel
			// 
			this.mModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mModel.Location = new System.Drawing.Point(216, 72);
			this.mModel.MaxLength = 128;
			this.mModel.Name = "mModel";
			this.mModel.Size = new System.Drawing.Size(96, 20);
			this.mModel.TabIndex = 4;
			this.mModel.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(112, 56);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(100, 16);
			this.label14.TabIndex = 46;
			this.label14.Text = "Manufacturer";
			// 
			// mMfg
			// 
			this.mMfg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mMfg.Location = new System.Drawing.Point(112, 72);
			this.mMfg.MaxLength = 128;
			this.mMfg.Name = "mMfg";
			this.mMfg.Size = new System.Drawing.Size(96, 20);
			this.mMfg.TabIndex = 3;
			this.mMfg.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 56);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 16);
			this.label13.TabIndex = 44;
			this.label13.Text = "Type";
			// 
			// mType
			// 
			this.mType.Items.AddRange(new object[] {
														"Pistol",
														"Rifle",
														"Shotgun",
														"Muzzle Loader",
														"Air Rifle",
														"Other"});
			this.mType.Location = new System.Drawing.Point(8, 72);
			this.mType.Name = "mType";
			this.mType.Size = new System.Drawing.Size(96, 21);
			this.mType.TabIndex = 2;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 42;
			this.label12.Text = "Comments";
			// 
			// mComments
			// 
			this.mComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mComments.Location = new System.Drawing.Point(8, 216);
			this.mComments.MaxLength = 2048;
			this.mComments.Multiline = true;
			this.mComments.Name = "mComments";
			this.mComments.Size = new System.Drawing.Size(512, 216);
			this.mComments.TabIndex = 16;
			this.mComments.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 16);
			this.label11.TabIndex = 40;
			this.label11.Text = "Firearm Name";
			// 
			// mName
			// 
			this.mName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mName.Location = new System.Drawing.Point(8, 24);
			this.mName.MaxLength = 256;
			this.mName.Name = "mName";
			this.mName.Size = new System.Drawing.Size(512, 20);
			this.mName.TabIndex = 1;
			this.mName.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(191, 448);
			this.button1.Name = "button1";
			this.button1.TabIndex = 17;
			this.button1.Text = "Ok";
			this.button1.Click += new System.EventHandler(this.OnOK);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(271, 448);
			this.button2.Name = "button2";
			this.button2.TabIndex = 17;
			this.button2.Text = "Cancel";
			this.button2.Click += new System.EventHandler(this.OnCancel);
			// 
			// mCaliber
			// 
			this.mCaliber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mCaliber.Location = new System.Drawing.Point(8, 120);
			this.mCaliber.MaxLength = 128;
			this.mCaliber.Name = "mCaliber";
			this.mCaliber.ReadOnly = true;
			this.mCaliber.Size = new System.Drawing.Size(96, 20);
			this.mCaliber.TabIndex = 75;
			this.mCaliber.Text = "";
			// 
			// NewFirearm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 486);
			this.Controls.Add(this.mCaliber);
			this.Controls.Add(this.mScopeMfg);
			this.Controls.Add(this.mScopeDate);
			this.Controls.Add(this.mScopePrice);
			this.Controls.Add(this.mScopeSerial);
			this.Controls.Add(this.mScopeModel);
			this.Controls.Add(this.mDate);
			this.Controls.Add(this.mPrice);
			this.Controls.Add(this.mSerial);
			this.Controls.Add(this.mGrade);
			this.Controls.Add(this.mAction);
			this.Controls.Add(this.mStyle);
			this.Controls.Add(this.mModel);
			this.Controls.Add(this.mMfg);
			this.Controls.Add(this.mComments);
			this.Controls.Add(this.mName);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.label27);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.mType);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewFirearm";
			this.Text = "NewFirearm";
			this.ResumeLayout(false);

		}
		#endregion

			/// <summary>
			/// Replaces the designer caption "NewFirearm" in the title bar with the given string.
			/// </summary>
			public void SetTitleText( string Name)
		{
			this.Text = Name;
		}

		public void SetScopeMfg(string str)
		{
			mScopeMfg.Text = str;
		}
		public void SetScopeDate(string str)
		{
			mScopeDate.Text = str;
		}
		public void SetScopePrice(string str)
		{
			mScopePrice.Text = str;
		}
		public void SetScopeSerial(string str)
		{
			mScopeSerial.Text = str;
		}
		public void SetScopeModel(string str)
		{
			mScopeModel.Text = str;
		}
		public void SetDate(string str)
		{
			mDate.Text = str;
		}
		public void SetPrice(string str)
		{
			mPrice.Text = str;
		}
		public void SetSerial(string str)
		{
			mSerial.Text = str;
		}
		public void SetGrade(string str)
		{
			mGrade.Text = str;
		}
		/// <summary>
		/// Read-only boxes still accept text set from code, so this works even though the user
		/// cannot edit the field.
		/// </summary>
		public void SetCaliber(string str)
		{
			mCaliber.Text = str;
		}
		public void SetAction(string str)
		{
			mAction.Text = str;
		}
		public void SetStyle(string str)
		{
			mStyle.Text = str;
		}
		public void SetModel(string str)
		{
			mModel.Text = str;
		}
		public void SetMfg(string str)
		{
			mMfg.Text = str;
		}
		public void SetComments(string str)
		{
			mComments.Text = str;
		}
		public void SetName(string str)
		{
			mName.Text = str;
		}
		/// <summary>
		/// Setting Text rather than picking an item lets a stored value outside the six presets
		/// still be shown.
		/// </summary>
		public void SetType(string str)
		{
			mType.Text = str;
		}

		public string GetScopeMfg()
		{
			return mScopeMfg.Text;
		}
		public string GetScopeDate()
		{
			return mScopeDate.Text;
		}
		public string GetScopePrice()
		{
			return mScopePrice.Text;
		}
		public string GetScopeSerial()
		{
			return mScopeSerial.Text;
		}
		public string GetScopeModel()
		{
			return mScopeModel.Text;
		}
		public string GetDate()
		{
			return mDate.Text;
		}
		public string GetPrice()
		{
			return mPrice.Text;
		}
		public string GetSerial()
		{
			return mSerial.Text;
		}
		public string GetGrade()
		{
			return mGrade.Text;
		}
		public string GetCaliber()
		{
			return mCaliber.Text;
		}
		public string GetAction()
		{
			return mAction.Text;
		}
		public string GetStyle()
		{
			return mStyle.Text;
		}
		public string GetModel()
		{
			return mModel.Text;
		}
		public string GetMfg()
		{
			return mMfg.Text;
		}
		/// <summary>
		/// Returns the typed or selected text, which is empty if the user chose nothing.
		/// </summary>
		public string GetFirearmType()
		{
			return mType.Text;
		}
		public string GetComments()
		{
			return mComments.Text;
		}
		/// <summary>
		/// After a confirmed close this holds at least one character. A name of only spaces passes,
		/// because OnOK checks length only.
		/// </summary>
		public string GetName()
		{
			return mName.Text;
		}
		/// <summary>
		/// True unless the OK button closed the form, so the caller should check it before trusting
		/// the Get values.
		/// </summary>
		public bool WasCancelled()
		{
			return mCancelled;
		}


		private void OnOK(object sender, System.EventArgs e) 
		{
			// An empty name keeps the dialog open and leaves mCancelled true, so the user must
			// either type a name or press Cancel.
			if ( mName.Text.Length < 1 )
			{
				// Passing this form as owner keeps the warning in front of the dialog.
				MessageBox.Show(this, "You must fill in the Firearm Name field or Cancel", "WARNING", MessageBoxButtons.OK );
			}
			else
			{
				// Only this close clears mCancelled, which is how callers tell a save from a
				// cancel.
				mCancelled = false;
				Close();
			}
		}

		private void OnCancel(object sender, System.EventArgs e) 
		{
			// Sets the flag again so the result reads as cancelled no matter what state came
			// before.
			mCancelled = true;
			this.Close();
		}

	}
}
