/*
 * Lets the user pick targets from a tree, see each target's load data and overlay the shots of
 * checked targets on one target image. SetTreeView must be called first. ParseTree wraps each
 * target node four levels below the first root in a TNODE, and PopulateList then adds one list row
 * per TNODE in the same order. The check, selection and colour handlers all index targs by list
 * row, so they depend on that shared order. The second tab's Paint handler draws every active
 * target's shots over target.bmp in that target's colour and lists their names in a legend strip.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace PointBlank
{
	public class TargComparison : System.Windows.Forms.Form
	{
		/// <summary>
		/// Per-target state kept beside each tree node: active follows the row's check box, and
		/// colorIDX indexes the colors table.
		/// </summary>
		private class TNODE
		{
			public ControlDatabase.TargetTreeNode target;
			public bool active;
			public int colorIDX;
		};

		/// <summary>
		/// TNODE entries in tree-walk order; entry i belongs to list row i.
		/// </summary>
		private ArrayList targs = new ArrayList();

		/// <summary>
		/// Loaded from target.bmp in the working directory; the Bitmap constructor throws if the
		/// file cannot be loaded, so the form cannot be built without it.
		/// </summary>
		Bitmap	objBitmap;

		/// <summary>
		/// The colour combo lists these 54 entries in the same order, so a combo index can be
		/// stored directly as colorIDX.
		/// </summary>
		private static Color[] colors = { 
			Color.Red, Color.Green, Color.Blue, Color.Gold, Color.Gray,
			Color.Brown, Color.Pink, Color.Aqua,  Color.Azure, Color.BlueViolet,
			Color.Beige, Color.Chartreuse, Color.Chocolate, Color.Crimson, Color.DarkBlue,
			Color.DarkCyan, Color.DarkGoldenrod, Color.DarkGreen, Color.DarkKhaki, Color.DarkGray,
			Color.DarkMagenta, Color.DarkRed, Color.DarkSlateGray, Color.DarkViolet, Color.ForestGreen, 
			Color.Fuchsia, Color.GreenYellow, Color.Indigo, Color.Lavender, Color.LawnGreen, 
			Color.LightCyan, Color.LightGray, Color.LightGreen, Color.LightPink, Color.LightSkyBlue, 
			Color.LightYellow, Color.Magenta, Color.Maroon, Color.MediumBlue, Color.MediumPurple, 
			Color.MediumSeaGreen, Color.MediumTurquoise, Color.Olive, Color.Purple, Color.RosyBrown, 
			Color.SandyBrown, Color.Silver, Color.SkyBlue, Color.Tan, Color.Turquoise, 
			Color.Violet, Color.Yellow, Color.YellowGreen, Color.White
		};

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.ListView mListView;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel imagepanel;
		private ControlUnitEditBox mBulletWeight;
		private ControlUnitEditBox mBulletMfg;
		private ControlUnitEditBox mPowderAmount;
		private ControlUnitEditBox mPowderMfg;
		private ControlUnitEditBox mBulletType;
		private ControlUnitEditBox mPowderType;
		private ControlUnitEditBox mPrimerType;
		private ControlUnitEditBox mCol;
		private ControlUnitEditBox mPrimer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox mColorCombo;
		private System.Windows.Forms.Panel imagepanel2;
		private System.Windows.Forms.Button btnSelectAll;

		public TargComparison()
		{
			InitializeComponent();

			this.objBitmap = new Bitmap("target.bmp");

			// Each edit box gets its value type and caption here, before the selection handler
			// calls SetDataField on it.
			mBulletMfg.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Bullet Mfg");
			mBulletType.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Bullet Type");
			mBulletWeight.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_GRAINS_GRAMS, "Bullet Weight");
			mPowderMfg.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Powder Mfg");
			mPowderType.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Powder Type");
			mPowderAmount.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_GRAINS_GRAMS, "Powder Amount");
			mPrimer.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Primer Mfg");
			mPrimerType.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Primer Type");
			mCol.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "COL");

			for(int i = 0; i < TargComparison.colors.Length; i++)
			{
				// Color.ToString gives text such as "Color [Red]", 11 characters; Substring(7, 3)
				// drops the "Color [" prefix and the closing bracket and leaves "Red".
				string temp = TargComparison.colors[i].ToString().Substring(7, TargComparison.colors[i].ToString().Length - 8);
				this.mColorCombo.Items.Add(temp);
			}
		}

		public void SetTreeView(TreeView tv)
		{
			// ParseTree must run first, since PopulateList builds its rows from targs.
			ParseTree(tv);
			PopulateList();
		}

		private void ParseTree(TreeView tv)
		{
			// The tree must be root, caliber, firearm, load, target; an as cast to the wrong node
			// type yields null, and the next Nodes access then throws.
			for(int i = 0; i < tv.Nodes[0].Nodes.Count; i++)
			{
				TreeNode caliberNode = tv.Nodes[0].Nodes[i];

				for(int j = 0; j < caliberNode.Nodes.Count; j++)
				{
					PointBlank.ControlDatabase.FirearmTreeNode firearmNode = caliberNode.Nodes[j] as PointBlank.ControlDatabase.FirearmTreeNode;
					for(int k = 0; k < firearmNode.Nodes.Count; k++)
					{
						PointBlank.ControlDatabase.LoadTreeNode loadNode = firearmNode.Nodes[k] as PointBlank.ControlDatabase.LoadTreeNode;
						for(int n = 0; n < loadNode.Nodes.Count; n++)
						{
							PointBlank.ControlDatabase.TargetTreeNode targetNode = loadNode.Nodes[n] as PointBlank.ControlDatabase.TargetTreeNode;
							TargComparison.TNODE t = new TargComparison.TNODE();
							t.target = targetNode;
							// New targets are unchecked, so nothing is drawn until their row is
							// checked.
							t.active = false;
							// Colours are assigned by position and wrap around; the target at
							// index 54 is past the 54-entry palette and wraps to index 0, Red.
							t.colorIDX = targs.Count;

							while (t.colorIDX >= TargComparison.colors.Length)
							{
								 t.colorIDX -= TargComparison.colors.Length;
							}

							targs.Add(t);
						}
					}
				}
			}
		}

		public void PopulateList()
		{
			mListView.SuspendLayout();
			// Clear removes the columns as well as the items, so the columns are added again on
			// each call.
			mListView.Clear();
			mListView.View = System.Windows.Forms.View.Details;
			mListView.CheckBoxes = true;
			mListView.FullRowSelect = true;			

			mListView.Columns.Add("Caliber", 130, System.Windows.Forms.HorizontalAlignment.Center);
			mListView.Columns.Add("Firearm Name", 130, System.Windows.Forms.HorizontalAlignment.Center);
			mListView.Columns.Add("Load Name", 130, System.Windows.Forms.HorizontalAlignment.Center);
			mListView.Columns.Add("Target Name", 130, System.Windows.Forms.HorizontalAlignment.Center);

			for(int i = 0; i < targs.Count; i++)
			{
				PointBlank.ControlDatabase.TargetTreeNode targetNode = (targs[i] as TargComparison.TNODE).target;
				// Caliber and firearm name come from the target's grandparent firearm node, not
				// from the caliber node.
				PointBlank.ControlDatabase.LoadTreeNode loadNode = targetNode.Parent as PointBlank.ControlDatabase.LoadTreeNode;
				PointBlank.ControlDatabase.FirearmTreeNode fireNode = loadNode.Parent as PointBlank.ControlDatabase.FirearmTreeNode;

				System.Windows.Forms.ListViewItem lvi = mListView.Items.Add(fireNode.mWeaponData.mCaliber, 0);
				lvi.SubItems.Add(fireNode.mWeaponData.mDrawName);
				lvi.SubItems.Add(loadNode.mName);
				lvi.SubItems.Add(targetNode.mName);
			}
			mListView.ResumeLayout();
		}

		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Both panels are hidden, and only their sizes are used; the image and legend are painted
		/// directly onto the tab page.
		/// </summary>
		private void tabPage2_Paint(object sender, PaintEventArgs e)
		{
  			ControlDatabase.TargetTreeNode firstTarget = targs.Count > 0 ? (targs[0] as TargComparison.TNODE).target : null;

			DrawTarget(e.Graphics, firstTarget, 0, 0, this.imagepanel.Size.Width, this.imagepanel.Size.Height);

			SolidBrush white = new SolidBrush(System.Drawing.Color.White);
			// The legend strip starts at the image's right edge and takes imagepanel2's size.
			Rectangle legendArea = new Rectangle(this.imagepanel.Size.Width, 0, this.imagepanel2.Width, this.imagepanel2.Height);
			e.Graphics.FillRectangle(white, legendArea);

			float yVal = 0.0f;
			for(int x=0;x<targs.Count;x++)
			{
				TargComparison.TNODE tn = targs[x] as TargComparison.TNODE;
				if(!tn.active) continue;
				ControlDatabase.TargetTreeNode p = tn.target;
				StringFormat stringFormat = new StringFormat();
				Font tFont = new Font("Arial", 10);

				// Text height sets both the row step and the indent; with a 16-pixel height, the
				// first name goes at image width + 8, y 8, and each next name 16 pixels lower.
				SizeF size = e.Graphics.MeasureString(p.mTargetName, tFont);
				SolidBrush tBrush = new SolidBrush(TargComparison.colors[tn.colorIDX]);

				e.Graphics.DrawString(p.mName, tFont, tBrush, this.imagepanel.Size.Width + size.Height / 2, yVal + size.Height / 2, stringFormat);
				yVal += size.Height;

				// Once yVal passes the strip height, later active targets get no legend line.
				if(yVal > this.imagepanel2.Height)
					break;
			}
		}

		/// <summary>
		/// Draws the background scaled to the given area, then a 20-pixel disk per active shot of
		/// every active target. Each disk has the target's colour, a black outline and its shot
		/// number in white.
		/// </summary>
		public void DrawTarget(Graphics g, ControlDatabase.TargetTreeNode node, int Left, int Top, int Width, int Height)
		{
			SolidBrush sbwhite = new SolidBrush(System.Drawing.Color.White);
			SolidBrush sbred = new SolidBrush(System.Drawing.Color.Red);
			Pen pblack = new Pen(Color.Black, 1.0f);
			Pen pred = new Pen(Color.Red, 4.0f);
			Pen pred2 = new Pen(Color.Red, 2.0f);
			Pen pgreen2 = new Pen(Color.Green, 2.0f);
			Pen pblue2 = new Pen(Color.Blue, 2.0f);

			Font TextFont = new Font("Arial", 10);
			StringFormat sf = new StringFormat();

			if(objBitmap != null)
				g.DrawImage(objBitmap, Left, Top, Width, Height);

			float xScaleObj, yScaleObj;

			// The scale maps bitmap pixels to the drawn area; a 400-pixel-wide bitmap drawn 200
			// wide gives 0.5.
			xScaleObj = (float)Width / (float)objBitmap.Size.Width;
			yScaleObj = (float)Height / (float)objBitmap.Size.Height;

			for(int x=0;x<targs.Count;x++)
			{
				TargComparison.TNODE tn = targs[x] as TargComparison.TNODE;
				if(!tn.active) continue;
				ControlDatabase.TargetTreeNode p = tn.target;
				float xPixels, yPixels;
				// The shot number is the index in mShotString, which counts inactive shots too, so
				// the numbers drawn can skip values.
				for(int y=0; y != p.mShotString.Count; y++)
				{
					ControlTarget.SHOT shot = (ControlTarget.SHOT) p.mShotString[y];
					SolidBrush tBrush = new SolidBrush(TargComparison.colors[tn.colorIDX]);

					if(shot.mActive)
					{
						float diameter = 20.0f;

						// The factor of 100 turns mX into bitmap pixels before scaling. mY is
						// negated so positive values draw upward. At scale 0.5, mX 1.0 lands 50
						// pixels right of the centre.
						xPixels = (float)(shot.mX * 100.0) * xScaleObj;
						yPixels = -(float)(shot.mY * 100.0) * yScaleObj;

						Pen pBlack = pblack;
						// Width/2 is integer division; the disk's top-left corner is offset by
						// half the diameter so the disk is centred on the shot.
						g.FillEllipse(tBrush, xPixels + (Left + Width/2) - diameter / 2.0f, yPixels + (Top + Height/2) - diameter / 2.0f, diameter,diameter);
						g.DrawEllipse(pBlack, xPixels + (Left + Width/2) - diameter / 2.0f, yPixels + (Top + Height/2) - diameter / 2.0f, diameter,diameter);

						String sNumber = y.ToString();
						SizeF size = g.MeasureString(sNumber, TextFont);
						g.DrawString(sNumber, TextFont, sbwhite, xPixels + (Left + Width/2) - size.Width / 2, yPixels + (Top + Height/2) - size.Height / 2, sf);
					}
				}
			}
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
            this.btnQuit = new System.Windows.Forms.Button();
            this.mListView = new System.Windows.Forms.ListView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.mColorCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.imagepanel2 = new System.Windows.Forms.Panel();
            this.imagepanel = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.mPrimerType = new PointBlank.ControlUnitEditBox();
            this.mCol = new PointBlank.ControlUnitEditBox();
            this.mPrimer = new PointBlank.ControlUnitEditBox();
            this.mPowderType = new PointBlank.ControlUnitEditBox();
            this.mBulletType = new PointBlank.ControlUnitEditBox();
            this.mPowderAmount = new PointBlank.ControlUnitEditBox();
            this.mPowderMfg = new PointBlank.ControlUnitEditBox();
            this.mBulletWeight = new PointBlank.ControlUnitEditBox();
            this.mBulletMfg = new PointBlank.ControlUnitEditBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.Location = new System.Drawing.Point(541, 410);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 0;
            this.btnQuit.Text = "Quit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // mListView
            // 
            this.mListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mListView.Location = new System.Drawing.Point(0, 0);
            this.mListView.Name = "mListView";
            this.mListView.Size = new System.Drawing.Size(596, 265);
            this.mListView.TabIndex = 5;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.mListView_ItemChecked);
            this.mListView.SelectedIndexChanged += new System.EventHandler(this.mListView_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(604, 418);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.mColorCombo);
            this.tabPage1.Controls.Add(this.mPrimerType);
            this.tabPage1.Controls.Add(this.mCol);
            this.tabPage1.Controls.Add(this.mPrimer);
            this.tabPage1.Controls.Add(this.mPowderType);
            this.tabPage1.Controls.Add(this.mBulletType);
            this.tabPage1.Controls.Add(this.mPowderAmount);
            this.tabPage1.Controls.Add(this.mPowderMfg);
            this.tabPage1.Controls.Add(this.mBulletWeight);
            this.tabPage1.Controls.Add(this.mBulletMfg);
            this.tabPage1.Controls.Add(this.mListView);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(596, 392);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Target Information";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // mColorCombo
            // 
            this.mColorCombo.FormattingEnabled = true;
            this.mColorCombo.Location = new System.Drawing.Point(418, 286);
            this.mColorCombo.Name = "mColorCombo";
            this.mColorCombo.Size = new System.Drawing.Size(121, 21);
            this.mColorCombo.TabIndex = 614;
            this.mColorCombo.SelectedIndexChanged += new System.EventHandler(this.mColorCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(415, 270);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 615;
            this.label1.Text = "Draw Color";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.imagepanel2);
            this.tabPage2.Controls.Add(this.imagepanel);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(596, 392);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Comparison Results";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPage2_Paint);
            // 
            // imagepanel2
            // 
            this.imagepanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagepanel2.Location = new System.Drawing.Point(400, 1);
            this.imagepanel2.Name = "imagepanel2";
            this.imagepanel2.Size = new System.Drawing.Size(193, 385);
            this.imagepanel2.TabIndex = 1;
            this.imagepanel2.Visible = false;
            // 
            // imagepanel
            // 
            this.imagepanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagepanel.Location = new System.Drawing.Point(3, 0);
            this.imagepanel.Name = "imagepanel";
            this.imagepanel.Size = new System.Drawing.Size(389, 386);
            this.imagepanel.TabIndex = 0;
            this.imagepanel.Visible = false;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.Location = new System.Drawing.Point(462, 410);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 8;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // mPrimerType
            // 
            this.mPrimerType.Location = new System.Drawing.Point(281, 307);
            this.mPrimerType.Name = "mPrimerType";
            this.mPrimerType.Size = new System.Drawing.Size(120, 40);
            this.mPrimerType.TabIndex = 613;
            // 
            // mCol
            // 
            this.mCol.Location = new System.Drawing.Point(281, 348);
            this.mCol.Name = "mCol";
            this.mCol.Size = new System.Drawing.Size(120, 40);
            this.mCol.TabIndex = 612;
            // 
            // mPrimer
            // 
            this.mPrimer.Location = new System.Drawing.Point(281, 267);
            this.mPrimer.Name = "mPrimer";
            this.mPrimer.Size = new System.Drawing.Size(120, 40);
            this.mPrimer.TabIndex = 611;
            // 
            // mPowderType
            // 
            this.mPowderType.Location = new System.Drawing.Point(141, 307);
            this.mPowderType.Name = "mPowderType";
            this.mPowderType.Size = new System.Drawing.Size(120, 40);
            this.mPowderType.TabIndex = 610;
            // 
            // mBulletType
            // 
            this.mBulletType.Location = new System.Drawing.Point(0, 307);
            this.mBulletType.Name = "mBulletType";
            this.mBulletType.Size = new System.Drawing.Size(120, 40);
            this.mBulletType.TabIndex = 609;
            // 
            // mPowderAmount
            // 
            this.mPowderAmount.Location = new System.Drawing.Point(141, 348);
            this.mPowderAmount.Name = "mPowderAmount";
            this.mPowderAmount.Size = new System.Drawing.Size(120, 40);
            this.mPowderAmount.TabIndex = 608;
            // 
            // mPowderMfg
            // 
            this.mPowderMfg.Location = new System.Drawing.Point(141, 267);
            this.mPowderMfg.Name = "mPowderMfg";
            this.mPowderMfg.Size = new System.Drawing.Size(120, 40);
            this.mPowderMfg.TabIndex = 607;
            // 
            // mBulletWeight
            // 
            this.mBulletWeight.Location = new System.Drawing.Point(0, 348);
            this.mBulletWeight.Name = "mBulletWeight";
            this.mBulletWeight.Size = new System.Drawing.Size(120, 40);
            this.mBulletWeight.TabIndex = 606;
            // 
            // mBulletMfg
            // 
            this.mBulletMfg.Location = new System.Drawing.Point(0, 267);
            this.mBulletMfg.Name = "mBulletMfg";
            this.mBulletMfg.Size = new System.Drawing.Size(120, 40);
            this.mBulletMfg.TabIndex = 605;
            // 
            // TargComparison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.tabControl1);
            this.Name = "TargComparison";
            this.Text = "TargComparison";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selecting a row fills the edit boxes from the load that is the target's parent node.
		/// Setting SelectedIndex raises mColorCombo_SelectedIndexChanged when the index changes,
		/// and that handler writes the index to every selected row. With several rows selected,
		/// they can all take the colour of a later row in this loop.
		/// </summary>
		void mListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			foreach(int x in this.mListView.SelectedIndices)
			{
				TargComparison.TNODE tn = targs[x] as TargComparison.TNODE;
				ControlDatabase.LoadTreeNode p = tn.target.Parent as ControlDatabase.LoadTreeNode;

				this.mBulletMfg.SetDataField(p.mBulletMfg);
				this.mBulletType.SetDataField(p.mBulletType);
				this.mBulletWeight.SetDataField(p.mBulletWeight);
				this.mPowderMfg.SetDataField(p.mPowderMfg);
				this.mPowderType.SetDataField(p.mPowderType);
				this.mPowderAmount.SetDataField(p.mPowderAmount);
				this.mPrimer.SetDataField(p.mPrimerMfg);
				this.mPrimerType.SetDataField(p.mPrimerType);
				this.mCol.SetDataField(p.mCOL);
				this.mColorCombo.SelectedIndex = tn.colorIDX;
			}
		}

		/// <summary>
		/// Every active flag is rebuilt from the check boxes, not only e.Item's, which relies on
		/// row i matching targs[i].
		/// </summary>
		private void mListView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			for(int x=0;x<targs.Count;x++)
			{
				(targs[x] as TargComparison.TNODE).active = this.mListView.Items[x].Checked;
			}
		}

		/// <summary>
		/// Applies the chosen palette index to every selected row; with no selection nothing
		/// changes.
		/// </summary>
		private void mColorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			foreach(int y in this.mListView.SelectedIndices)
			{
				(targs[y] as TargComparison.TNODE).colorIDX = this.mColorCombo.SelectedIndex;
			}
		}

		/// <summary>
		/// Setting Checked raises ItemChecked when the state changes, which also updates active;
		/// the direct assignment sets the same value.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int x=0;x<targs.Count;x++)
			{
				TargComparison.TNODE tn = targs[x] as TargComparison.TNODE;
				this.mListView.Items[x].Checked = true;
				tn.active = this.mListView.Items[x].Checked;
			}
		}
	}
}
