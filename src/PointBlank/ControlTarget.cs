/*
 * Shows one shooting session as an editable panel: a target image with plotted shots, a shot
 * table, summary statistics and session conditions, all read from and written back to a
 * ControlDatabase.TargetTreeNode held in nodeRef. SetData loads a node, looks up the image's
 * centre and scale in mTargetInfo, and fills the fields; SaveChanges copies edited fields back.
 * Changes to the shot list go through ReorderListView, which rebuilds the table and recomputes
 * average velocity, group size, widest spread and standard deviation into fields that DrawTarget
 * reads when the image panel repaints. Table row indices match indices into nodeRef.mShotString,
 * and the shot handlers rely on that.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PointBlank
{
    public class ControlTarget : UserControl
    {
        /// <summary>
        /// One recorded hole. mX and mY are offsets from the target centre, with positive Y upward
        /// on screen. Metric input passes through Units.ConvertCM_In or Units.ConvertMs_Fps before
        /// it is stored. Only shots with mActive set enter the statistics and the plot.
        /// </summary>
        public class SHOT
        {
            public double mX;
            public double mY;
            public double mVelocity;
            public bool mActive;
            public Color mColor;
        }

        /// <summary>
        /// Calibration for one target image, matched by name against the node's mTargetName in
        /// SetData. CenterX/CenterY are the bitmap pixel at the target centre, and ScaleX/ScaleY
        /// are bitmap pixels per hundredth of a position unit, since drawing multiplies positions
        /// by 100 and then by these scales.
        /// </summary>
        public class CTargetInfo
        {
            public String name;
            public float CenterX;
            public float CenterY;
            public float ScaleX;
            public float ScaleY;
        }

        /// <summary>
        /// Filled by outside code; SetData scans it in order, and the last entry whose name equals
        /// the node's target name wins.
        /// </summary>
        public ArrayList mTargetInfo;
        /// <summary>
        /// Loaded by UpdateImage from a file path and null until then; DrawTarget and the mouse
        /// handlers scale between its size and the panel's.
        /// </summary>
        private Bitmap objBitmap = null;

        /// <summary>
        /// The order of this table defines the colour combo's item indices, so ResolveColorIndex
        /// results and combo SelectedIndex values are interchangeable; reordering it changes which
        /// colour an index means.
        /// </summary>
        private static Color[] colors = {
	        Color.Aqua,Color.Azure,Color.Blue,Color.Brown,Color.BlueViolet,Color.Beige,Color.Chartreuse,
	        Color.Chocolate,Color.Crimson,Color.DarkBlue,Color.DarkCyan,Color.DarkGoldenrod,Color.DarkGreen,
	        Color.DarkKhaki,Color.DarkGray,Color.DarkMagenta,Color.DarkRed,Color.DarkSlateGray,Color.DarkViolet,
	        Color.ForestGreen,Color.Fuchsia,Color.Gray,Color.Green,Color.GreenYellow,Color.Gold,
	        Color.Indigo,Color.Lavender,Color.LawnGreen,Color.LightCyan,Color.LightGray,
	        Color.LightGreen,Color.LightPink,Color.LightSkyBlue,Color.LightYellow,Color.Magenta,
	        Color.Maroon,Color.MediumBlue,Color.MediumPurple,Color.MediumSeaGreen,Color.MediumTurquoise,
	        Color.Olive,Color.Pink,Color.Purple,Color.RosyBrown,Color.SandyBrown,Color.Silver,Color.SkyBlue,
	        Color.Tan,Color.Turquoise,Color.Violet,Color.Yellow,Color.YellowGreen,Color.White
        };

        /// <summary>
        /// Set by SetReadOnly; right-click adding of shots is blocked while it is true.
        /// </summary>
        public Boolean bReadOnly = false;
        public Boolean bMetric = false;
        /// <summary>
        /// Raised while mShotsTable_SelectedIndexChanged fills the shot edit boxes, so their
        /// TextChanged handlers don't write the displayed, rounded values back into the shot.
        /// </summary>
        public bool bSpecialUnitOverride = false;
        /// <summary>
        /// Set while SetupShotsTable assigns check states, so mShotsTable_ItemCheck does not flip
        /// mActive or queue another rebuild.
        /// </summary>
        bool IgnoreCheck = false;

        /// <summary>
        /// Group geometry produced by CalcAvGroupSize and read by DrawTarget: the mean position of
        /// active shots, twice their mean distance from it, and their bounding box.
        /// </summary>
        double grpCenterX = 0;
        double grpCenterY = 0;
        double grpDiameter  = 0;
        double grpMinX    = 0;
        double grpMaxX    = 0;
        double grpMinY    = 0;
        double grpMaxY    = 0;
        /// <summary>
        /// Distance of the widest pair, stored by CalcWidestSpread.
        /// </summary>
        double grpWidest  = 0;

        /// <summary>
        /// Calibration for the current image: SetData resets it to scale 1 and the bitmap middle,
        /// then overwrites it from mTargetInfo; the target chooser dialog also overwrites it.
        /// </summary>
        float xscale = 1;
        float yscale = 1;
        float xcenter = 0;
        float ycenter = 0;
        /// <summary>
        /// The node being edited. It is null until SetData runs and after ClearNodeRef;
        /// ReorderListView and SetupShotsTable stop early while it is null.
        /// </summary>
        ControlDatabase.TargetTreeNode nodeRef = null;

        public ControlDatabase.TargetTreeNode GetNodeRef()
        {
            return nodeRef;
        }

        /// <summary>
        /// Detaches the node so later rebuilds stop early; the values already on screen stay.
        /// </summary>
        public void ClearNodeRef()
        {
            nodeRef = null;
        }
        public TextBox mEdName;
        public Label label50;
        public Button btnDeleteHole;
        public Label label1;
        public TextBox mEdComment;
        public TextBox edMShotVel;
        public Label label2;
        public GroupBox groupBox1;
        public TextBox edMShotY;
        public Label label4;
        public TextBox edMShotX;
        public Label label3;
        public Panel imagepanel;
        public Label txtMouseLoc;
        public TextBox edMousePos;
        public ControlUnitEditBox mWind;
        public ControlUnitEditBox mElevation;
        public ControlUnitEditBox mDist;
        public ControlUnitEditBox mTemp;
        public ControlUnitEditBox mDate;
        public ToolTip toolTip1;
        public Label label5;
        IContainer components;
        public ControlUnitEditBox mVelocity;
        public ControlUnitEditBox mGroup;
        private Button button1;
        public ControlUnitEditBox mWidest;
        private ListView mShotsTable;
        private ComboBox mColorCombo;
        private Label label6;
        public ControlUnitEditBox mStdDev;

        /// <summary>
        /// Indices into nodeRef.mShotString of the widest-apart pair from CalcWidestSpread, or -1
        /// when no two active shots lie any distance apart; DrawTarget joins them with a blue line.
        /// </summary>
        int grpIdx1 = -1;
        int grpIdx2 = -1;

        /// <summary>
        /// Builds the child controls and creates mTargetInfo. It tells each unit box which unit
        /// pair and caption it handles, then fills the colour combo in the order of colors so combo
        /// indices line up with that table.
        /// </summary>
        public ControlTarget()
        {
            InitializeComponent();

            mTargetInfo = new System.Collections.ArrayList();

            mElevation.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_FT_M, "Elev");
            mWind.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_MPH_KPM, "Wind");
            mDist.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_YARDS_METERS, "Dist");
            mTemp.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_F_C, "Temp");
            mDate.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Date");
            mGroup.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "Av Group");
            mVelocity.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_FPS_MS, "Av Vel");
            mStdDev.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_FPS_MS, "Std Dev");
            mWidest.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "Max Grp");

            // Color.ToString on a named colour gives text like "Color [Aqua]" (12 characters);
            // Substring(7, 12 - 8) drops the 7-character "Color [" prefix and the closing bracket,
            // leaving "Aqua".
            for (int ci = 0; ci < colors.Length; ci++)
            {
                // strip off Color.
                string name = colors[ci].ToString().Substring(7, colors[ci].ToString().Length - 8);
                mColorCombo.Items.Add(name);
            }

            SetToolTips();
        }

        /// <summary>
        /// Inverse of the combo's naming: compares the name with each stripped colour name and
        /// returns the first match, or White for any name not in the table, including null.
        /// </summary>
        public static Color ResolveColor(String name)
        {
            for (int ci = 0; ci < colors.Length; ci++)
            {
                // strip off Color.
                string cname = colors[ci].ToString().Substring(7, colors[ci].ToString().Length - 8);
                if (name == cname)
                {
                    return colors[ci];
                }
            }

            return Color.White;
        }

        // nasty but works. ToString doesn't return a hash like s/b so i cant do constant time lookups
        public static int ResolveColorIndex(Color color)
        {
            for (int ci=0;ci<colors.Length;ci++)
            {
                if (color == colors[ci])
                {
                    return ci;
                }
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds the table from scratch. Clear drops columns as well as rows, so the headers are
        /// re-added with unit labels for the current bMetric. Then one row is added per shot in
        /// list order, with velocity rounded to a whole number and positions to two decimals.
        /// </summary>
        void SetupShotsTable()
        {
            string velTitle = "fps";
            string posTitle = "in";

            if (bMetric == true)
            {
                velTitle = "m/s";
                posTitle = " cm";
            }

            mShotsTable.SuspendLayout();
            mShotsTable.Clear();

            mShotsTable.View = System.Windows.Forms.View.Details;
            mShotsTable.CheckBoxes = true;
            mShotsTable.FullRowSelect = true;

            mShotsTable.Columns.Add("Velocity " + velTitle, 70, HorizontalAlignment.Center);
            mShotsTable.Columns.Add("X " + posTitle,        39, HorizontalAlignment.Center);
            mShotsTable.Columns.Add("Y " + posTitle,        39, HorizontalAlignment.Center);

            // Without a node only the headed, empty table remains.
            if (nodeRef == null) return;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                String temp = String.Format("{0:0.}", Units.ConvertFps_MsIfMetric(item.mVelocity, bMetric));
                ListViewItem lvi = mShotsTable.Items.Add(temp, 0);

                // Assigning Checked raises ItemCheck; the flag makes that handler return before it
                // touches the shot.
                IgnoreCheck = true;
                lvi.Checked = item.mActive;
                IgnoreCheck = false;
                
                temp = String.Format("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mX, bMetric));
                lvi.SubItems.Add(temp);

                temp = String.Format("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mY, bMetric));
                lvi.SubItems.Add(temp);
            }

            mShotsTable.ResumeLayout();
        }

        /// <summary>
        /// Applies the flag to the session fields, per-shot editors, delete button and colour
        /// combo; the four statistic boxes are left as they are.
        /// </summary>
        public void SetReadOnly(Boolean b)
        {
            bReadOnly = b;
            mWind.SetIsReadOnly(bReadOnly);
            mElevation.SetIsReadOnly(bReadOnly);
            mDist.SetIsReadOnly(bReadOnly);
            mTemp.SetIsReadOnly(bReadOnly);
            mDate.SetIsReadOnly(bReadOnly);

            mEdName.ReadOnly = bReadOnly;
            mEdComment.ReadOnly = bReadOnly;

            edMShotVel.ReadOnly = bReadOnly;
            edMShotY.ReadOnly = bReadOnly;
            edMShotX.ReadOnly = bReadOnly;
            edMousePos.ReadOnly = bReadOnly;

            btnDeleteHole.Enabled = !bReadOnly;
            mColorCombo.Enabled = !bReadOnly;
        }

        /// <summary>
        /// Order matters here. nodeRef must be set before the Calc methods and ReorderListView,
        /// which read its shot list. The bitmap must be loaded before its size seeds the default
        /// centre. Per-shot editors stay read-only until a table row is selected.
        /// </summary>
        public void SetData(ControlDatabase.TargetTreeNode node)
        {
            SetReadOnly(false);

            nodeRef = node;

            ControlDatabase.TargetTreeNode tnode = new ControlDatabase.TargetTreeNode();
            tnode = node;

            mElevation.SetDataField (tnode.GetElev());
            mWind.SetDataField      (tnode.GetWind());
            mDist.SetDataField      (tnode.GetTargDist());
            mTemp.SetDataField      (tnode.GetTemp());
            mDate.SetDataField      (tnode.mDate);

            mEdName.Text    = node.mName;
            mEdComment.Text = node.mNotes;

            // prime table with av vel, avgroup, and widest spread
            CalcAvVelocity();
            CalcAvGroupSize();

            ReorderListView();

            edMShotVel.ReadOnly = true;
            edMShotY.ReadOnly = true;
            edMShotX.ReadOnly = true;
            edMousePos.ReadOnly = true;

            UpdateImage(nodeRef.mTargetName);

            // reset these
            xcenter = objBitmap.Width / 2;
            ycenter = objBitmap.Height / 2;
            // Defaults used when no mTargetInfo entry matches: the centre at the bitmap middle
            // (integer halves, so an image 851 wide gives 425) and one bitmap pixel per hundredth
            // of a unit.
            xscale = 1;
            yscale = 1;

            // get targetinfo values
            for (int i = 0; i < mTargetInfo.Count; i++)
            {
                CTargetInfo ti = (CTargetInfo)mTargetInfo[i];

                // Entries are neither sorted nor deduplicated, so a later matching entry overrides
                // an earlier one.
                if (ti.name == nodeRef.mTargetName)
                {
                    xcenter = ti.CenterX;
                    ycenter = ti.CenterY;
                    xscale  = ti.ScaleX;
                    yscale  = ti.ScaleY;
                }
            }
        }

        /// <summary>
        /// Disposes the previous bitmap before replacing it; the Bitmap(string) constructor treats
        /// the name as a file path and throws if the file cannot be loaded.
        /// </summary>
        public void UpdateImage(String targetName)
        {
            if (objBitmap != null) objBitmap.Dispose();
            objBitmap = new Bitmap(targetName);
        }

        /// <summary>
        /// Copies the edited session fields into the node. The average velocity is recomputed from
        /// the shots rather than read from its box, which also refreshes that box and the parent
        /// load. Does nothing when no node is loaded.
        /// </summary>
        public void SaveChanges()
        {
            if (nodeRef == null) return;

            nodeRef.mDate = mDate.GetString();
            nodeRef.mElevation = mElevation.GetValue();
            nodeRef.mName = mEdName.Text;
            nodeRef.mNotes = mEdComment.Text;
            nodeRef.mTargDist = mDist.GetValue();
            nodeRef.mTemperature = mTemp.GetValue();
            nodeRef.mWind = mWind.GetValue();
            nodeRef.mGroupSize = mGroup.GetValue();
            nodeRef.mAvVel = CalcAvVelocity();
        }

        /// <summary>
        /// Passes the flag to each unit box except the date. It then rebuilds the table so its
        /// headers and values use the new units and updates the unit tool tips. Stored shot values
        /// keep the non-metric unit.
        /// </summary>
        public void OnMetric(Boolean isMetric)
        {
            bMetric = isMetric;
            mWind.SetIsMetric(bMetric);
            mElevation.SetIsMetric(bMetric);
            mDist.SetIsMetric(bMetric);
            mTemp.SetIsMetric(bMetric);
            mGroup.SetIsMetric(bMetric);
            mVelocity.SetIsMetric(bMetric);
            mStdDev.SetIsMetric(bMetric);
            mWidest.SetIsMetric(bMetric);

            ReorderListView();
            SetToolTips();
        }

        /// <summary>
        /// The unit tool tips follow bMetric, which is why OnMetric calls this again.
        /// </summary>
        public void SetToolTips()
        {
            toolTip1.SetToolTip(edMousePos,  bMetric == true ? "Centimeters" : "Inches");
            toolTip1.SetToolTip(edMShotVel,  bMetric == true ? "Meters Per Second" : "Feet Per Second");
            toolTip1.SetToolTip(edMShotX,    bMetric == true ? "Centimeters" : "Inches");
            toolTip1.SetToolTip(edMShotY,    bMetric == true ? "Centimeters" : "Inches");

            mDate.SetToolTipString("Date");
            toolTip1.SetToolTip(mEdName,     "Name of this shooting session");
            toolTip1.SetToolTip(mEdComment,  "Comments or Notes");
            toolTip1.SetToolTip(mShotsTable, "Details about individual shots");
            toolTip1.SetToolTip(btnDeleteHole, "Delete a shot");
        }
        
        private void ControlTarget_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Paints the whole panel; the target is stretched to the panel's size with its origin at
        /// the panel's top-left corner.
        /// </summary>
        private void imagepanel_Paint(object sender, PaintEventArgs e)
        {
            DrawTarget(e.Graphics,
             nodeRef,
             0,
             0,
             imagepanel.Size.Width,
             imagepanel.Size.Height);
        }

        /// <summary>
        /// Both getters need a loaded bitmap.
        /// </summary>
        public int GetBGImageWidth()
        {
            return objBitmap.Size.Width;
        }

        public int GetBGImageHeight()
        {
            return objBitmap.Size.Height;
        }

        /// <summary>
        /// Maps a stored position by offsetting from xcenter by position * 100 * xscale bitmap
        /// pixels and scaling by Width / bitmap width; Y is negated so positive values go up.
        /// Example: xcenter 200, xscale 2, panel half the bitmap width (scalex 0.5) and mX 1.5 give
        /// (200 + 300) * 0.5 = 250 pixels right of Left. Draws, in order, the image, the group
        /// circle, the bounding box, the widest-spread line, the active shots and the centre dot.
        /// </summary>
        public void DrawTarget(Graphics g, ControlDatabase.TargetTreeNode node, int Left, int Top, int Width, int Height)
        {
            Brush br = new SolidBrush(Color.White);
            Brush redBrush = new SolidBrush(Color.Red);

            Pen blackPen = new Pen(Color.Black, 1);
            Pen rPen = new Pen(Color.Red, 4);
            Pen rPen2 = new Pen(Color.Red, 2);
            Pen greenPen = new Pen(Color.Green, 2);
            Pen bluePen = new Pen(Color.Blue, 2);
            Font txtFont = new Font("Arial",10);
            StringFormat format = new StringFormat();

            if (objBitmap != null)
            {
                g.DrawImage(objBitmap, new Rectangle(Left,Top,Width,Height));
            }

            // With no node only the background is drawn; past this point the bitmap must be
            // loaded, since the scaling divides by its size.
            if (node == null) return;

            float scalex = (float)Width / objBitmap.Size.Width;
            float scaley = (float)Height / objBitmap.Size.Height;

            SolidBrush brAqua = new SolidBrush(Color.Aquamarine);

            // average position...
            float X = (float)((grpCenterX * 100) * (xscale)) * scalex;
            float Y = -(float)((grpCenterY * 100) * (yscale)) * scaley;

            // grpDiameter is the group's diameter (see CalcAvGroupSize), so half of it is
            // subtracted to centre the circle on the group centre.
            g.DrawEllipse(rPen2, X + Left + xcenter * scalex - (float)((grpDiameter*100 * xscale) * scalex)/2, Y + Top + ycenter * scaley - (float) ((grpDiameter * 100 * yscale) * scaley) / 2, (float)((grpDiameter * 100 * xscale) * scalex), (float)((grpDiameter * 100 * yscale) * scaley));

            // The box's corner comes from grpMinX and grpMinY and is then shifted up by the box
            // height, because screen Y grows downward; this puts the top edge on grpMaxY.
            X = (float)((grpMinX * 100) * (xscale)) * scalex;
            Y = -(float)((grpMinY * 100) * (yscale)) * scaley;

            // grp box
            g.DrawRectangle(greenPen, X + Left + xcenter * scalex, Y + Top + ycenter * scaley - (float) (((grpMaxY-grpMinY) * 100 * yscale) * scaley), 
                                    (float)(((grpMaxX - grpMinX) * 100 * xscale) * scalex), 
                                    (float)(((grpMaxY - grpMinY) * 100 * yscale) * scaley));

            // grp line
            if (grpIdx1 > -1 && grpIdx2 > -1)
            {
                // The indices come from the last CalcWidestSpread and must still be valid for
                // node's list; ReorderListView recomputes them after every add or delete.
                SHOT shot1 = (SHOT)node.mShotString[grpIdx1];
                SHOT shot2 = (SHOT)node.mShotString[grpIdx2];
                
                X = (float)((shot1.mX * 100) * (xscale)) * scalex;
                Y = -(float)((shot1.mY * 100) * (yscale)) * scaley;

                float X2 = (float)((shot2.mX * 100) * (xscale)) * scalex;
                float Y2 = -(float)((shot2.mY * 100) * (yscale)) * scaley;

                g.DrawLine(bluePen, X + Left + xcenter * scalex,
                                    Y + Top + ycenter * scaley,
                                    X2 + Left + xcenter * scalex,
                                    Y2 + Top + ycenter * scaley);

            }

            // plot
            for (int i = 0; i < node.mShotString.Count; i++)
            {
                // Inactive shots are skipped. Each active shot is a 20-pixel disc in its own
                // colour, outlined in thicker red when its row is selected in the table. It is
                // labelled with its list index, which is also its table row.
                SHOT shot = (SHOT)node.mShotString[i];

                Brush shotBr = new SolidBrush(shot.mColor);

                if (shot.mActive == true)
                {
                    float ssiz = 20;

                    X = (float)((shot.mX * 100) * (xscale)) * scalex;
                    Y = -(float)((shot.mY * 100) * (yscale)) * scaley;

                    Pen sPen = blackPen;

                    // The table is single-select, so at most one index can match.
                    foreach (int idx in mShotsTable.SelectedIndices)
                    {
                        if (idx == i) sPen = rPen;
                    }

                    g.FillEllipse(shotBr, X + Left + xcenter * scalex - ssiz/2, Y + Top + ycenter * scaley - ssiz/2, ssiz, ssiz);
                    g.DrawEllipse(sPen,   X + Left + xcenter * scalex - ssiz/2, Y + Top + ycenter * scaley - ssiz/2, ssiz, ssiz);

                    String s = i.ToString();
                    SizeF si = g.MeasureString(s, txtFont);
                    g.DrawString(s, txtFont, redBrush, X + Left + xcenter * scalex - si.Width/2, Y + Top + ycenter * scaley - si.Height / 2, format);
                }
            }

            // PB
            if (node.mShotString.Count == 0 || node.mShotString.Count > 1)
            {
                // The red centre dot is drawn when there are no shots, where the centre stays at
                // 0,0 (the target centre), and when there are two or more; it is not drawn for
                // exactly one. The count includes inactive shots.
                float ssiz = 8;

                X = (float)((grpCenterX * 100) * (xscale)) * scalex;
                Y = -(float)((grpCenterY * 100) * (yscale)) * scaley;

                g.FillEllipse(redBrush, X + Left + xcenter*scalex - ssiz / 2, Y + Top + ycenter*scaley - ssiz / 2, ssiz, ssiz);
            }
        }

        private void ControlTarget_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shows the pointer position measured from the panel centre, scaled into bitmap pixels and
        /// divided by 100. Example: with a panel 425 wide and a bitmap 850 wide, scalex is 2; a
        /// pointer at x 312 gives (312 - 212) * 2 = 200 pixels, shown as 2.00.
        /// </summary>
        private void imagepanel_MouseMove(object sender, MouseEventArgs e)
        {
            Console.WriteLine("Mouse {0} {1}", e.X, e.Y);

            if (objBitmap == null) return; // no need for mouse

            Cursor.Current = Cursors.Cross;

            float scalex = (float)objBitmap.Size.Width  / imagepanel.Size.Width;
            float scaley = (float)objBitmap.Size.Height / imagepanel.Size.Height;

            float X = e.X - imagepanel.Size.Width / 2;
            float Y = e.Y - imagepanel.Size.Height / 2;

            X *= scalex;
            Y = -Y * scaley;

            edMousePos.Text = String.Format("{0:0.00}, {1:0.00}", Units.ConvertIn_CMIfMetric(X / 100.0, bMetric), Units.ConvertIn_CMIfMetric(Y / 100.0, bMetric));
        }

        private void ControlTarget_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Right-click adds a shot: after the velocity dialog, the click is mapped back through
        /// DrawTarget's formula in reverse. Example: a bitmap 850 wide in a 425-wide panel (scalex
        /// 2), xcenter 400 and xscale 2, with a click at x 250, give 500 - 400 = 100 bitmap pixels,
        /// stored as 100 / 200 = 0.5. Cancelling the dialog adds nothing.
        /// </summary>
        private void imagepanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (bReadOnly == true) return;

            if (e.Button == MouseButtons.Right)
            {
                TargetShotVelocity dlg = new TargetShotVelocity();

                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();

                if (dlg.bCancelled == true) return;

                float scalex = (float)objBitmap.Size.Width / imagepanel.Size.Width;
                float scaley = (float)objBitmap.Size.Height / imagepanel.Size.Height;

                float X = e.X * scalex - xcenter;
                float Y = ycenter - e.Y * scaley;

                double vel = Units.SafeStr2Double(dlg.GetVelocity(), true);

                // Velocities are stored in the non-metric unit, so metric entries are converted
                // first.
                if (bMetric) vel = Units.ConvertMs_Fps(vel);

                AddShot(vel, 
                    (X / (100 * xscale)),
                    (Y / (100 * yscale)));

                ReorderListView();
                imagepanel.Invalidate();
            }
        }

        /// <summary>
        /// Appends an active white shot to the end of the node's list, so it takes the next table
        /// row; nodeRef must be set.
        /// </summary>
        void AddShot(double vel, double x, double y)
        {
            SHOT s = new SHOT();
            s.mVelocity = vel;
            s.mX = x;
            s.mY = y;
            s.mActive = true;
            s.mColor = Color.White;

            nodeRef.mShotString.Add(s);
        }

        /// <summary>
        /// The single rebuild point after the shot list changes. It clears and disables the
        /// per-shot editors because the table selection is lost, rebuilds the rows, then recomputes
        /// all four statistics, which refreshes grpIdx and the group fields DrawTarget reads. It
        /// does not repaint; callers invalidate the panel.
        /// </summary>
        void ReorderListView()
        {
            btnDeleteHole.Enabled = false;
            edMShotVel.ReadOnly = true;
            edMShotX.ReadOnly = true;
            edMShotY.ReadOnly = true;
            mColorCombo.Enabled = false;
            // Emptying the boxes raises their TextChanged handlers, which ignore empty text, so no
            // shot is altered.
            edMShotVel.Text = "";
            edMShotX.Text   = "";
            edMShotY.Text   = "";
            // A -1 index raises the combo handler, which returns early without recolouring.
            mColorCombo.SelectedIndex = -1;

            mShotsTable.Clear();

            if (nodeRef == null) return;

            // rebuild
            SetupShotsTable();
            CalcAvVelocity();
            CalcAvGroupSize();
            CalcWidestSpread();
            CalcStdDev();
        }

        /// <summary>
        /// Sample standard deviation of active velocities, dividing by N - 1; with one active shot
        /// or none it shows and returns 0. Example: 2800, 2810 and 2820 have mean 2810 and squared
        /// deviations summing to 200, so the variance is 200 / 2 = 100 and the result is 10.
        /// </summary>
        public double CalcStdDev()
        {
            double avVel = 0;
            double stdDev = 0;
            double vars = 0;
            int N = 0;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == true)
                {
                    N++; // count active shots...
                    avVel += item.mVelocity;
                }
            }

            if (N <= 1)
            {
                mStdDev.SetDataField(String.Format("{0:0.0000}", stdDev));
                return stdDev;
            }

            // calc av vel again just to be sure
            double avgVel = 0;
            if (N != 0)
            {
                avgVel = avVel / N;
            }
            else
            {
                avgVel = 0;
            }

            // calc var
            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == true)
                {
                    double diff = item.mVelocity - avgVel;
                    vars += (diff*diff);
                }
            }

            vars = vars / (N - 1);
            stdDev = Math.Sqrt(vars);
            mStdDev.SetDataField(String.Format("{0:0.0000}", stdDev));

            return stdDev;
        }

        /// <summary>
        /// Mean velocity of active shots, 0 when none are active. The result is shown and stored in
        /// the node. When the node's tree parent is a load node, that parent's velocities are
        /// recalculated too.
        /// </summary>
        public double CalcAvVelocity()
        {
            double avVel = 0;
            int N = 0;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == true)
                {
                    avVel += item.mVelocity; N++;
                }
            }

            if (N != 0)
            {
                avVel /= N;
            }
            else
            {
                avVel = 0;
            }

            mVelocity.SetDataField(avVel.ToString());
            nodeRef.mAvVel = avVel;

            // and send to parent load
            ControlDatabase.LoadTreeNode loadNode = nodeRef.Parent as ControlDatabase.LoadTreeNode;
            if (loadNode != null)
            {
                loadNode.CalculateVelocities(bMetric);
            }

            return avVel;
        }

        /// <summary>
        /// Finds the mean position of active shots, then the mean distance of each from it, and
        /// doubles that to get the figure that is shown and kept in grpDiameter. Example: active
        /// shots at (1, 0) and (-1, 0) give centre (0, 0), distances 1 and 1, mean 1 and a group of
        /// 2. The second loop visits the same shots, so its N is never 0 there.
        /// </summary>
        public void CalcAvGroupSize()
        {
            double avGroup = 0;
            grpCenterX = 0;
            grpCenterY = 0;
            grpDiameter  = 0;
            grpMinX = 99999;
            grpMaxX = -99999;
            grpMinY = 99999;
            grpMaxY = -99999;

            // With no shots, the centre and diameter stay 0 and min/max keep their sentinels.
            mGroup.SetDataField(String.Format("{0:0.0000}", avGroup));
            if (nodeRef.mShotString.Count == 0) return;

            int N = 0;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == true)
                {
                    grpCenterX += item.mX;
                    grpCenterY += item.mY;

                    if (item.mX < grpMinX) grpMinX = item.mX;
                    if (item.mX > grpMaxX) grpMaxX = item.mX;

                    if (item.mY < grpMinY) grpMinY = item.mY;
                    if (item.mY > grpMaxY) grpMaxY = item.mY;

                    N++;
                }
            }

            // With every shot unticked the centre stays 0, as with no shots.
            if (N == 0) return;

            grpCenterX /= N;
            grpCenterY /= N;

            N   = 0;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == true)
                {
                    double deltaX = grpCenterX - item.mX;
                    double deltaY = grpCenterY - item.mY;
                    double rad = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                    avGroup += rad;
                    N++;
                }
            }

            if (N != 0)
            {
                avGroup /= N;
            }
            else
            {
                avGroup = 0;
            }

            avGroup *= 2; // radius...

            grpDiameter = avGroup;

            mGroup.SetDataField(String.Format("{0:0.0000}", avGroup));
        }

        /// <summary>
        /// Compares every ordered pair of active shots and keeps the largest distance. Only a
        /// strictly larger distance replaces the best, so the first pair reached wins ties and
        /// grpIdx1 ends lower than grpIdx2. With fewer than two active shots, or all at one spot,
        /// the result is 0 and both indices stay -1.
        /// </summary>
        public void CalcWidestSpread()
        {
            double max = 0;
            grpIdx1 = -1;
            grpIdx2 = -1;

            mWidest.SetDataField(String.Format("{0:0.0000}", max));
            if (nodeRef.mShotString.Count == 0) return;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];

                if (item.mActive == false) continue;

                for (int j = 0; j < nodeRef.mShotString.Count; j++)
                {
                    SHOT item2 = (SHOT)nodeRef.mShotString[j];

                    if (item2.mActive == false) continue;

                    double deltaX = item.mX - item2.mX;
                    double deltaY = item.mY - item2.mY;
                    double spread = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                    if (spread > max)
                    { 
                        max = spread; 
                        grpWidest = spread;
                        grpIdx1 = i;
                        grpIdx2 = j;
                    }
                }
            }

            mWidest.SetDataField(String.Format("{0:0.0000}", max));

        }

        /// <summary>
        /// Mean distance of every shot, active or not, from the target centre rather than from the
        /// group centre; with an empty list the float division 0 / 0 gives NaN.
        /// </summary>
        public float GetGroupSize()
        {
            float size = 0;

            for (int i = 0; i < nodeRef.mShotString.Count; i++)
            {
                SHOT item = (SHOT)nodeRef.mShotString[i];
                float dist = (float) Math.Sqrt(item.mX * item.mX + item.mY * item.mY);
                size += dist;
            }

            size /= nodeRef.mShotString.Count;

                return size;
        }

        /// <summary>
        /// Removes the selected shot from the node's list and the table at the same index, stopping
        /// after one because removal changes SelectedIndices. The rebuild afterwards restores
        /// matching indices and statistics. With nothing selected only the rebuild runs.
        /// </summary>
        private void btnDeleteHole_Click(object sender, EventArgs e)
        {
            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // delete cur selection
                nodeRef.mShotString.RemoveAt(selection);
                mShotsTable.Items[selection].Remove();
                break; // invalidates list
            }

            ReorderListView();
            imagepanel.Invalidate();
        }

        /// <summary>
        /// Writes each edit's parsed value into the selected shot, converting metric input first.
        /// It updates only that row's velocity cell, then saves, which recomputes the average
        /// velocity. Empty text is ignored, so clearing the box leaves the shot unchanged.
        /// </summary>
        private void edMShotVel_TextChanged(object sender, EventArgs e)
        {
            if (bSpecialUnitOverride) return;
            if (edMShotVel.Text.Length == 0) return;

            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // change velocity
                SHOT item = (SHOT)nodeRef.mShotString[selection];
                item.mVelocity = Units.SafeStr2Double(edMShotVel.Text, true);
                if (bMetric)
                {
                    item.mVelocity = Units.ConvertMs_Fps(item.mVelocity);
                }

                ListViewItem lvitem = mShotsTable.Items[selection] as ListViewItem;
                lvitem.Text = String.Format("{0:0.}", Units.ConvertFps_MsIfMetric(item.mVelocity, bMetric));
                imagepanel.Invalidate();

                SaveChanges();

                return;
            }
        }

        /// <summary>
        /// Same pattern for X, converting centimetre input when metric; group size and widest
        /// spread are recomputed for the new position before the panel repaints.
        /// </summary>
        private void edMShotX_TextChanged(object sender, EventArgs e)
        {
            if (bSpecialUnitOverride) return;
            if (edMShotX.Text.Length == 0) return;

            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // change x
                SHOT item = (SHOT)nodeRef.mShotString[selection];

                item.mX    = Units.SafeStr2Double(edMShotX.Text, true); 
                
                if (bMetric)
                {
                    item.mX = Units.ConvertCM_In(item.mX);
                }

                ListViewItem lvitem = mShotsTable.Items[selection] as ListViewItem;
                lvitem.SubItems[1].Text = String.Format ("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mX, bMetric));
                CalcAvGroupSize();
                CalcWidestSpread();
                imagepanel.Invalidate();
                
                return;
            }
        }

        /// <summary>
        /// As for X but without the early return; the table allows one selection, so the loop runs
        /// at most once.
        /// </summary>
        private void edMShotY_TextChanged(object sender, EventArgs e)
        {
            if (bSpecialUnitOverride) return;

            if (edMShotY.Text.Length == 0) return;

            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // change y
                SHOT item = (SHOT)nodeRef.mShotString[selection];
                item.mY = Units.SafeStr2Double(edMShotY.Text, true);

                if (bMetric)
                {
                    item.mY = Units.ConvertCM_In(item.mY);
                }

                ListViewItem lvitem = mShotsTable.Items[selection] as ListViewItem;
                lvitem.SubItems[2].Text = String.Format("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mY, bMetric));
                CalcAvGroupSize();
                CalcWidestSpread();
                imagepanel.Invalidate();
            }
        }

        /// <summary>
        /// Logs the panel's placement and repaints so the stretched target follows the new size.
        /// </summary>
        private void ControlTarget_SizeChanged(object sender, EventArgs e)
        {
            Console.WriteLine("{0} Loc {1}:{2} Size {3}:{4}", logLineCount++,
                                                              imagepanel.Location.X,
                                                              imagepanel.Location.Y,
                                                              imagepanel.Size.Width,
                                                              imagepanel.Size.Height);
            imagepanel.Invalidate();
        }

        /// <summary>
        /// Shared by all instances; numbers the console lines written by the size and scroll
        /// handlers.
        /// </summary>
        static int logLineCount = 0;

        /// <summary>
        /// Also logs the parent's placement, so this.Parent must be non-null when scrolling.
        /// </summary>
        private void ControlTarget_Scroll(object sender, ScrollEventArgs e)
        {
            Console.WriteLine("{0} Loc {1}:{2} Size {3}:{4}", logLineCount++,
                                                              imagepanel.Location.X,
                                                              imagepanel.Location.Y,
                                                              imagepanel.Size.Width,
                                                              imagepanel.Size.Height);
            Console.WriteLine("{0} Loc {1}:{2} Size {3}:{4}", logLineCount++,
                                                              this.Parent.Location.X, 
                                                              this.Parent.Location.Y, 
                                                              this.Parent.Size.Width,
                                                              this.Parent.Size.Height);
            imagepanel.Invalidate();
        }

        private void ControlTarget_Enter(object sender, EventArgs e)
        {
            Console.WriteLine("");
        }

        /// <summary>
        /// Mirrors the session name into the tree node's label as it is typed; needs a loaded node.
        /// </summary>
        private void NameChanged(object sender, EventArgs e)
        {
            nodeRef.Text = mEdName.Text;
        }

        /// <summary>
        /// On confirmation, takes the image's scale and centre from the chooser and repaints. The
        /// bitmap is reloaded only when the chosen name differs from the old one under a
        /// case-sensitive comparison.
        /// </summary>
        private void NewTarget_Click(object sender, EventArgs e)
        {
            TargetChooser dlg = new TargetChooser(this);

            String oldName = nodeRef.GetTargetName();

            dlg.SetTargetName(nodeRef.GetTargetName());
            dlg.ShowDialog();

            if (dlg.cancelled == false)
            {
                String newName = dlg.GetTargetName();

                xscale = dlg.GetTargetXScale();
                yscale = dlg.GetTargetYScale();
                xcenter = dlg.GetTargetXCenter();
                ycenter = dlg.GetTargetYCenter();

                if (String.Compare(oldName, newName) != 0)
                {
                    nodeRef.mTargetName = newName;
                    UpdateImage(nodeRef.mTargetName);
                }

                imagepanel.Invalidate();
            }
        }

        /// <summary>
        /// CurrentValue is the state before the click, so Unchecked means the box is being ticked
        /// and the shot becomes active.
        /// </summary>
        private void mShotsTable_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (IgnoreCheck) return;

            SHOT item = (SHOT)nodeRef.mShotString[e.Index];

            if (e.CurrentValue == CheckState.Unchecked)
            {
                item.mActive = true;
            }
            else
            {
                item.mActive = false;
            }
            
            // The list is rebuilt once the check box has finished changing; rebuilding it inside
            // the event fails under Mono.
            BeginInvoke(new MethodInvoker(ReorderListView));
            imagepanel.Invalidate();
        }

        /// <summary>
        /// Loads the selected shot into the edit boxes under bSpecialUnitOverride and enables them;
        /// with no selection the delete button stays disabled and the boxes keep their earlier
        /// state. Setting the combo index also raises mColorCombo_SelectedIndexChanged, which
        /// re-assigns the shot's current colour.
        /// </summary>
        private void mShotsTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDeleteHole.Enabled = false;

            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // show shot info
                SHOT item = (SHOT)nodeRef.mShotString[selection];

                btnDeleteHole.Enabled = true;
                bSpecialUnitOverride = true;
                edMShotVel.Text = String.Format("{0:0.00}", Units.ConvertFps_MsIfMetric(item.mVelocity, bMetric));
                edMShotX.Text   = String.Format("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mX, bMetric));
                edMShotY.Text   = String.Format("{0:0.00}", Units.ConvertIn_CMIfMetric(item.mY, bMetric));
                mColorCombo.SelectedIndex = ResolveColorIndex(item.mColor);
                edMShotVel.ReadOnly = false;
                edMShotX.ReadOnly = false;
                edMShotY.ReadOnly = false;
                mColorCombo.Enabled = true;
                bSpecialUnitOverride = false;
            }

            imagepanel.Invalidate();
        }

        /// <summary>
        /// Colours each selected shot with the table entry at the combo index; a -1 index changes
        /// nothing.
        /// </summary>
        private void mColorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ccolor = mColorCombo.SelectedIndex;
            if (ccolor < 0) return;

            foreach (int selection in mShotsTable.SelectedIndices)
            {
                // change color
                SHOT item = (SHOT)nodeRef.mShotString[selection];
                item.mColor = colors[ccolor];
            }
        }

        private void mShotsTable_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter is swallowed and replaced by a Tab, moving focus to the next control.
        /// </summary>
        private void edMShotVel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Same Enter-to-Tab behaviour as the velocity box.
        /// </summary>
        private void edMShotX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Same Enter-to-Tab behaviour as the velocity box.
        /// </summary>
        private void edMShotY_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Releases the component container created in InitializeComponent, which holds the tool
        /// tip, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls and wires their events; the constructor calls it
        /// before anything touches the unit boxes or combo. The shot table is single-select with
        /// scrolling off. The image panel is anchored on all sides, so resizing the control
        /// stretches the target.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mEdName = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.btnDeleteHole = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mEdComment = new System.Windows.Forms.TextBox();
            this.edMShotVel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mColorCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edMShotY = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edMShotX = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.imagepanel = new System.Windows.Forms.Panel();
            this.txtMouseLoc = new System.Windows.Forms.Label();
            this.edMousePos = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.mShotsTable = new System.Windows.Forms.ListView();
            this.mStdDev = new PointBlank.ControlUnitEditBox();
            this.mWidest = new PointBlank.ControlUnitEditBox();
            this.mGroup = new PointBlank.ControlUnitEditBox();
            this.mVelocity = new PointBlank.ControlUnitEditBox();
            this.mWind = new PointBlank.ControlUnitEditBox();
            this.mElevation = new PointBlank.ControlUnitEditBox();
            this.mDist = new PointBlank.ControlUnitEditBox();
            this.mTemp = new PointBlank.ControlUnitEditBox();
            this.mDate = new PointBlank.ControlUnitEditBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mEdName
            // 
            this.mEdName.Location = new System.Drawing.Point(0, 16);
            this.mEdName.Name = "mEdName";
            this.mEdName.Size = new System.Drawing.Size(150, 20);
            this.mEdName.TabIndex = 50;
            this.mEdName.TextChanged += new System.EventHandler(this.NameChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(0, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(120, 13);
            this.label50.TabIndex = 49;
            this.label50.Text = "Shooting Session Name";
            // 
            // btnDeleteHole
            // 
            this.btnDeleteHole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteHole.Location = new System.Drawing.Point(42, 125);
            this.btnDeleteHole.Name = "btnDeleteHole";
            this.btnDeleteHole.Size = new System.Drawing.Size(64, 24);
            this.btnDeleteHole.TabIndex = 80;
            this.btnDeleteHole.TabStop = false;
            this.btnDeleteHole.Text = "Delete";
            this.btnDeleteHole.UseVisualStyleBackColor = true;
            this.btnDeleteHole.Click += new System.EventHandler(this.btnDeleteHole_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(153, 408);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 68;
            this.label1.Text = "Comments";
            // 
            // mEdComment
            // 
            this.mEdComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mEdComment.Location = new System.Drawing.Point(156, 424);
            this.mEdComment.Multiline = true;
            this.mEdComment.Name = "mEdComment";
            this.mEdComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mEdComment.Size = new System.Drawing.Size(423, 73);
            this.mEdComment.TabIndex = 100;
            // 
            // edMShotVel
            // 
            this.edMShotVel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edMShotVel.Location = new System.Drawing.Point(80, 13);
            this.edMShotVel.Name = "edMShotVel";
            this.edMShotVel.Size = new System.Drawing.Size(64, 20);
            this.edMShotVel.TabIndex = 70;
            this.edMShotVel.TextChanged += new System.EventHandler(this.edMShotVel_TextChanged);
            this.edMShotVel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMShotVel_KeyPress);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 69;
            this.label2.Text = "Velocity";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.mColorCombo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnDeleteHole);
            this.groupBox1.Controls.Add(this.edMShotY);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.edMShotX);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.edMShotVel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(0, 341);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 155);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Shot Info";
            // 
            // mColorCombo
            // 
            this.mColorCombo.FormattingEnabled = true;
            this.mColorCombo.Location = new System.Drawing.Point(45, 90);
            this.mColorCombo.Name = "mColorCombo";
            this.mColorCombo.Size = new System.Drawing.Size(99, 21);
            this.mColorCombo.TabIndex = 76;
            this.mColorCombo.SelectedIndexChanged += new System.EventHandler(this.mColorCombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 81;
            this.label6.Text = "Color";
            // 
            // edMShotY
            // 
            this.edMShotY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edMShotY.Location = new System.Drawing.Point(80, 63);
            this.edMShotY.Name = "edMShotY";
            this.edMShotY.Size = new System.Drawing.Size(64, 20);
            this.edMShotY.TabIndex = 74;
            this.edMShotY.TextChanged += new System.EventHandler(this.edMShotY_TextChanged);
            this.edMShotY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMShotY_KeyPress);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 73;
            this.label4.Text = "Y Position";
            // 
            // edMShotX
            // 
            this.edMShotX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edMShotX.Location = new System.Drawing.Point(80, 39);
            this.edMShotX.Name = "edMShotX";
            this.edMShotX.Size = new System.Drawing.Size(64, 20);
            this.edMShotX.TabIndex = 72;
            this.edMShotX.TextChanged += new System.EventHandler(this.edMShotX_TextChanged);
            this.edMShotX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMShotX_KeyPress);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 71;
            this.label3.Text = "X Position";
            // 
            // imagepanel
            // 
            this.imagepanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imagepanel.BackColor = System.Drawing.SystemColors.Control;
            this.imagepanel.Location = new System.Drawing.Point(156, 42);
            this.imagepanel.Name = "imagepanel";
            this.imagepanel.Size = new System.Drawing.Size(425, 360);
            this.imagepanel.TabIndex = 72;
            this.imagepanel.Paint += new System.Windows.Forms.PaintEventHandler(this.imagepanel_Paint);
            this.imagepanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imagepanel_MouseClick);
            this.imagepanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagepanel_MouseMove);
            // 
            // txtMouseLoc
            // 
            this.txtMouseLoc.AutoSize = true;
            this.txtMouseLoc.Location = new System.Drawing.Point(465, 0);
            this.txtMouseLoc.Name = "txtMouseLoc";
            this.txtMouseLoc.Size = new System.Drawing.Size(60, 13);
            this.txtMouseLoc.TabIndex = 73;
            this.txtMouseLoc.Text = "Mouse Pos";
            // 
            // edMousePos
            // 
            this.edMousePos.Location = new System.Drawing.Point(463, 16);
            this.edMousePos.Name = "edMousePos";
            this.edMousePos.ReadOnly = true;
            this.edMousePos.Size = new System.Drawing.Size(62, 20);
            this.edMousePos.TabIndex = 74;
            this.edMousePos.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 75;
            this.label5.Text = "Shot String";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(531, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(54, 37);
            this.button1.TabIndex = 78;
            this.button1.TabStop = false;
            this.button1.Text = "Choose Target";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.NewTarget_Click);
            // 
            // mShotsTable
            // 
            this.mShotsTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.mShotsTable.Location = new System.Drawing.Point(-1, 144);
            this.mShotsTable.MultiSelect = false;
            this.mShotsTable.Name = "mShotsTable";
            this.mShotsTable.Scrollable = false;
            this.mShotsTable.Size = new System.Drawing.Size(152, 193);
            this.mShotsTable.TabIndex = 80;
            this.mShotsTable.TabStop = false;
            this.mShotsTable.UseCompatibleStateImageBehavior = false;
            this.mShotsTable.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.mShotsTable_ItemCheck);
            this.mShotsTable.SelectedIndexChanged += new System.EventHandler(this.mShotsTable_SelectedIndexChanged);
            this.mShotsTable.Leave += new System.EventHandler(this.mShotsTable_Leave);
            // 
            // mStdDev
            // 
            this.mStdDev.Location = new System.Drawing.Point(80, 42);
            this.mStdDev.Name = "mStdDev";
            this.mStdDev.Size = new System.Drawing.Size(70, 40);
            this.mStdDev.TabIndex = 101;
            this.mStdDev.TabStop = false;
            // 
            // mWidest
            // 
            this.mWidest.Location = new System.Drawing.Point(81, 82);
            this.mWidest.Name = "mWidest";
            this.mWidest.Size = new System.Drawing.Size(70, 40);
            this.mWidest.TabIndex = 64;
            this.mWidest.TabStop = false;
            // 
            // mGroup
            // 
            this.mGroup.Location = new System.Drawing.Point(0, 82);
            this.mGroup.Name = "mGroup";
            this.mGroup.Size = new System.Drawing.Size(70, 40);
            this.mGroup.TabIndex = 62;
            this.mGroup.TabStop = false;
            // 
            // mVelocity
            // 
            this.mVelocity.Location = new System.Drawing.Point(0, 42);
            this.mVelocity.Name = "mVelocity";
            this.mVelocity.Size = new System.Drawing.Size(70, 40);
            this.mVelocity.TabIndex = 61;
            this.mVelocity.TabStop = false;
            // 
            // mWind
            // 
            this.mWind.Location = new System.Drawing.Point(398, -4);
            this.mWind.Name = "mWind";
            this.mWind.Size = new System.Drawing.Size(59, 40);
            this.mWind.TabIndex = 55;
            // 
            // mElevation
            // 
            this.mElevation.Location = new System.Drawing.Point(342, -4);
            this.mElevation.Name = "mElevation";
            this.mElevation.Size = new System.Drawing.Size(50, 40);
            this.mElevation.TabIndex = 54;
            // 
            // mDist
            // 
            this.mDist.Location = new System.Drawing.Point(286, -4);
            this.mDist.Name = "mDist";
            this.mDist.Size = new System.Drawing.Size(50, 40);
            this.mDist.TabIndex = 53;
            // 
            // mTemp
            // 
            this.mTemp.Location = new System.Drawing.Point(230, -4);
            this.mTemp.Name = "mTemp";
            this.mTemp.Size = new System.Drawing.Size(50, 40);
            this.mTemp.TabIndex = 52;
            // 
            // mDate
            // 
            this.mDate.Location = new System.Drawing.Point(156, -4);
            this.mDate.Name = "mDate";
            this.mDate.Size = new System.Drawing.Size(66, 40);
            this.mDate.TabIndex = 51;
            // 
            // ControlTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mShotsTable);
            this.Controls.Add(this.mStdDev);
            this.Controls.Add(this.mWidest);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.mGroup);
            this.Controls.Add(this.mVelocity);
            this.Controls.Add(this.mWind);
            this.Controls.Add(this.mElevation);
            this.Controls.Add(this.mDist);
            this.Controls.Add(this.mTemp);
            this.Controls.Add(this.mDate);
            this.Controls.Add(this.mEdComment);
            this.Controls.Add(this.edMousePos);
            this.Controls.Add(this.txtMouseLoc);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mEdName);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.imagepanel);
            this.Controls.Add(this.label5);
            this.Name = "ControlTarget";
            this.Size = new System.Drawing.Size(586, 500);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ControlTarget_Scroll);
            this.SizeChanged += new System.EventHandler(this.ControlTarget_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlTarget_Paint);
            this.Enter += new System.EventHandler(this.ControlTarget_Enter);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlTarget_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ControlTarget_MouseMove);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
