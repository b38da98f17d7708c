/*
 * Exposes a public TreeView that the caller fills, and expands every node on load so all firearms
 * are visible. The result comes back through two public fields, not through DialogResult. A pick
 * is known by a non-null mSelectednode. Closing from the title bar leaves bCancelled false and
 * mSelectednode null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Lets the user pick the firearm a load belongs to. The caller fills tView with caliber nodes
	/// holding copies of their firearms, shows the dialog, then reads mSelectednode and bCancelled.
	/// </summary>
	public class ChooseRifle : System.Windows.Forms.Form
	{
		/// <summary>
		/// One firearm's record as kept on its FirearmTreeNode and saved in database.xml.
		/// mScopeHeight is a number in inches.
		/// </summary>
		public class rifle
		{
			public string mName = "";
			public string mDrawName = "";
			public string mCaliber = "";
			public string mDiameter = "";
			public string mFirearmType = "";
			public string mMfg = "";
			public string mModel = "";
			public string mAction = "";
			public string mStyle = "";
			public string mSerial = "";
			public string mDate = "";
			public string mPrice = "";
			public string mGrade = "";
			public string mScopeMfg = "";
			public string mScopeModel = "";
			public string mScopeSerial = "";
			public string mScopeDate = "";
			public string mScopePrice = "";
			public string mScopeHeight = "";
			public string mComments = "";
		}

		/// <summary>
		/// Every Ok attempt overwrites this field, so it is null after an attempt made on a caliber
		/// node or with nothing selected.
		/// </summary>
		public ControlDatabase.FirearmTreeNode mSelectednode = null;
		public bool bCancelled = false;

		/// <summary>
		/// The tree is public so the caller can add nodes directly. Because Sorted is set, nodes
		/// appear in alphabetical order whatever order they were added in.
		/// </summary>
		public System.Windows.Forms.TreeView tView;
		private System.Windows.Forms.Label mDesc;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public ChooseRifle()
		{
			InitializeComponent();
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
			this.tView = new System.Windows.Forms.TreeView();
			this.mDesc = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mDesc
			// 
			this.mDesc.Location = new System.Drawing.Point(8, 8);
			this.mDesc.Name = "mDesc";
			this.mDesc.Size = new System.Drawing.Size(464, 88);
			this.mDesc.TabIndex = 0;
			// 
			// tView
			// 
			this.tView.HideSelection = false;
			this.tView.Location = new System.Drawing.Point(8, 104);
			this.tView.Name = "tView";
			this.tView.Size = new System.Drawing.Size(464, 232);
			this.tView.Sorted = true;
			this.tView.TabIndex = 1;
			this.tView.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 344);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(248, 344);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ChooseRifle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 376);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tView);
			this.Controls.Add(this.mDesc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseRifle";
			this.Text = "Choose Firearm";
			this.Load += new System.EventHandler(this.ChooseRifle_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetDesc(string text)
		{
			mDesc.Text = text;
		}

		public void SetCancelText(string text)
		{
			btnCancel.Text = text;
		}

		private void ChooseRifle_Load(object sender, System.EventArgs e)
		{
			tView.ExpandAll();
		}

		/// <summary>
		/// Only a firearm can be picked; with a caliber or nothing selected the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The as-cast gives null for a caliber node instead of throwing.
			mSelectednode = tView.SelectedNode as ControlDatabase.FirearmTreeNode;
			if (mSelectednode != null)
			{
				Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			bCancelled = true;
			Close();
		}
	}
}
