/*
 * A Windows Forms user control that holds up to ten bullet loads, lets the user edit one at a
 * time, and turns them into a range table, trajectory, energy and wind-drift charts, an MOA click
 * table and point-blank ranges. Each load lives in a BallisticsVars slot, and the selected
 * tabCharts page picks which slot the edit boxes show. BalliVars2EditField copies a slot into the
 * boxes under the bIsUpdating guard, and the change handlers copy the boxes back through
 * EditField2BalliVars. The compute button runs BalliCalculator over every drawn slot that passes
 * CheckRanges, fills its TrajectoryData and PBRs and marks it valid; the table, charts and MOA
 * list then read those per-yard samples through the Get* accessors. The chart painters share a set
 * of layout fields, so each one must set its margins, call CalcDrawVars and then call DrawGrid, in
 * that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PointBlank
{
    /// <summary>
    /// Summary description for ControlBallistics.
    /// </summary>
    public class ControlBallistics : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox BalliSelectColor;
        private System.Windows.Forms.TextBox BalliAngle;
        private System.Windows.Forms.Label bLabel_BC;
        private System.Windows.Forms.TextBox BalliBC;
        private System.Windows.Forms.Label bLabel_Angle;
        public System.Windows.Forms.TabControl tabCharts;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Button btnRecompute;
        private ControlUnitEditBox controlScopeHeight;
        private ControlUnitEditBox controlTemperature;
        private ControlUnitEditBox controlTargDist;
        private ControlUnitEditBox controlAltitude;
        private ControlUnitEditBox controlVelocity;
        private ControlUnitEditBox controlWeight;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox edName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnExportTable;
        private System.Windows.Forms.TabPage tab_Misc;
        private System.Windows.Forms.ListView listViewPBR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BtnCalcBC;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button BtnCalcSD;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button BtnCalcME;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button BtnCalcRecoil;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button BtnCalcTKO;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TabPage tab_Wind;
        private System.Windows.Forms.TabPage tab_Energy;
        private System.Windows.Forms.TabPage tab_Trajectory;
        private System.Windows.Forms.TabPage tab_TablePage;
        private System.Windows.Forms.Label TableLoadName;
        public System.Windows.Forms.ListView dataList;
        public System.Windows.Forms.TabControl tabOutput;
        private System.Windows.Forms.TabPage tab_MOA;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox comboMoaType;
        private System.Windows.Forms.Label MoaLoadName;
        public System.Windows.Forms.ListView MOAlist;
        private System.Windows.Forms.Label moaUnitName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox6;

        /// <summary>
        /// Shared calculator for every trajectory in this control. The compute button, the MOA
        /// table and the point-blank search all call its CalculateBallistics.
        /// </summary>
        public BallisticFuncs.Ballistics BalliCalculator = null;
        /// <summary>
        /// Ten load slots, one per tabCharts page, so index i matches tab "Load i+1". The
        /// constructor fills the array, and the handlers index it with tabCharts.SelectedIndex.
        /// </summary>
        public BallisticsVars[] BalliVars = new BallisticsVars[10];
        /// <summary>
        /// Display unit flag set by OnMetric. TrajectoryData is not recomputed when it changes; the
        /// accessors, labels and headers consult it when presenting values.
        /// </summary>
        private bool bIsMetric = false; 
        /// <summary>
        /// Set and cleared by ClearBalliVars and BalliVars2EditField around their field
        /// assignments.
        /// </summary>
        private bool bIsUpdating = false;
        /// <summary>
        /// Defaults applied by SwitchTreeNode. Temperature and elevation only replace a zero value,
        /// while the angle always overwrites the slot's angle.
        /// </summary>
        public double default_Temperature = 0;
        public double default_Elevation = 0;
        public double default_Angle = 0;
        /// <summary>
        /// Tree view passed to the most recent SwitchTreeNode call.
        /// </summary>
        TreeView mTreeViewPtr = null;
        /// <summary>
        /// Largest distance shown in the tables and charts, in display units. UpdateMaxRange
        /// changes it.
        /// </summary>
        int mMaxRange = 1000;
        /// <summary>
        /// Spacing of table rows and the preferred chart column step. UpdateRangeIncrements sets
        /// it, and MOATableHeader raises it to at least 25 for its own use.
        /// </summary>
        int mRangeInc = 25;
        
        /// <summary>
        /// Pixel height of one chart row. On the trajectory and wind charts one row is one unit of
        /// the vertical scale.
        /// </summary>
        float row_height = 15;
        
        /// <summary>
        /// Chart origin and size used by all drawing code. The paint handlers reset the origin to
        /// zero and take the tab page size minus two pixels.
        /// </summary>
        public float startX = 0;
        public float startY = 0;
        public float canvas_height;
        public float canvas_width;
        /// <summary>
        /// Space reserved for axis labels. Each chart painter assigns its own left margin before it
        /// calls CalcDrawVars.
        /// </summary>
        float leftMargin = 20;
        float num_Rows;
        float bottomMargin = 20;
        /// <summary>
        /// Highest elevation found across the drawn loads. CalcDrawVars resets it to 0, and
        /// tab_DrawTrajectory then raises it.
        /// </summary>
        double maxArcHeight = 0;
        /// <summary>
        /// Row index of the zero-elevation line, which DrawGrid draws with the black axis pen.
        /// </summary>
        float arcStartY = 0;
        float colwidth;
        /// <summary>
        /// Lower bound on the pixel width of a column when CalcDrawVars searches for a coarser
        /// step.
        /// </summary>
        float minColWidth = 45;
        float num_Cols = 0;
        float ColMarker;
        /// <summary>
        /// Pixels per unit of distance, so x for distance d is leftMargin + d * hScale. For
        /// example, 475 pixels over 1000 gives 0.475.
        /// </summary>
        float hScale;
        /// <summary>
        /// Distance covered by one grid column, used for the bottom scale labels.
        /// </summary>
        float colStepScale;

        /// <summary>
        /// Accessors for the three defaults. The setters do not touch slots that are already
        /// filled, so a change takes effect at the next SwitchTreeNode.
        /// </summary>
        public double GetDefTemp()
        {
            return default_Temperature;
        }

        public double GetDefElev()
        {
            return default_Elevation;
        }

        public double GetDefAngle()
        {
            return default_Angle;
        }

        public void SetDefTemp(double d)
        {
            default_Temperature = d;
        }

        public void SetDefElev(double d)
        {
            default_Elevation = d;
        }

        public void SetDefAngle(double d)
        {
            default_Angle = d;
        }

        public bool GetIsMetric()
        {
            return bIsMetric;
        }

        public ControlBallistics()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Every unit box feeds the same handler. That handler copies all fields into the
            // selected slot and recolours boxes that are out of range.
            controlAltitude.ValueChanged += new EventHandler(OnUnitValueChanged);
            controlScopeHeight.ValueChanged += new EventHandler(OnUnitValueChanged);
            controlTargDist.ValueChanged += new EventHandler(OnUnitValueChanged);
            controlTemperature.ValueChanged += new EventHandler(OnUnitValueChanged);
            controlWeight.ValueChanged += new EventHandler(OnUnitValueChanged);
            controlVelocity.ValueChanged += new EventHandler(OnUnitValueChanged);

            // Eleven entries, so the combo index equals the colour code: 0 is "Not Drawn" and 1 to
            // 10 are the pen colours from GetColor.
            for (int i = 0; i < 11; i++)
            {
                this.BalliSelectColor.Items.Add(GetColorName(i));
            }

            // Index 1 is Red, which matches the starting colour of slot 0.
            this.BalliSelectColor.SelectedIndex = 1;

            BalliCalculator = new BallisticFuncs.Ballistics();

            // Setup our vars array
            for (int i = 0; i < 10; i++)
            {
                // Slot i starts with colour i + 1, so load 1 is red and load 10 is orange, and no
                // slot starts as Not Drawn.
                BalliVars[i] = new BallisticsVars(i);
                BalliVars[i].mColor = i + 1;
            }

            // Setup gives each box a unit-pair type from ControlUnitEditBox.CONTROL_TYPES and its
            // caption.
            controlAltitude.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_FT_M, "Altitude");
            controlScopeHeight.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "Sight Height");
            controlTargDist.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_YARDS_METERS, "Zero Distance");
            controlTemperature.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_F_C, "Temperature");
            controlWeight.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_GRAINS_GRAMS, "Bullet Weight");
            controlVelocity.Setup(ControlUnitEditBox.CONTROL_TYPES.TYPE_FPS_MS, "Velocity");

            controlAltitude.SetIsReadOnly(false);
            controlScopeHeight.SetIsReadOnly(false);
            controlTargDist.SetIsReadOnly(false);
            controlTemperature.SetIsReadOnly(false);
            controlWeight.SetIsReadOnly(false);
            controlVelocity.SetIsReadOnly(false);

            // Export stays hidden until a valid load is shown on the table tab, as decided in
            // tabOutput_SelectedIndexChanged.
            btnExportTable.Visible = false;
            SetToolTips();

            // Selecting 1 MOA runs MOATableHeader. With no valid slot yet, it leaves the list
            // cleared under "Not Calculated".
            comboMoaType.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label35 = new System.Windows.Forms.Label();
            this.BalliSelectColor = new System.Windows.Forms.ComboBox();
            this.BalliAngle = new System.Windows.Forms.TextBox();
            this.bLabel_BC = new System.Windows.Forms.Label();
            this.BalliBC = new System.Windows.Forms.TextBox();
            this.bLabel_Angle = new System.Windows.Forms.Label();
            this.tabCharts = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnRecompute = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.edName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExportTable = new System.Windows.Forms.Button();
            this.tab_Misc = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.listViewPBR = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BtnCalcBC = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BtnCalcSD = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.BtnCalcME = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.BtnCalcRecoil = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.BtnCalcTKO = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tab_Wind = new System.Windows.Forms.TabPage();
            this.tab_Energy = new System.Windows.Forms.TabPage();
            this.tab_Trajectory = new System.Windows.Forms.TabPage();
            this.tab_TablePage = new System.Windows.Forms.TabPage();
            this.TableLoadName = new System.Windows.Forms.Label();
            this.dataList = new System.Windows.Forms.ListView();
            this.tabOutput = new System.Windows.Forms.TabControl();
            this.tab_MOA = new System.Windows.Forms.TabPage();
            this.comboMoaType = new System.Windows.Forms.ComboBox();
            this.moaUnitName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MoaLoadName = new System.Windows.Forms.Label();
            this.MOAlist = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.controlVelocity = new ControlUnitEditBox();
            this.controlWeight = new ControlUnitEditBox();
            this.controlScopeHeight = new ControlUnitEditBox();
            this.controlTargDist = new ControlUnitEditBox();
            this.controlAltitude = new ControlUnitEditBox();
            this.controlTemperature = new ControlUnitEditBox();
            this.tabCharts.SuspendLayout();
            this.tab_Misc.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tab_TablePage.SuspendLayout();
            this.tabOutput.SuspendLayout();
            this.tab_MOA.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(9, 43);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(128, 16);
            this.label35.TabIndex = 117;
            this.label35.Text = "Select Draw Color";
            // 
            // BalliSelectColor
            // 
            this.BalliSelectColor.ItemHeight = 13;
            this.BalliSelectColor.Location = new System.Drawing.Point(9, 59);
            this.BalliSelectColor.Name = "BalliSelectColor";
            this.BalliSelectColor.Size = new System.Drawing.Size(136, 21);
            this.BalliSelectColor.TabIndex = 101;
            this.BalliSelectColor.SelectedIndexChanged += new System.EventHandler(this.BalliSelectColor_SelectedIndexChanged);
            // 
            // BalliAngle
            // 
            this.BalliAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BalliAngle.Location = new System.Drawing.Point(9, 381);
            this.BalliAngle.Name = "BalliAngle";
            this.BalliAngle.Size = new System.Drawing.Size(136, 20);
            this.BalliAngle.TabIndex = 109;
            this.BalliAngle.TextChanged += new System.EventHandler(this.BalliAngle_TextChanged);
            // 
            // bLabel_BC
            // 
            this.bLabel_BC.Location = new System.Drawing.Point(9, 85);
            this.bLabel_BC.Name = "bLabel_BC";
            this.bLabel_BC.Size = new System.Drawing.Size(130, 16);
            this.bLabel_BC.TabIndex = 120;
            this.bLabel_BC.Text = "Ballistic Coef";
            // 
            // BalliBC
            // 
            this.BalliBC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BalliBC.Location = new System.Drawing.Point(9, 101);
            this.BalliBC.Name = "BalliBC";
            this.BalliBC.Size = new System.Drawing.Size(136, 20);
            this.BalliBC.TabIndex = 102;
            this.BalliBC.TextChanged += new System.EventHandler(this.BalliBC_TextChanged);
            // 
            // bLabel_Angle
            // 
            this.bLabel_Angle.Location = new System.Drawing.Point(9, 365);
            this.bLabel_Angle.Name = "bLabel_Angle";
            this.bLabel_Angle.Size = new System.Drawing.Size(130, 16);
            this.bLabel_Angle.TabIndex = 118;
            this.bLabel_Angle.Text = "Uphill / Downhill Angle";
            // 
            // tabCharts
            // 
            this.tabCharts.Controls.Add(this.tabPage1);
            this.tabCharts.Controls.Add(this.tabPage2);
            this.tabCharts.Controls.Add(this.tabPage3);
            this.tabCharts.Controls.Add(this.tabPage4);
            this.tabCharts.Controls.Add(this.tabPage5);
            this.tabCharts.Controls.Add(this.tabPage6);
            this.tabCharts.Controls.Add(this.tabPage7);
            this.tabCharts.Controls.Add(this.tabPage8);
            this.tabCharts.Controls.Add(this.tabPage9);
            this.tabCharts.Controls.Add(this.tabPage10);
            this.tabCharts.ItemSize = new System.Drawing.Size(46, 18);
            this.tabCharts.Location = new System.Drawing.Point(2, 0);
            this.tabCharts.Name = "tabCharts";
            this.tabCharts.SelectedIndex = 0;
            this.tabCharts.Size = new System.Drawing.Size(160, 22);
            this.tabCharts.TabIndex = 50;
            this.tabCharts.SelectedIndexChanged += new System.EventHandler(this.tabCharts_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMinSize = new System.Drawing.Size(150, 440);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(152, 0);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Load 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(152, 0);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Load 2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(152, 0);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Load 3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(152, 0);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Load 4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(152, 0);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Load 5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(152, 0);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Load 6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(152, 0);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Load 7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(152, 0);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Load 8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(152, 0);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Load 9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage10
            // 
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(152, 0);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "Load 10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(97, 407);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(48, 37);
            this.btnReset.TabIndex = 135;
            this.btnReset.Text = "Reset Data";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnRecompute
            // 
            this.btnRecompute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecompute.Location = new System.Drawing.Point(9, 407);
            this.btnRecompute.Name = "btnRecompute";
            this.btnRecompute.Size = new System.Drawing.Size(82, 37);
            this.btnRecompute.TabIndex = 110;
            this.btnRecompute.Text = "Compute Ballistics";
            this.btnRecompute.Click += new System.EventHandler(this.btnRecompute_Click);
            // 
            // edName
            // 
            this.edName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edName.Location = new System.Drawing.Point(9, 19);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(136, 20);
            this.edName.TabIndex = 100;
            this.edName.TextChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 16);
            this.label1.TabIndex = 134;
            this.label1.Text = "Name";
            // 
            // btnExportTable
            // 
            this.btnExportTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportTable.Location = new System.Drawing.Point(595, 452);
            this.btnExportTable.Name = "btnExportTable";
            this.btnExportTable.Size = new System.Drawing.Size(75, 23);
            this.btnExportTable.TabIndex = 2;
            this.btnExportTable.Text = "Export Data";
            this.btnExportTable.UseVisualStyleBackColor = true;
            this.btnExportTable.Click += new System.EventHandler(this.btnExportTable_Click);
            // 
            // tab_Misc
            // 
            this.tab_Misc.Controls.Add(this.groupBox6);
            this.tab_Misc.Controls.Add(this.listViewPBR);
            this.tab_Misc.Controls.Add(this.groupBox1);
            this.tab_Misc.Controls.Add(this.groupBox2);
            this.tab_Misc.Controls.Add(this.groupBox4);
            this.tab_Misc.Controls.Add(this.groupBox5);
            this.tab_Misc.Controls.Add(this.groupBox3);
            this.tab_Misc.Controls.Add(this.label31);
            this.tab_Misc.Location = new System.Drawing.Point(4, 4);
            this.tab_Misc.Name = "tab_Misc";
            this.tab_Misc.Size = new System.Drawing.Size(502, 442);
            this.tab_Misc.TabIndex = 9;
            this.tab_Misc.Text = "Misc";
            this.tab_Misc.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Location = new System.Drawing.Point(25, 350);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(216, 75);
            this.groupBox6.TabIndex = 223;
            this.groupBox6.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 28);
            this.label3.TabIndex = 222;
            this.label3.Text = "Quickly Convert Between Different Types of Units";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(199, 23);
            this.button1.TabIndex = 221;
            this.button1.Text = "UnitConverter";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listViewPBR
            // 
            this.listViewPBR.FullRowSelect = true;
            this.listViewPBR.Location = new System.Drawing.Point(3, 22);
            this.listViewPBR.Name = "listViewPBR";
            this.listViewPBR.Size = new System.Drawing.Size(260, 210);
            this.listViewPBR.TabIndex = 220;
            this.listViewPBR.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BtnCalcBC);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Location = new System.Drawing.Point(282, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 75);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // BtnCalcBC
            // 
            this.BtnCalcBC.Location = new System.Drawing.Point(8, 51);
            this.BtnCalcBC.Name = "BtnCalcBC";
            this.BtnCalcBC.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcBC.TabIndex = 221;
            this.BtnCalcBC.Text = "Calculate Bullet Ballistic Coefficent";
            this.BtnCalcBC.Click += new System.EventHandler(this.BtnCalcBC_Click);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BtnCalcSD);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Location = new System.Drawing.Point(282, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 75);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            // 
            // BtnCalcSD
            // 
            this.BtnCalcSD.Location = new System.Drawing.Point(8, 46);
            this.BtnCalcSD.Name = "BtnCalcSD";
            this.BtnCalcSD.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcSD.TabIndex = 223;
            this.BtnCalcSD.Text = "Calculate Bullet Sectional Density";
            this.BtnCalcSD.Click += new System.EventHandler(this.BtnCalcSD_Click);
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
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.BtnCalcME);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Location = new System.Drawing.Point(282, 182);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(216, 75);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            // 
            // BtnCalcME
            // 
            this.BtnCalcME.Location = new System.Drawing.Point(8, 46);
            this.BtnCalcME.Name = "BtnCalcME";
            this.BtnCalcME.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcME.TabIndex = 226;
            this.BtnCalcME.Text = "Calculate Muzzle Energy";
            this.BtnCalcME.Click += new System.EventHandler(this.BtnCalcME_Click);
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
            this.groupBox5.Location = new System.Drawing.Point(282, 269);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(216, 75);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            // 
            // BtnCalcRecoil
            // 
            this.BtnCalcRecoil.Location = new System.Drawing.Point(8, 46);
            this.BtnCalcRecoil.Name = "BtnCalcRecoil";
            this.BtnCalcRecoil.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcRecoil.TabIndex = 228;
            this.BtnCalcRecoil.Text = "Calculate Recoil";
            this.BtnCalcRecoil.Click += new System.EventHandler(this.BtnCalcRecoil_Click);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(8, 16);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 27);
            this.label34.TabIndex = 8;
            this.label34.Text = "Using Bullet, Powder and Gun Weights and Muzzle Velocity, computes Recoil";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BtnCalcTKO);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Location = new System.Drawing.Point(283, 350);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(216, 75);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            // 
            // BtnCalcTKO
            // 
            this.BtnCalcTKO.Location = new System.Drawing.Point(8, 46);
            this.BtnCalcTKO.Name = "BtnCalcTKO";
            this.BtnCalcTKO.Size = new System.Drawing.Size(200, 23);
            this.BtnCalcTKO.TabIndex = 229;
            this.BtnCalcTKO.Text = "Calculate Taylor Knockout Factor";
            this.BtnCalcTKO.Click += new System.EventHandler(this.BtnCalcTKO_Click);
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
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(3, 6);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(238, 18);
            this.label31.TabIndex = 4;
            this.label31.Text = "Point Blank Range";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tab_Wind
            // 
            this.tab_Wind.Location = new System.Drawing.Point(4, 4);
            this.tab_Wind.Name = "tab_Wind";
            this.tab_Wind.Size = new System.Drawing.Size(502, 442);
            this.tab_Wind.TabIndex = 8;
            this.tab_Wind.Text = "Wind Drift";
            this.tab_Wind.UseVisualStyleBackColor = true;
            this.tab_Wind.Paint += new System.Windows.Forms.PaintEventHandler(this.tab_Wind_Paint);
            // 
            // tab_Energy
            // 
            this.tab_Energy.Location = new System.Drawing.Point(4, 4);
            this.tab_Energy.Name = "tab_Energy";
            this.tab_Energy.Size = new System.Drawing.Size(502, 442);
            this.tab_Energy.TabIndex = 1;
            this.tab_Energy.Text = "Energy";
            this.tab_Energy.UseVisualStyleBackColor = true;
            this.tab_Energy.Paint += new System.Windows.Forms.PaintEventHandler(this.OnEnergyPaint);
            // 
            // tab_Trajectory
            // 
            this.tab_Trajectory.Location = new System.Drawing.Point(4, 4);
            this.tab_Trajectory.Name = "tab_Trajectory";
            this.tab_Trajectory.Size = new System.Drawing.Size(502, 442);
            this.tab_Trajectory.TabIndex = 0;
            this.tab_Trajectory.Text = "Trajectory";
            this.tab_Trajectory.UseVisualStyleBackColor = true;
            this.tab_Trajectory.Click += new System.EventHandler(this.tab_Trajectory_Click);
            this.tab_Trajectory.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTrajectoryPaint);
            // 
            // tab_TablePage
            // 
            this.tab_TablePage.Controls.Add(this.TableLoadName);
            this.tab_TablePage.Controls.Add(this.dataList);
            this.tab_TablePage.Location = new System.Drawing.Point(4, 4);
            this.tab_TablePage.Name = "tab_TablePage";
            this.tab_TablePage.Size = new System.Drawing.Size(502, 442);
            this.tab_TablePage.TabIndex = 3;
            this.tab_TablePage.Text = "Table Data";
            this.tab_TablePage.UseVisualStyleBackColor = true;
            // 
            // TableLoadName
            // 
            this.TableLoadName.Location = new System.Drawing.Point(0, 0);
            this.TableLoadName.Name = "TableLoadName";
            this.TableLoadName.Size = new System.Drawing.Size(502, 13);
            this.TableLoadName.TabIndex = 1;
            this.TableLoadName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dataList
            // 
            this.dataList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataList.BackColor = System.Drawing.SystemColors.Menu;
            this.dataList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataList.FullRowSelect = true;
            this.dataList.GridLines = true;
            this.dataList.Location = new System.Drawing.Point(0, 16);
            this.dataList.Name = "dataList";
            this.dataList.Size = new System.Drawing.Size(504, 426);
            this.dataList.TabIndex = 0;
            this.dataList.UseCompatibleStateImageBehavior = false;
            // 
            // tabOutput
            // 
            this.tabOutput.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabOutput.Controls.Add(this.tab_TablePage);
            this.tabOutput.Controls.Add(this.tab_Trajectory);
            this.tabOutput.Controls.Add(this.tab_Energy);
            this.tabOutput.Controls.Add(this.tab_Wind);
            this.tabOutput.Controls.Add(this.tab_MOA);
            this.tabOutput.Controls.Add(this.tab_Misc);
            this.tabOutput.Location = new System.Drawing.Point(165, 3);
            this.tabOutput.Name = "tabOutput";
            this.tabOutput.SelectedIndex = 0;
            this.tabOutput.Size = new System.Drawing.Size(510, 468);
            this.tabOutput.TabIndex = 126;
            this.tabOutput.SelectedIndexChanged += new System.EventHandler(this.tabOutput_SelectedIndexChanged);
            // 
            // tab_MOA
            // 
            this.tab_MOA.Controls.Add(this.comboMoaType);
            this.tab_MOA.Controls.Add(this.moaUnitName);
            this.tab_MOA.Controls.Add(this.label2);
            this.tab_MOA.Controls.Add(this.MoaLoadName);
            this.tab_MOA.Controls.Add(this.MOAlist);
            this.tab_MOA.Location = new System.Drawing.Point(4, 4);
            this.tab_MOA.Name = "tab_MOA";
            this.tab_MOA.Size = new System.Drawing.Size(502, 442);
            this.tab_MOA.TabIndex = 7;
            this.tab_MOA.Text = "MOA Table";
            this.tab_MOA.UseVisualStyleBackColor = true;
            // 
            // comboMoaType
            // 
            this.comboMoaType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboMoaType.FormattingEnabled = true;
            this.comboMoaType.Items.AddRange(new object[] {
            "1 MOA",
            "1/2 MOA",
            "1/3 MOA",
            "1/4 MOA",
            "MIL-DOT"});
            this.comboMoaType.Location = new System.Drawing.Point(372, -3);
            this.comboMoaType.Name = "comboMoaType";
            this.comboMoaType.Size = new System.Drawing.Size(121, 21);
            this.comboMoaType.TabIndex = 3;
            this.comboMoaType.SelectedIndexChanged += new System.EventHandler(this.comboMoaType_SelectedIndexChanged);
            // 
            // moaUnitName
            // 
            this.moaUnitName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moaUnitName.Location = new System.Drawing.Point(334, 2);
            this.moaUnitName.Name = "moaUnitName";
            this.moaUnitName.Size = new System.Drawing.Size(35, 13);
            this.moaUnitName.TabIndex = 5;
            this.moaUnitName.Text = "Units";
            this.moaUnitName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(338, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 4;
            // 
            // MoaLoadName
            // 
            this.MoaLoadName.Location = new System.Drawing.Point(0, 2);
            this.MoaLoadName.Name = "MoaLoadName";
            this.MoaLoadName.Size = new System.Drawing.Size(225, 13);
            this.MoaLoadName.TabIndex = 2;
            this.MoaLoadName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MOAlist
            // 
            this.MOAlist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MOAlist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MOAlist.FullRowSelect = true;
            this.MOAlist.Location = new System.Drawing.Point(8, 18);
            this.MOAlist.Name = "MOAlist";
            this.MOAlist.Size = new System.Drawing.Size(487, 408);
            this.MOAlist.TabIndex = 1;
            this.MOAlist.UseCompatibleStateImageBehavior = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(154, 450);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.edName);
            this.panel1.Controls.Add(this.bLabel_Angle);
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.btnRecompute);
            this.panel1.Controls.Add(this.controlVelocity);
            this.panel1.Controls.Add(this.BalliBC);
            this.panel1.Controls.Add(this.controlWeight);
            this.panel1.Controls.Add(this.btnReset);
            this.panel1.Controls.Add(this.controlScopeHeight);
            this.panel1.Controls.Add(this.bLabel_BC);
            this.panel1.Controls.Add(this.BalliSelectColor);
            this.panel1.Controls.Add(this.controlTargDist);
            this.panel1.Controls.Add(this.controlAltitude);
            this.panel1.Controls.Add(this.BalliAngle);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.controlTemperature);
            this.panel1.Location = new System.Drawing.Point(2, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 452);
            this.panel1.TabIndex = 136;
            // 
            // controlVelocity
            // 
            this.controlVelocity.Location = new System.Drawing.Point(9, 121);
            this.controlVelocity.Name = "controlVelocity";
            this.controlVelocity.Size = new System.Drawing.Size(136, 40);
            this.controlVelocity.TabIndex = 103;
            // 
            // controlWeight
            // 
            this.controlWeight.Location = new System.Drawing.Point(9, 161);
            this.controlWeight.Name = "controlWeight";
            this.controlWeight.Size = new System.Drawing.Size(136, 40);
            this.controlWeight.TabIndex = 104;
            this.controlWeight.Load += new System.EventHandler(this.controlWeight_Load);
            // 
            // controlScopeHeight
            // 
            this.controlScopeHeight.Location = new System.Drawing.Point(9, 321);
            this.controlScopeHeight.Name = "controlScopeHeight";
            this.controlScopeHeight.Size = new System.Drawing.Size(136, 40);
            this.controlScopeHeight.TabIndex = 108;
            // 
            // controlTargDist
            // 
            this.controlTargDist.Location = new System.Drawing.Point(9, 241);
            this.controlTargDist.Name = "controlTargDist";
            this.controlTargDist.Size = new System.Drawing.Size(136, 40);
            this.controlTargDist.TabIndex = 106;
            // 
            // controlAltitude
            // 
            this.controlAltitude.Location = new System.Drawing.Point(9, 201);
            this.controlAltitude.Name = "controlAltitude";
            this.controlAltitude.Size = new System.Drawing.Size(136, 40);
            this.controlAltitude.TabIndex = 105;
            // 
            // controlTemperature
            // 
            this.controlTemperature.Location = new System.Drawing.Point(9, 281);
            this.controlTemperature.Name = "controlTemperature";
            this.controlTemperature.Size = new System.Drawing.Size(136, 40);
            this.controlTemperature.TabIndex = 107;
            // 
            // ControlBallistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnExportTable);
            this.Controls.Add(this.tabOutput);
            this.Controls.Add(this.tabCharts);
            this.Name = "ControlBallistics";
            this.Size = new System.Drawing.Size(675, 477);
            this.tabCharts.ResumeLayout(false);
            this.tab_Misc.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tab_TablePage.ResumeLayout(false);
            this.tabOutput.ResumeLayout(false);
            this.tab_MOA.ResumeLayout(false);
            this.tab_MOA.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
  
        /// <summary>
        /// The plain BC text box uses the shared toolTip1, while each unit box receives its text
        /// through its own SetToolTipString.
        /// </summary>
        public void SetToolTips()
        {
            toolTip1.SetToolTip(BalliBC, "Ballistic Coefficient");
            controlAltitude.SetToolTipString("Altitude");
            controlScopeHeight.SetToolTipString("Sight Height above bore");
            controlTargDist.SetToolTipString("Target Zero Distance");
            controlTemperature.SetToolTipString("Temperature");
            controlWeight.SetToolTipString("Bullet Weight");
            controlVelocity.SetToolTipString("Bullet Velocity");
        }

        /// <summary>
        /// Printing is possible only when the slot on the selected tab has been computed.
        /// </summary>
        public bool CanPrint()
        {
            return BalliVars[tabCharts.SelectedIndex].mIsValid;
        }

        /// <summary>
        /// Redraws the trajectory and rebuilds the table from the stored samples, without running a
        /// new calculation. The MOA and point-blank lists are not rebuilt here.
        /// </summary>
        public void UpdateRangeIncrements(int RangeInc)
        {
            this.mRangeInc = RangeInc;
            this.tab_Trajectory.Invalidate();
            UpdateListbox();
        }

        /// <summary>
        /// Same as UpdateRangeIncrements but for the display limit. No calculation runs, so the
        /// charts and table read TrajectoryData as the last compute filled it.
        /// </summary>
        public void UpdateMaxRange(int MaxRange)
        {
            this.mMaxRange = MaxRange;
            this.tab_Trajectory.Invalidate();
            UpdateListbox();
        }

        /// <summary>
        /// Switches display units. The table is rebuilt, the unit boxes are flipped, the three
        /// charts repaint, and the MOA and point-blank lists are regenerated with the new labels.
        /// </summary>
        public void OnMetric(bool isMetric)
        {
            bIsMetric = isMetric;
            UpdateListbox();

            // Fix up the edit boxes
            controlVelocity.SetIsMetric(bIsMetric);
            controlAltitude.SetIsMetric(bIsMetric);
            controlScopeHeight.SetIsMetric(bIsMetric);
            controlTargDist.SetIsMetric(bIsMetric);
            controlTemperature.SetIsMetric(bIsMetric);

            // Force all graphs to Invalidate
            this.tab_Trajectory.Invalidate();
            this.tab_Energy.Invalidate();
            this.tab_Wind.Invalidate();

            MOATableHeader();
            UpdatePBRList();
        }

        /// <summary>
        /// Copies the tree's selected node into a slot the user picks in BalliVarIndexSelect. It
        /// then refreshes the edit boxes for whichever tab is selected, which need not be the slot
        /// just filled.
        /// </summary>
        public void SwitchTreeNode(TreeView tv)
        {
            // Save our tree pointer
            mTreeViewPtr = tv;
            // Only the edit boxes are blanked here; no slot data changes before the dialog.
            ClearBalliVars();

            BalliVarIndexSelect bvis = new BalliVarIndexSelect();
            for (int i = 0; i < BalliVars.Length; i++)
            {
                bvis.SetIndexName(i, BalliVars[i].mName);
            }
            bvis.ShowDialog();

            // Cancelling leaves every slot untouched, but the boxes cleared above are still
            // refilled from the selected tab at the end.
            if (bvis.DoCopy())
            {
                int idx = bvis.GetSelectedIdx();

                // Fill in vars
                TreeNode n = tv.SelectedNode;

                // A firearm node only replaces mFireArm and keeps the load and target already in
                // the slot.
                ControlDatabase.FirearmTreeNode ftn = n as ControlDatabase.FirearmTreeNode;
                if(ftn != null)
                {
                    BalliVars[idx].mFireArm = ftn;
                }

                // A load node clears the target and takes the firearm from its tree parent.
                ControlDatabase.LoadTreeNode ltn = n as ControlDatabase.LoadTreeNode;
                if (ltn != null)
                {
                    BalliVars[idx].mNode = ltn;
                    BalliVars[idx].mTarg = null;
                    BalliVars[idx].mFireArm = ltn.Parent as ControlDatabase.FirearmTreeNode;
                }

                // A target node implies its parent load and grandparent firearm, so all three
                // sources are set. For example, a target under load L under rifle R gives mTarg,
                // mNode = L and mFireArm = R.
                ControlDatabase.TargetTreeNode ttn = n as ControlDatabase.TargetTreeNode;
                if (ttn != null)
                {
                    BalliVars[idx].mTarg = ttn;
                    BalliVars[idx].mNode = ttn.Parent as ControlDatabase.LoadTreeNode;
                    BalliVars[idx].mFireArm = ttn.Parent.Parent as ControlDatabase.FirearmTreeNode;
                }

                // Node2Data applies the firearm, then the load, then the target, so target values
                // win for name and velocity.
                BalliVars[idx].Node2Data();

                // A zero altitude or temperature from the node counts as missing and is replaced
                // by the control default.
                if (BalliVars[idx].mAlt == 0)
                { 
                    BalliVars[idx].mAlt = default_Elevation;
                }

                if (BalliVars[idx].mTemp == 0)
                { 
                    BalliVars[idx].mTemp = default_Temperature;
                }

                // The angle is always replaced by default_Angle, which overrides the 30 that
                // Node2Data sets for targets.
                BalliVars[idx].mAngle = default_Angle;
            }

            BalliVars2EditField();
        }

        /// <summary>
        /// Switching load tabs reloads the edit boxes from the new slot. It then rebuilds the
        /// table, MOA list and point-blank list for that slot and repaints the output tabs.
        /// </summary>
        private void tabCharts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Console.WriteLine("Selected Tab Index: " + tabCharts.SelectedIndex);
            BalliVars2EditField();

            btnExportTable.Visible = false;
            if (tabOutput.SelectedIndex == 0)
            {
                if (BalliVars[tabCharts.SelectedIndex].mIsValid)
                {
                    btnExportTable.Visible = true;
                }
            }
            UpdateListbox();

            MOATableHeader();
            UpdatePBRList();
            tabOutput.Invalidate(true);
        }

        /// <summary>
        /// The combo index is stored directly as the slot's colour code. Code 0 makes
        /// btnRecompute_Click and the painters skip the slot.
        /// </summary>
        private void BalliSelectColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This handler also runs from the constructor before BalliVars is filled; this check
            // makes that call return with no effect.
            if (BalliVars[tabCharts.SelectedIndex] == null)
            {
                return;
            }

            BalliVars[tabCharts.SelectedIndex].mColor = this.BalliSelectColor.SelectedIndex;
            tab_Trajectory.Invalidate();
        }

        /// <summary>
        /// bIsUpdating suppresses the TextChanged and ValueChanged handlers while fields are set from
        /// code. Without it, each assignment would write a half-filled form back into the selected
        /// BalliVars entry.
        /// </summary>
        public void ClearBalliVars()
        {
            bIsUpdating = true; 

            // Clear all the Edit boxes
            BalliBC.Text = "";
            BalliAngle.Text = "";
            edName.Text = "";

            controlVelocity.SetDataField("");
            controlAltitude.SetDataField("");
            controlScopeHeight.SetDataField("");
            controlTargDist.SetDataField("");
            controlTemperature.SetDataField("");
            controlWeight.SetDataField("");

            // CheckRanges recolours the boxes and sets the compute button from the now-empty
            // fields.
            CheckRanges();
            bIsUpdating = false;
        }

        /// <summary>
        /// Copies the selected slot into the edit boxes with ToString, so values show with default
        /// formatting.
        /// </summary>
        public void BalliVars2EditField()
        {
            bIsUpdating = true; 

            // Copy over the data
            controlVelocity.SetDataField(BalliVars[tabCharts.SelectedIndex].mVel.ToString());
            controlAltitude.SetDataField(BalliVars[tabCharts.SelectedIndex].mAlt.ToString());
            controlScopeHeight.SetDataField(BalliVars[tabCharts.SelectedIndex].mScope.ToString());
            controlTargDist.SetDataField(BalliVars[tabCharts.SelectedIndex].mDist.ToString());
            controlTemperature.SetDataField(BalliVars[tabCharts.SelectedIndex].mTemp.ToString());
            controlWeight.SetDataField(BalliVars[tabCharts.SelectedIndex].mWeight.ToString());

            BalliBC.Text = BalliVars[tabCharts.SelectedIndex].mBC.ToString();
            BalliAngle.Text = BalliVars[tabCharts.SelectedIndex].mAngle.ToString();

            // Setting the combo raises BalliSelectColor_SelectedIndexChanged, which has no
            // bIsUpdating guard. It writes the same colour back and invalidates the trajectory
            // chart.
            BalliSelectColor.SelectedIndex = BalliVars[tabCharts.SelectedIndex].mColor;
            edName.Text = BalliVars[tabCharts.SelectedIndex].mName;

            CheckRanges();
            bIsUpdating = false;
        }

        /// <summary>
        /// The reverse of BalliVars2EditField for the selected slot, run on each edit. Colour is
        /// not copied here because the combo handler stores it. mIsValid is left as is, so an
        /// edited slot keeps its old results until the next compute.
        /// </summary>
        public void EditField2BalliVars()
        {
            BalliVars[tabCharts.SelectedIndex].mName = edName.Text;
            // BC and angle are parsed from the plain text boxes with Units.SafeStr2Double; the
            // other six values come from the unit boxes' GetValue.
            BalliVars[tabCharts.SelectedIndex].mBC = Units.SafeStr2Double(BalliBC.Text, true);
            BalliVars[tabCharts.SelectedIndex].mAngle = Units.SafeStr2Double(BalliAngle.Text, true);

            // Update Ballistic Object
            BalliVars[tabCharts.SelectedIndex].mVel = controlVelocity.GetValue();
            BalliVars[tabCharts.SelectedIndex].mAlt = controlAltitude.GetValue();
            BalliVars[tabCharts.SelectedIndex].mScope = controlScopeHeight.GetValue();
            BalliVars[tabCharts.SelectedIndex].mDist = controlTargDist.GetValue();
            BalliVars[tabCharts.SelectedIndex].mTemp = controlTemperature.GetValue();
            BalliVars[tabCharts.SelectedIndex].mWeight = controlWeight.GetValue();
        }

        /// <summary>
        /// Validates the values shown in the edit boxes, paints each failing box light pink, and
        /// enables btnRecompute only when all of them pass. For example, velocity 450 fails the 500
        /// to 4500 band, so that box turns pink and the button is disabled.
        /// </summary>
        public void CheckRanges()
        {
            double Velocity = 0;
            double Temperature = 0;
            double Altitude = 0;
            double TargDist = 0;
            double Weight = 0;
            double bc = 0;
            bool isValid = true;

            Velocity = controlVelocity.GetValue();
            Altitude = controlAltitude.GetValue();
            controlScopeHeight.GetValue();
            TargDist = controlTargDist.GetValue();
            Temperature = controlTemperature.GetValue();
            Weight = controlWeight.GetValue();

            bc = Units.SafeStr2Double(BalliBC.Text, true);

            controlVelocity.SetBGColor(Color.White);
            if ((Velocity < 500) || (Velocity > 4500))
            {
                controlVelocity.SetBGColor(Color.LightPink);
                isValid = false;
            }

            controlTemperature.SetBGColor(Color.White);
            if ((Temperature < -60) || (Temperature > 120))
            {
                controlTemperature.SetBGColor(Color.LightPink);
                isValid = false;
            }

            controlAltitude.SetBGColor(Color.White);
            if ((Altitude < -100) || (Altitude > 20000))
            {
                controlAltitude.SetBGColor(Color.LightPink);
                isValid = false;
            }

            controlTargDist.SetBGColor(Color.White);
            if ((TargDist < 5) || (TargDist > 2000))
            {
                controlTargDist.SetBGColor(Color.LightPink);
                isValid = false;
            }

            controlWeight.SetBGColor(Color.White);
            if ((Weight < 1) || (Weight > 900))
            {
                controlWeight.SetBGColor(Color.LightPink);
                isValid = false;
            }
            
            // Sight height has no range rule; its box is simply reset to white.
            controlScopeHeight.SetBGColor(Color.White);
            
            BalliBC.BackColor = Color.White;
            // BC must lie between 0.020 and 5 inclusive, so 0.015 fails.
            if ((bc < 0.020) || (bc > 5))
            {
                BalliBC.BackColor = Color.LightPink;
                isValid = false;
            }

            this.btnRecompute.Enabled = false;
            if(isValid)
            {
                this.btnRecompute.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same bands as the parameterless CheckRanges to stored values, without
        /// touching the UI. btnRecompute_Click uses it per slot, so slots other than the one on
        /// screen are checked too. The scope argument has no rule.
        /// </summary>
        public bool CheckRanges(double vel, double scope, double temp, double alt, double zero, double weight, double bc)
        {
			// Bounds are inclusive: 500 and 4500 both pass.
			if ((vel < 500) || (vel > 4500))
                return false;
                
			if ((temp < -60) || (temp > 120))
                return false;

			if ((alt < -100) || (alt > 20000))
                return false;

			if ((zero < 5) || (zero > 2000))
                return false;

			if ((weight < 1) || (weight > 900))
                return false;

			if ((bc < 0.020) || (bc > 5))
                return false;

            return true;
        }

        /// <summary>
        /// Name changes need no range check and are stored straight into the slot.
        /// </summary>
        private void edName_TextChanged(object sender, System.EventArgs e)
        {
            if (bIsUpdating)
                return; 

            EditField2BalliVars();
        }

        /// <summary>
        /// Checks first and then stores, while OnUnitValueChanged stores first. The order does not
        /// matter, since CheckRanges reads only the boxes.
        /// </summary>
        private void BalliBC_TextChanged(object sender, System.EventArgs e)
        {
            if (bIsUpdating)
                return;

            CheckRanges();
            EditField2BalliVars();
        }

        private void BalliAngle_TextChanged(object sender, System.EventArgs e)
        {
            if (bIsUpdating)
                return;

            CheckRanges();
            EditField2BalliVars();
        }

        void OnUnitValueChanged(object sender, EventArgs e)
        {
            if (bIsUpdating)
                return;

            EditField2BalliVars();

            CheckRanges();
        }

        /// <summary>
        /// Recomputes every slot, not only the one on screen. Each slot is marked invalid first, so
        /// a slot set to Not Drawn or failing a range check loses its earlier results and drops out
        /// of the charts and tables.
        /// </summary>
        private void btnRecompute_Click(object sender, System.EventArgs e)
        {
            // A millisecond stamp within the current minute, used only for the elapsed-time line
            // written to the console.
            int ShotTime = DateTime.Now.Second * 1000 + DateTime.Now.Millisecond;

            for (int i = 0; i < 10; i++)
            {
                BalliVars[i].mIsValid = false; 
                if (BalliVars[i].mColor != 0)
                {
                    double bc = BalliVars[i].mBC; 
				double vel = BalliVars[i].mVel;
                    double alt;
                    double temp;
                    double scope = BalliVars[i].mScope;
                    double zero = BalliVars[i].mDist;
                    double weight = BalliVars[i].mWeight;
                    double angle = BalliVars[i].mAngle;

                    temp = BalliVars[i].mTemp;
                    alt = BalliVars[i].mAlt;

                    // Ranges are checked on the stored slot values, not on the edit boxes.
                    if (CheckRanges(vel,scope,temp,alt,zero,weight,bc))
                    {
                        // Angles are clamped to 0 to 90, so -15 becomes 0 and 120 becomes 90.
                        if (angle < 0)
                        {
                            angle = 0;
                        }

                        if (angle > 90)
                        {
                            angle = 90;
                        }

                        // Computes samples at a step of 1, one entry per yard from 0 to mMaxRange
                        // metres, the longer of the two units, so a later switch of units still
                        // finds every row. The getters index it by the rounded distance in yards,
                        // which can be one more than the whole yards of mMaxRange metres.
                        BalliCalculator.CalculateBallistics(BalliVars[i].TrajectoryData, bc, weight, vel, zero, scope, temp, alt, angle, (int)Units.ConvertM_Yds(mMaxRange) + 2, 1);
                        BalliVars[i].mIsValid = true;

                        // Shows Export as soon as the slot on screen is valid while the table tab
                        // is open.
                        if (tabOutput.SelectedIndex == 0)
                        {
                            if (BalliVars[tabCharts.SelectedIndex].mIsValid)
                            {
                                btnExportTable.Visible = true;
                            }
                        }

                        // Ten kill-zone sizes, 2 to 20 in steps of 2, each give a zero range and a
                        // maximum range, stored as pairs. For example, kill zone 4 is the second
                        // pass and writes PBRs[2] and PBRs[3]. UpdatePBRList reads them back in
                        // the same order.
                        double ZR, MR;
                        int PBRidx = 0;

                        for (double KillZoneRange = 2; KillZoneRange <= 20; KillZoneRange += 2)
                        {
                            // The slot's zero distance is passed in, but ComputePointBlankRange
                            // replaces it with its own search start.
                            ComputePointBlankRange(KillZoneRange, out ZR, out MR, bc, weight, vel, zero, scope, temp, alt);    
                            BalliVars[i].PBRs[PBRidx++] = ZR; 
                            BalliVars[i].PBRs[PBRidx++] = MR; 
                        }
                    }
                }
            }
            Console.WriteLine("1) Calc took: " + ((((DateTime.Now.Second * 1000) + DateTime.Now.Millisecond) - ShotTime).ToString()));

            // The output lists are rebuilt for the selected tab only. The charts pick up every
            // valid slot when they repaint.
            UpdateListbox();
            MOATableHeader();
            UpdatePBRList();
            tabOutput.Invalidate(true);
            this.listViewPBR.Invalidate();
        }

        /// <summary>
        /// Restores the selected slot's defaults and its starting colour, matching what the
        /// constructor gives that slot, then shows it in the boxes.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            BalliVars[tabCharts.SelectedIndex].Reset(tabCharts.SelectedIndex);
            BalliVars[tabCharts.SelectedIndex].mColor = tabCharts.SelectedIndex + 1;
            BalliVars2EditField();
        }

        /// <summary>
        /// Maps a colour code to a pen colour. Code 0 and any code outside 0 to 10 give white.
        /// </summary>
        public Color GetColor(int i)
        {
            switch(i)
            {
                case 0: return Color.White;
                case 1: return Color.Red;
                case 2: return Color.Blue;
                case 3: return Color.Green;
                case 4: return Color.Brown;
                case 5: return Color.DarkBlue;
                case 6: return Color.Gray;
                case 7: return Color.Cyan;
                case 8: return Color.DarkOliveGreen;
                case 9: return Color.Gold;
                case 10: return Color.Orange;
                default: return Color.White;
            }
        }

        /// <summary>
        /// Names in the same order as GetColor, used to fill the colour combo. Codes out of range
        /// give "error".
        /// </summary>
        public string GetColorName(int i)
        {
            switch (i)
            {
                case 0: return "Not Drawn";
                case 1: return "Red";
                case 2: return "Blue";
                case 3: return "Green";
                case 4: return "Brown";
                case 5: return "DarkBlue";
                case 6: return "Gray";
                case 7: return "Cyan";
                case 8: return "DarkOliveGreen";
                case 9: return "Gold";
                case 10: return "Orange";
                default: return "error";
            }
        }

        /// <summary>
        /// Brush version of GetColor, except that code 0 and unknown codes give black rather than
        /// white.
        /// </summary>
        public Brush GetColorBrush(int i)
        {
            switch (i)
            {
                case 0: return Brushes.Black;
                case 1: return Brushes.Red;
                case 2: return Brushes.Blue;
                case 3: return Brushes.Green;
                case 4: return Brushes.Brown;
                case 5: return Brushes.DarkBlue;
                case 6: return Brushes.Gray;
                case 7: return Brushes.Cyan;
                case 8: return Brushes.DarkOliveGreen;
                case 9: return Brushes.Gold;
                case 10: return Brushes.Orange;
                default: return Brushes.Black;
            }
        }
 
        /// <summary>
        /// Works out rows, columns and scales from the canvas size, margins, mMaxRange and
        /// mRangeInc, for use by DrawGrid and the curve painters. For example, a 500-pixel canvas
        /// with a 25-pixel margin over 1000 at a step of 25 gives 40 columns of 11.875 pixels. That
        /// is below 40, so the search picks the first step giving more than 45 pixels: 100, with 10
        /// columns of 47.5 pixels.
        /// </summary>
        public void CalcDrawVars()
        {
            // calculate column width and number of columns
            minColWidth = 45;
            // Counts the rows of row_height that fit above the bottom margin. A 440-pixel canvas
            // with a 20-pixel margin gives ceil(420 / 15) = 28 rows.
            num_Rows = (int)Math.Ceiling((canvas_height - bottomMargin) / row_height);
            // Integer division, so 1000 / 30 gives 33 columns, and the last label reads 990 while
            // hScale still spans 1000.
            num_Cols = mMaxRange / mRangeInc;
            colwidth = (canvas_width - leftMargin) / num_Cols;
            colStepScale = mRangeInc;

            // Check if were too close together
            if (colwidth < ((float)40.0))
            {
                // Candidate steps run from fine to coarse; the first step whose columns exceed
                // minColWidth is used.
                int[] rangeStepArray = new int[] { 1, 5, 10, 25, 50, 100, 250, 500, 1000 };
                bool bFoundIt = false;

                // Find a better value!
                for (int i = 0; i < 9; i++)
                {
                    float newColW = (canvas_width - leftMargin) / (mMaxRange / rangeStepArray[i]);
                    if (newColW > minColWidth)
                    {
                        num_Cols = mMaxRange / rangeStepArray[i];
                        colwidth = (canvas_width - leftMargin) / num_Cols;
                        colStepScale = rangeStepArray[i];
                        bFoundIt = true;
                        break;
                    }
                }

                // If even 1000 per column is too narrow, the whole width becomes one column
                // labelled with mMaxRange.
                if (!bFoundIt)
                {
                    // Last resort mimimum columns
                    num_Cols = (int)(((float)1.0));
                    colwidth = canvas_width - leftMargin;
                    colStepScale = mMaxRange;
                }
            }

            // calculate horizontal scale and origin
            hScale = (canvas_width - leftMargin) / mMaxRange;

            // Both are reset on every layout pass, so only tab_DrawTrajectory, which sets them
            // after this call, gets a nonzero zero line. The energy and wind charts keep 0.
            maxArcHeight = 0;
            arcStartY = 0;
        }

        /// <summary>
        /// Paints the background, row lines, column lines, borders and bottom distance scale from
        /// the fields set by CalcDrawVars. CalcDrawVars must have run first for the current canvas.
        /// </summary>
        public void DrawGrid(Graphics g)
        {
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            Pen penGrid = new Pen(Color.LightGray, (float)1.0);
            Pen penAxis = new Pen(Color.Black, (float)1.0);
            StringFormat sf = new StringFormat();
            Font mFont = new Font("Arial", 10);
            SolidBrush mSolidBrush = new SolidBrush(System.Drawing.Color.Black);

            // draw white background
            g.FillRectangle(whiteBrush, startX, startY, canvas_width, canvas_height);

            // draw horizontal lines
            for (int i = 1; i < num_Rows; i++)
            {
                // Row arcStartY is drawn black and the other rows light grey. Because the loop
                // starts at 1, an arcStartY of 0 marks no row.
                if (arcStartY == i)
                    g.DrawLine(penAxis, startX + leftMargin, startY + i * row_height, startX + canvas_width - 1, startY + i * row_height);
                else
                    g.DrawLine(penGrid, startX + leftMargin + 1, startY + i * row_height, startX + canvas_width - 1, startY + i * row_height);
            }

            // draw vertical lines
            for (int i = 0; i < num_Cols; i++)
            {
                if (((float)i % (float)ColMarker) == 0)
                {
                    g.DrawLine(penAxis, startX + leftMargin + i * colwidth, startY, startX + leftMargin + i * colwidth, startY + canvas_height - bottomMargin);
                }
                else
                {
                    g.DrawLine(penGrid, startX + leftMargin + i * colwidth, startY, startX + leftMargin + i * colwidth, startY + canvas_height - bottomMargin);
                }
            }
            // draw bounding box
            g.DrawRectangle(penAxis, startX, startY, canvas_width, canvas_height);                                           // all
            g.DrawRectangle(penAxis, startX + leftMargin, startY, canvas_width - leftMargin, canvas_height - bottomMargin);  // graph

            // draw bottom scale
            for (int i = 0; i < (num_Cols+1); i++)
            {
                // assign marker text
                string marker;

                // Labels are multiples of colStepScale, one per column boundary; the first label
                // shows the unit instead of a plain 0.
                if (i == 0)
                {
                    if (bIsMetric)
                    {
                        marker = string.Format("0 M");

                    }
                    else
                    {
                        marker = string.Format("0 Yds");
                    }
                }
                else
                {
                    marker = (i * colStepScale).ToString();
                }

                // position text
                sf.Alignment = StringAlignment.Center;
                // The first and last labels are aligned inward so they stay inside the canvas.
                if (i == 0) sf.Alignment = StringAlignment.Near;
                if (i == num_Cols) sf.Alignment = StringAlignment.Far;

                SizeF size = g.MeasureString(marker, mFont);

                // draw text
                g.DrawString(marker, mFont, mSolidBrush, startX + leftMargin + i * colwidth,
                    startY + canvas_height - bottomMargin, sf);
            }
        }

        /// <summary>
        /// The paint handlers size the chart to the tab page, draw at its origin and include the
        /// load names.
        /// </summary>
        private void OnTrajectoryPaint(object sender, PaintEventArgs e)
        {
            startX = 0;
            startY = 0;
            canvas_height = tab_Trajectory.Size.Height-2;
            canvas_width = tab_Trajectory.Size.Width-2;
            tab_DrawTrajectory(e.Graphics, true);
        }

        /// <summary>
        /// Draws every valid, drawn slot on one chart, one row per unit of elevation. The zero line
        /// sits arcStartY rows from the top, so the highest point of any curve fits.
        /// </summary>
        public void tab_DrawTrajectory(Graphics g, bool drawNames)
        {
            leftMargin = 25;
            bottomMargin = 20;
            CalcDrawVars();

            // Find our max arc height !
            for (int TrajectoryIDX = 0; TrajectoryIDX < 10; TrajectoryIDX++)
            {
                if ((BalliVars[TrajectoryIDX].mIsValid) && (BalliVars[TrajectoryIDX].mColor != 0))
                {
                    // Samples display distances 0 to 2000 whatever mMaxRange is, so the vertical
                    // scale can come from points beyond the visible range.
                    for (int i = 0; i < 2001; i++)
                    {
                        double f = GetElevation(i, TrajectoryIDX);
                        if (f > maxArcHeight)
                            maxArcHeight = f;
                    }
                }
            }

            arcStartY = (int)Math.Ceiling(maxArcHeight);

            DrawGrid(g);

            Font mFont = new Font("Arial", 10);
            SolidBrush mSolidBrush = new SolidBrush(System.Drawing.Color.Black);
            StringFormat sf = new StringFormat();

            // The label for row i is arcStartY - i, which matches the elevation at that line. Row
            // 0 is skipped but still decrements, so with arcStartY 3, rows 1, 2 and 3 read 2, 1
            // and 0.
            int markerVal = (int)arcStartY; //eg.. 11 13 15 etc
            for (int i = 0; i < num_Rows; i++)
            {
                string marker;
                if (i == 0)
                {
                    markerVal--;
                    continue;
                }

                // The bottom row shows the unit instead of a number.
                if (i == (num_Rows - 1))
                {
                    marker = string.Format("{0}", bIsMetric == true ? "cm" : "in");
                }
                else
                {
                    marker = string.Format("{0}", markerVal--);
                }

                sf.Alignment = StringAlignment.Far;

                System.Drawing.SizeF size = new System.Drawing.SizeF();

                size = g.MeasureString(marker, mFont);

                // draw text
                g.DrawString(marker, mFont, mSolidBrush, startX + leftMargin,
                    startY + (i * row_height) - (size.Height/2),
                    sf);
            }
            // Create string to draw.


            sf.Alignment = StringAlignment.Near;
            // Legend entries stack upward from the bottom of the plot, one row each, in slot
            // order.
            int idx = 1;
        
            for (int i = 0; i < 10; i++)
            {
                if ((BalliVars[i].mColor != 0) && (BalliVars[i].mIsValid))
                {
                    DrawTrajectory(g, BalliVars[i].mColor, i);
                    SolidBrush drawBrush = new SolidBrush(GetColor(BalliVars[i].mColor));
                    if(drawNames)
                        g.DrawString(BalliVars[i].mName, mFont, drawBrush, startX + leftMargin,
                                 startY + canvas_height - bottomMargin - (idx* row_height), sf);
                    idx++;
                }
            }
        }

        /// <summary>
        /// Plots one slot's elevation curve sample by sample. y moves down one row per unit of
        /// elevation below the arcStartY line.
        /// </summary>
        private void DrawTrajectory(Graphics g, int color, int TrajectoryIdx)
        {
            if (color == 0)
            {
                return;
            }

            float x, y;
            Pen penGraph = new Pen(GetColor(color), (float)1.0);

            // used for plotting the points
            float oldX = 0,oldY=0;
            // Returns at the first point below the plot or past the right edge. hScale maps
            // mMaxRange to the canvas edge, so the curve ends there even though the loop runs to
            // 2000.
            for (int i = 0; i < 2001; i++)
            {
                // calculate x and y canvas points
                x = startX + leftMargin + i * hScale;
                y = startY + (arcStartY) * row_height - (float)GetElevation(i, TrajectoryIdx) * row_height;

                // The first point seeds the previous point, so the first segment has zero length.
                if (i == 0)
                {
                    // starting point
                    oldX = x;
                    oldY = y;
                }

                if (y < startY + canvas_height - bottomMargin && x < startX + canvas_width - 1)
                    g.DrawLine(penGraph, oldX, oldY, x, y);
                else
                    return;

                // set the variables for the next step
                oldX = x;
                oldY = y;

            }
        }

        private void OnEnergyPaint(object sender, PaintEventArgs e)
        {
            startX = 0;
            startY = 0;
            canvas_height = tab_Energy.Size.Height - 2;
            canvas_width = tab_Energy.Size.Width - 2;
            tab_DrawEnergy(e.Graphics, true);
        }

        /// <summary>
        /// Energy chart. The vertical scale runs from the highest muzzle energy, rounded up to a
        /// thousand, down to the lowest energy at mMaxRange, rounded down to a hundred.
        /// </summary>
        public void tab_DrawEnergy(Graphics g, bool drawNames)
        {
            leftMargin = 35;
            bottomMargin = 20;
            CalcDrawVars();

            // Draw Grid
            DrawGrid(g);

            // Energy is sampled only at distance 0 for the top of the scale and at mMaxRange for
            // the bottom.
            float maxEnergy = 0;
            float minEnergy = 99999;
            for (int TrajectoryIDX = 0; TrajectoryIDX < 10; TrajectoryIDX++)
            {
                if ((BalliVars[TrajectoryIDX].mColor != 0) && (BalliVars[TrajectoryIDX].mIsValid))
                {
                    float tmpE = (float)GetEnergy(0, TrajectoryIDX); 
                    if (maxEnergy < tmpE)
                        maxEnergy = tmpE;

                    tmpE = (float)GetEnergy(mMaxRange, TrajectoryIDX); 
                    if (minEnergy > tmpE)
                        minEnergy = tmpE;
                }
            }

            // Round Num
            maxEnergy = (float)Math.Ceiling(maxEnergy/1000) * 1000;
            // For example, 2650 and 730 give a scale from 3000 down to 700.
            minEnergy = (float)Math.Floor(minEnergy/100) * 100;

            // When no slot is both valid and drawn, maxEnergy stays 0 and the chart keeps only its
            // grid.
            if (maxEnergy == 0)
                return;

            Font mFont = new Font("Arial", 10);
            SolidBrush mSolidBrush = new SolidBrush(System.Drawing.Color.Black);
            StringFormat sf = new StringFormat();


            sf.Alignment = StringAlignment.Far;
            // Each row label drops by an equal share: 2300 over 28 rows is about 82 per row.
            float step = ((maxEnergy - minEnergy) / num_Rows);
            float tmpMax = maxEnergy;

            for (int i = 0; i < num_Rows; i++)
            {
                string marker = string.Format("{0:0}",tmpMax);
                tmpMax -= step;

                if (i == (num_Rows-1))
                {
                    marker = string.Format("{0}", bIsMetric == true ? "J" : "ft/lbs");
                }

                float x = startX + leftMargin;
                float y = startY + (i * row_height) + (row_height/2);
                g.DrawString(marker, mFont, mSolidBrush, x, y , sf);
            }
            // Create string to draw.


            sf.Alignment = StringAlignment.Near;
            int idx = 1;
        
            for (int i = 0; i < 10; i++)
            {
                if ((BalliVars[i].mColor != 0) && (BalliVars[i].mIsValid))
                {
                    DrawEnergy(g, BalliVars[i].mColor, i, maxEnergy, minEnergy);
                    SolidBrush drawBrush = new SolidBrush(GetColor(BalliVars[i].mColor));
                    if(drawNames)
                        g.DrawString(BalliVars[i].mName, mFont, drawBrush, startX + leftMargin,
                            startY + canvas_height - bottomMargin - (idx * row_height), sf);
                    idx++;
                }
            }
        }

        /// <summary>
        /// Maps energy linearly. y is row_height below the top for maxe and grows by heightScale
        /// pixels per unit of energy below that. Points outside the plot are skipped rather than
        /// ending the curve, so the line can resume.
        /// </summary>
        private void DrawEnergy(Graphics g, int color, int TrajectoryIdx, float maxe, float mine)
        {
            if (color == 0)
            {
                return;
            }

            Pen penGraph = new Pen(GetColor(color), (float)1.0);

            // For example, (440 - 20) / (3000 - 700) is about 0.18 pixels per unit of energy.
            float heightScale = (canvas_height - bottomMargin) / (maxe-mine);

            // used for plotting the points
            float oldX = 0,oldY=0;
            // Steps one display unit at a time up to mMaxRange - 1.
            for (int i = 0; i < mMaxRange; i++)
            {
                // calculate x and y canvas points
                float x = startX + leftMargin + i * hScale;
                float energy = (float)GetEnergy(i, TrajectoryIdx);
                float y = ((maxe - energy) * heightScale) + row_height + startY;

                if (x < (startX + leftMargin) || x > (startX + canvas_width))
                    continue;

                if (y < startY || y > (startY + canvas_height - bottomMargin))
                {
                    continue; 
                }

                if (i == 0)
                {
                    // starting point
                    oldX = x;
                    oldY = y;
                }

                g.DrawLine(penGraph, oldX, oldY, x, y);

                // set the variables for the next step
                oldX = x;
                oldY = y;

            }
        }

        private void tab_Wind_Paint(object sender, PaintEventArgs e)
        {
            startX = 0;
            startY = 0;
            canvas_height = tab_Wind.Size.Height - 2;
            canvas_width = tab_Wind.Size.Width - 2;
            tab_DrawWindDrift(e.Graphics, true);
        }

        /// <summary>
        /// Wind chart for the selected load only. It draws six lines for winds of 10 to 60, each
        /// being the 10-unit deflection scaled by the wind multiple.
        /// </summary>
        public void tab_DrawWindDrift(Graphics g, bool drawNames)
        {
            leftMargin = 35;
            bottomMargin = 20;
            CalcDrawVars();
 
            // Draw Grid
            DrawGrid(g);
                      
            Font mFont = new Font("Arial", 10);
            SolidBrush mSolidBrush = new SolidBrush(System.Drawing.Color.Black);
            StringFormat sf = new StringFormat();

            // Create string to draw.
            sf.Alignment = StringAlignment.Far;

            string marker;
            // Row labels count up from 1 at the top and are centred in each row; row num_Rows - 1
            // shows the unit instead.
            for (int i = 1; i < (num_Rows+1); i++)
            {
                marker = string.Format("{0}", i);
                if (i == (num_Rows-1))
                {
                    marker = string.Format("{0}", bIsMetric == true ? "CM" : "Inch");
                }

                float x = startX + leftMargin;
                float y = startY + ((i - 1) * row_height) + (row_height/2);
                g.DrawString(marker, mFont, mSolidBrush, x, y , sf);
            }

            // Labels are drawn even when the slot is Not Drawn or not computed, but the curves are
            // not.
            if(BalliVars[tabCharts.SelectedIndex].mColor == 0)
            {
                return;
            }

            sf.Alignment = StringAlignment.Near;

            if (BalliVars[tabCharts.SelectedIndex].mIsValid == false)
            {
                return;
            }

            SolidBrush drawBrush = new SolidBrush(GetColor(BalliVars[tabCharts.SelectedIndex].mColor));
            if(drawNames)
                g.DrawString(BalliVars[tabCharts.SelectedIndex].mName, mFont, drawBrush, startX + leftMargin,
                                startY + canvas_height - bottomMargin - (1* row_height), sf);

            DrawWindDrift(g, BalliVars[tabCharts.SelectedIndex].mColor, tabCharts.SelectedIndex);
        }

        /// <summary>
        /// Uses GetColor(wind) for the line colours, so the six winds reuse colour codes 1 to 6.
        /// </summary>
        private void DrawWindDrift(Graphics g, int color, int TrajectoryIdx)
        {
            Font mFont = new Font("Arial", 10);
            string marker;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;

            // Wind 1 - 6
            for (int wind = 1; wind <= 6; wind++)
            {
                SolidBrush drawBrush = new SolidBrush(GetColor(wind));
                Pen penGraph = new Pen(GetColor(wind), (float)1.0);
                if (bIsMetric)
                {
                    marker = string.Format("{0} Kph", wind * 10);
                }
                else
                {
                    marker = string.Format("{0} Mph", wind * 10);
                }
                
                // Legend rows climb from the bottom: wind 1 sits eight rows up and wind 6 three
                // rows up.
                g.DrawString(marker, mFont, drawBrush, startX + leftMargin,
                                   startY + canvas_height - bottomMargin - ((row_height * 9) - (row_height * wind)), sf);

                // used for plotting the points
                float oldX = 0,oldY=0;
                for (int i = 0; i < mMaxRange; i++)
                {
                    // calculate x and y canvas points
                    float x = startX + leftMargin + i * hScale;
                    float drift = (float)GetWindDeflect(i, TrajectoryIdx);
                    // Deflection per 10 units of wind times the multiple. For example, 4 at some
                    // range in a 30 wind is 12 rows below the top, since arcStartY is 0 here.
                    float y = startY + ((arcStartY) * row_height) + ((drift * wind) * row_height);

                    if (x < (startX + leftMargin) || x > (startX + canvas_width))
                        continue;

                    if (y < startY || y > (startY + canvas_height - bottomMargin))
                    {
                        continue; 
                    }

                    if (i == 0)
                    {
                        // starting point
                        oldX = x;
                        oldY = y;
                    }

                    g.DrawLine(penGraph, oldX, oldY, x, y);

                    // set the variables for the next step
                    oldX = x;
                    oldY = y;
                }
            }
        }

        /// <summary>
        /// Changing the click size rebuilds the whole MOA table, including all of its trajectory
        /// calculations.
        /// </summary>
        private void comboMoaType_SelectedIndexChanged(object sender, EventArgs e)
        {
            MOATableHeader();
            this.MOAlist.Invalidate();
        }

        /// <summary>
        /// Builds the MOA table for the selected slot. Rows are starting zero ranges and columns
        /// are new zero ranges, and each cell is the sight change between the two in clicks of the
        /// chosen size.
        /// </summary>
        private void MOATableHeader()
        {
            int maxRange = mMaxRange;
            int step = mRangeInc;

            // Steps below 25 are raised to 25, which keeps the table to at most maxRange / 25 rows
            // and columns; 1000 gives 40 by 40.
            if (step < 25)
            {
                step = 25;
            }

            this.MOAlist.Clear();
            MoaLoadName.Text = "Not Calculated";
            MoaLoadName.ForeColor = Color.Black;

            // -1 means no tab is selected. With no valid slot, the table stays empty under "Not
            // Calculated".
            if (tabCharts.SelectedIndex == -1)
            {
                return;
            }

            if (BalliVars[tabCharts.SelectedIndex].mIsValid == false)
            {
                return;
            }

            MoaLoadName.Text = BalliVars[tabCharts.SelectedIndex].mName;
            MoaLoadName.ForeColor = GetColor(BalliVars[tabCharts.SelectedIndex].mColor);

            MOAlist.View = View.Details;
            MOAlist.SuspendLayout();     

            int r;
            int w = 70;
            MOAlist.Columns.Add("Zero Range", w, HorizontalAlignment.Center);
            w = 50;

            for (r = step; r <= maxRange; r += step)
            {
                MOAlist.Columns.Add(r.ToString(), w, HorizontalAlignment.Center);
            }

            // Both arrays hold maxRange + 1 snapshots, indexed up to maxRange.
            BallisticFuncs.SNAPSHOT[] snaps40 = new BallisticFuncs.SNAPSHOT[maxRange+1];
            BallisticFuncs.SNAPSHOT[] snaps = new BallisticFuncs.SNAPSHOT[maxRange+1];
            double BC, velocity, altitude, temp, weight, scopeHeight;

            // The stored BC, velocity, altitude, sight height, temperature and weight are used,
            // but both calculations use an angle of 30 instead of the slot's angle.
            BC = BalliVars[tabCharts.SelectedIndex].mBC;
            velocity = BalliVars[tabCharts.SelectedIndex].mVel;
            altitude = BalliVars[tabCharts.SelectedIndex].mAlt;
            scopeHeight = BalliVars[tabCharts.SelectedIndex].mScope;
            temp = BalliVars[tabCharts.SelectedIndex].mTemp;
            weight = BalliVars[tabCharts.SelectedIndex].mWeight;

            int lineIDX = 0;
            for (r = step; r <= maxRange; r += step)
            {
                // Trajectory zeroed at the row's range r.
                BalliCalculator.CalculateBallistics(snaps40, BC, weight, velocity, r, scopeHeight, temp,
                    altitude, 30, maxRange, step);

                MOAlist.Items.Add(r.ToString(), 3);

                for (int x = step; x <= maxRange; x += step)
                {
                    // Trajectory zeroed at the column's range x. It is recalculated for every row,
                    // so a 40 by 40 table runs 40 * (1 + 40) = 1640 calculations.
                    BalliCalculator.CalculateBallistics(snaps, BC, weight, velocity, x, scopeHeight, temp,
                        altitude, 30, maxRange, step);

                    double elevationDelta = 0.0;
                    // The difference is read at 100. When mMaxRange is under 100, it is read at
                    // mMaxRange and scaled up to 100, so at 50 it is doubled.
                    if (mMaxRange < 100)
                    {
                        elevationDelta = snaps[mMaxRange].Elevation - snaps40[mMaxRange].Elevation;
                        elevationDelta = elevationDelta * (100.0 / ((double)mMaxRange));
                    }
                    else
                    {
                        elevationDelta = snaps[100].Elevation - snaps40[100].Elevation;
                    }
                    // The difference is divided by a fixed constant and then by the click fraction
                    // of the selected type: 1/2, 1/3, 1/4 or the MIL-DOT constant. Index 0 keeps
                    // the single-unit value.
                    elevationDelta /= 1.047197560;

                    if (comboMoaType.SelectedIndex == 1)
                        elevationDelta /= 0.5;
                    else if (comboMoaType.SelectedIndex == 2)
                        elevationDelta /= 0.3333333333;
                    else if (comboMoaType.SelectedIndex == 3)
                        elevationDelta /= 0.25;
                    else if (comboMoaType.SelectedIndex == 4)
                        elevationDelta /= 3.439380911435942950375543152651; // MIL-DOT

                    // Cells are added to row lineIDX in column order, matching the headers added
                    // above.
                    MOAlist.Items[lineIDX].SubItems.Add(string.Format("{0:0.00}", elevationDelta));
                }
                lineIDX++;
            }
            MOAlist.ResumeLayout();     
            Console.WriteLine("done");
        }

        /// <summary>
        /// For one kill-zone size, finds the farthest zero at which the bullet never rises above
        /// half the zone, then the distance where it next falls below minus half the zone. The
        /// search starts at 900, or 1200 above velocity 4000, and steps down by 50, then 10, then
        /// 1. Before each finer stage it backs up one coarse step.
        /// </summary>
        public void ComputePointBlankRange(double KillZone, out double ZeroRange, out double MaxRange, double bc, double weight, double vel, double zero, double scope, double temp, double alt)
        {
            const int calcRange = BallisticFuncs.Ballistics._MAXDISTANCE;
            BallisticFuncs.SNAPSHOT[] snaps = new BallisticFuncs.SNAPSHOT[calcRange];    

            int mzero = 900;
            if(vel > 4000) 
            {
                mzero = 1200; 
            }   
            zero = mzero;
            ZeroRange = 0;
            MaxRange = 0;

            // Starts above every half kill zone used here (at most 10), so the first loop always
            // runs.
            double highest = 100;
            // For example, with a half zone of 2: if zero 300 peaks at 2.6 and zero 250 at 1.8,
            // this loop stops at 250. The next stage then tries 290, 280 and so on, starting from
            // 300.
            while ((highest > (KillZone/2)) && (zero > 0))
            {
                zero -= 50;
                // Each trial computes out to mzero in steps of 1, at angle 30.
                BalliCalculator.CalculateBallistics(snaps, bc, weight, vel, zero, scope, temp, alt, 30, mzero, 1);
                highest = HighestPoint(snaps);
            }
            zero += 50;
            BalliCalculator.CalculateBallistics(snaps, bc, weight, vel, zero, scope, temp, alt, 30, mzero, 1);
            highest = HighestPoint(snaps);

            while ((highest > (KillZone/2)) && (zero > 0))
            {
                zero -= 10;
                BalliCalculator.CalculateBallistics(snaps, bc, weight, vel, zero, scope, temp, alt, 30, mzero, 1);
                highest = HighestPoint(snaps);
            }
            zero += 10;
            BalliCalculator.CalculateBallistics(snaps, bc, weight, vel, zero, scope, temp, alt, 30, mzero, 1);
            highest = HighestPoint(snaps);

            while ((highest > (KillZone/2)) && (zero > 0))
            {
                zero--;
                BalliCalculator.CalculateBallistics(snaps, bc, weight, vel, zero, scope, temp, alt, 30, mzero, 1);
                highest = HighestPoint(snaps);
            }

            // The maximum range walks out from the zero one sample at a time until the elevation
            // drops to minus half the zone or the array ends.
            int max_dist = (int)zero;
            // If the muzzle point is already at or above half the zone, the walk is skipped and
            // MaxRange equals the zero.
            if (snaps[0].Elevation < (KillZone / 2))
            {
                while (max_dist < calcRange && (snaps[max_dist].Elevation > (-(KillZone / 2))))
                {
                    max_dist++;
                }
            }

            ZeroRange = zero;
            MaxRange = max_dist;
        }


        /// <summary>
        /// Returns the largest elevation across all snapshots. It starts at -50, so a trajectory
        /// that never rises above that returns -50.
        /// </summary>
        private double HighestPoint(BallisticFuncs.SNAPSHOT[] snaps)
        {
            double highestPoint = -50.0;
            for (int x = 0; x < BallisticFuncs.Ballistics._MAXDISTANCE; x++)
            {
                if (snaps[x].Elevation > highestPoint)
                    highestPoint = snaps[x].Elevation;
            }
            return highestPoint;
        }

        /// <summary>
        /// Fills the point-blank list for the selected slot with one row per kill zone from 2 to
        /// 20. The zone size and the two stored ranges pass through the metric helpers and are
        /// rounded; slots not yet computed show "--".
        /// </summary>
        public void UpdatePBRList()
        {
            if (tabCharts.SelectedIndex == -1)
            {
                return;
            }

            this.listViewPBR.Clear();
            this.listViewPBR.View = View.Details;
            int w = 80;

            this.listViewPBR.Columns.Add("Kill Zone " + (bIsMetric == true ? "Cm" : "Inch"), w, HorizontalAlignment.Center);

            w = 95;

            this.listViewPBR.Columns.Add("Zero Dist " + (bIsMetric == true ? "Meters" : "Yards"), w, HorizontalAlignment.Center);

            w = 95;

            this.listViewPBR.Columns.Add("Max Dist " + (bIsMetric == true ? "Meters" : "Yards"), w, HorizontalAlignment.Center);

            w = 85;

            int loadIDX = 0;
            int movingPBRIdx = 0;
            for (int kzone = 2; kzone <= 20; kzone += 2)
            {
                this.listViewPBR.Items.Add(Math.Round(Convert.ToDouble(Units.ConvertIn_CMIfMetric(kzone, bIsMetric))).ToString());
                if (BalliVars[tabCharts.SelectedIndex].mIsValid)
                {
                    string tmp;
                    // movingPBRIdx advances two per zone, matching the pair order written in
                    // btnRecompute_Click.
                    tmp = Units.ConvertYds_MIfMetric(BalliVars[tabCharts.SelectedIndex].PBRs[movingPBRIdx++], bIsMetric).ToString(); 
                    this.listViewPBR.Items[loadIDX].SubItems.Add(Math.Round(Convert.ToDouble(tmp)).ToString());

                    tmp = Units.ConvertYds_MIfMetric(BalliVars[tabCharts.SelectedIndex].PBRs[movingPBRIdx++], bIsMetric).ToString(); 
                    this.listViewPBR.Items[loadIDX].SubItems.Add(Math.Round(Convert.ToDouble(tmp)).ToString());
                }
                else
                {
                    this.listViewPBR.Items[loadIDX].SubItems.Add("--");
                    this.listViewPBR.Items[loadIDX].SubItems.Add("--");
                }

                loadIDX++;
            }
            this.listViewPBR.Invalidate();
        }

        /// <summary>
        /// Clears the table and adds the column headers plus a first row of unit names, so data
        /// rows start at index 1.
        /// </summary>
        private void CreateTableHeader()
        {
            this.dataList.Clear();
            this.dataList.View = View.Details;
            int w = 46;

            this.dataList.Columns.Add("Range", w, HorizontalAlignment.Center);

            w = 64;

            this.dataList.Columns.Add("Elevation", w, HorizontalAlignment.Center);

            w = 76;

            this.dataList.Columns.Add("Angled Drop", w, HorizontalAlignment.Center);

            w = 64;

            this.dataList.Columns.Add("Velocity", w, HorizontalAlignment.Center);

            w = 60;

            this.dataList.Columns.Add("Energy", w, HorizontalAlignment.Center);

            w = 55;

            this.dataList.Columns.Add("ETA", w, HorizontalAlignment.Center);

            w = 64;

            this.dataList.Columns.Add("Total Drop", w, HorizontalAlignment.Center);

            this.dataList.Columns.Add("10mph def", w, HorizontalAlignment.Center);

            dataList.Items.Add(bIsMetric == true ? "Meters" : "Yards", 3);
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "M/s" : "Fps");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Joules" : "Ft/lbs");
            dataList.Items[0].SubItems.Add("Seconds");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
            dataList.Items[0].SubItems.Add(bIsMetric == true ? "Cm" : "Inch");
        }

        /// <summary>
        /// Rebuilds the table for the selected slot at each multiple of mRangeInc up to and
        /// including mMaxRange. For example, 1000 at 25 gives 40 rows, the first at 25.
        /// </summary>
        private void UpdateListbox()
        {
            CreateTableHeader();

            TableLoadName.Text = "Not Calculated";
            TableLoadName.ForeColor = Color.Black;

            if(tabCharts.SelectedIndex == -1)
            {
                return; 
            }

            if(BalliVars[tabCharts.SelectedIndex].mIsValid == false)
            {
                return; 
            }

            TableLoadName.Text = BalliVars[tabCharts.SelectedIndex].mName;
            TableLoadName.ForeColor = GetColor(BalliVars[tabCharts.SelectedIndex].mColor);

            this.dataList.SuspendLayout();
            int lvItemIdx = 1;
            for (int i = 0; i < (mMaxRange+1); i += mRangeInc)
            {
                if (i == 0)
                {
                    continue;
                }
                dataList.Items.Add(string.Format("{0}", i), 3);
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.00}", GetElevation(i, tabCharts.SelectedIndex)));
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.00}", GetAngledElevation(i, tabCharts.SelectedIndex)));
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.00}", GetVelocity(i, tabCharts.SelectedIndex)));
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0}", GetEnergy(i, tabCharts.SelectedIndex)));
                // Time of flight has no accessor, so it indexes TrajectoryData directly with the
                // same rounded corrected distance the Get* methods use, but without their 0 to
                // 2500 check.
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.000}", BalliVars[tabCharts.SelectedIndex].TrajectoryData[(int)Math.Round(GetCorrectedDistance(i))].TimeofFlight));
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.00}", GetDrop(i, tabCharts.SelectedIndex)));
                dataList.Items[lvItemIdx].SubItems.Add(string.Format("{0:0.00}", GetWindDeflect(i, tabCharts.SelectedIndex)));
                lvItemIdx++;
            }
            this.dataList.ResumeLayout();
        }
        
        /// <summary>
        /// Writes elevation for distances 1 to 250 of the selected slot to the console, both raw
        /// and converted as if metric.
        /// </summary>
        public void DumpVars()
        {
            for (int i = 0; i < 251; i++)
            {
                if (i == 0)
                {
                    continue;
                }

                Console.WriteLine(string.Format("Dist [{0}] Elev [{1:0.00}] [{2:0.00}]", i, BalliVars[tabCharts.SelectedIndex].TrajectoryData[i].Elevation,
                   Units.ConvertIn_CMIfMetric(BalliVars[tabCharts.SelectedIndex].TrajectoryData[i].Elevation, true)));
            }
        }

        /// <summary>
        /// Each Get* accessor returns 0 outside 0 to 2500. Otherwise it turns the display distance
        /// into a sample index through GetCorrectedDistance and rounding, and passes the stored
        /// value through the matching metric helper with bIsMetric.
        /// </summary>
        public double GetVelocity(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }

            double toGrab = GetCorrectedDistance(distance);
            return Units.ConvertFps_MsIfMetric(BalliVars[trajectoryIDX].TrajectoryData[(int)Math.Round(toGrab)].Velocity, bIsMetric);
        }

        public double GetElevation(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }

            int toGrab = (int)Math.Round(GetCorrectedDistance(distance));
            return Units.ConvertIn_CMIfMetric(BalliVars[trajectoryIDX].TrajectoryData[toGrab].Elevation, bIsMetric);

        }

        public double GetAngledElevation(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }
            double toGrab = GetCorrectedDistance(distance);
            return Units.ConvertIn_CMIfMetric(BalliVars[trajectoryIDX].TrajectoryData[(int)Math.Round(toGrab)].AngledElevation, bIsMetric);
        }

        public double GetEnergy(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }
            double toGrab = GetCorrectedDistance(distance);
            return Units.ConvertFPE_JoulesIfMetric(BalliVars[trajectoryIDX].TrajectoryData[(int)Math.Round(toGrab)].Energy, bIsMetric);
        }

        public double GetDrop(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }

            double toGrab = GetCorrectedDistance(distance);
            return Units.ConvertIn_CMIfMetric(BalliVars[trajectoryIDX].TrajectoryData[(int)Math.Round(toGrab)].Drop, bIsMetric);
        }

        public double GetWindDeflect(int distance, int trajectoryIDX)
        {
            if ((distance < 0) || (distance > 2500))
            {
                return 0;
            }

            double toGrab = GetCorrectedDistance(distance);
            return Units.ConvertIn_CMIfMetric(BalliVars[trajectoryIDX].TrajectoryData[(int)Math.Round(toGrab)].Deflection_10mphwind, bIsMetric);
        }

        /// <summary>
        /// Maps a display distance to a TrajectoryData index. Yards are used as is; metres go
        /// through ConvertM_Yds because samples are one per yard. For example, 100 m is about
        /// 109.4, which callers round to 109.
        /// </summary>
        public double GetCorrectedDistance(double distance)
        {
            double toGrab = distance;

            if (bIsMetric)
            {
                toGrab = Units.ConvertM_Yds(distance);
            }

            return toGrab;
        }
 
        /// <summary>
        /// Writes the selected slot's table rows to a CSV file, with the same distances and number
        /// formats as UpdateListbox but no unit row.
        /// </summary>
        private void btnExportTable_Click(object sender, EventArgs e)
        {
            // create a save file dialog
            SaveFileDialog saveFileDlg = new SaveFileDialog();

            // display the save file dialog to get the file name
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // Adds ".CSV" unless the name already ends in it, ignoring case, so "table.txt"
                // becomes "table.txt.CSV".
                if (string.Compare(Path.GetExtension(saveFileDlg.FileName), ".CSV", true) != 0)
                {
                    saveFileDlg.FileName += ".CSV";
                }

                // The using block closes the file even if a write throws.
                using (StreamWriter sw = new StreamWriter(saveFileDlg.FileName))
                {
                    string header = string.Format("Range,Elevation,AngledElevation,Velocity,Energy,Time Of Flight,Drop,Deflect");
                    sw.WriteLine(header);
                    int lvItemIdx = 1;
                    for (int i = 0; i < (mMaxRange + 1); i += mRangeInc)
                    {
                        if (i == 0)
                        {
                            continue;
                        }
                        string line = string.Format("{0},", i);
                        sw.Write(line);

                        line = string.Format("{0:0.00},", GetElevation(i, tabCharts.SelectedIndex));
                        sw.Write(line);

                        line = string.Format("{0:0.00},", GetAngledElevation(i, tabCharts.SelectedIndex));
                        sw.Write(line);

                        line = string.Format("{0:0.00},", GetVelocity(i, tabCharts.SelectedIndex));
                        sw.Write(line);

                        line = string.Format("{0:0},", GetEnergy(i, tabCharts.SelectedIndex));
                        sw.Write(line);

                        line = string.Format("{0:0.000},", BalliVars[tabCharts.SelectedIndex].TrajectoryData[(int)Math.Round(GetCorrectedDistance(i))].TimeofFlight);
                        sw.Write(line);

                        line = string.Format("{0:0.00},", GetDrop(i, tabCharts.SelectedIndex));
                        sw.Write(line);

                        line = string.Format("{0:0.00}", GetWindDeflect(i, tabCharts.SelectedIndex));
                        sw.WriteLine(line);

                        lvItemIdx++;
                    }
                }

            }
        }

        /// <summary>
        /// Export is offered only on the table tab (index 0) and only when the selected slot is
        /// valid.
        /// </summary>
        private void tabOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnExportTable.Visible = false;
            if (tabOutput.SelectedIndex == 0)
            {
                if (BalliVars[tabCharts.SelectedIndex].mIsValid)
                {
                    btnExportTable.Visible = true;
                }
            }
        }

        /// <summary>
        /// Each calculator dialog opens modally, centred on its parent, in the current unit mode;
        /// nothing from it is copied back into the slots.
        /// </summary>
        private void BtnCalcBC_Click(object sender, EventArgs e)
        {
            CalcBC bc = new CalcBC();
            bc.SetMetricMode(bIsMetric);
            bc.StartPosition = FormStartPosition.CenterParent;
            bc.ShowDialog();
        }

        private void BtnCalcSD_Click(object sender, EventArgs e)
        {
            CalcSD sd = new CalcSD();
            sd.SetMetricMode(bIsMetric);
            sd.StartPosition = FormStartPosition.CenterParent;
            sd.ShowDialog();
        }

        private void BtnCalcME_Click(object sender, EventArgs e)
        {
            CalcME me = new CalcME();
            me.SetMetricMode(bIsMetric);
            me.StartPosition = FormStartPosition.CenterParent;
            me.ShowDialog();
        }

        private void BtnCalcRecoil_Click(object sender, EventArgs e)
        {
            CalcRecoil me = new CalcRecoil();
            me.SetMetricMode(bIsMetric);
            me.StartPosition = FormStartPosition.CenterParent;
            me.ShowDialog();
        }

        private void BtnCalcTKO_Click(object sender, EventArgs e)
        {
            CalcTKO me = new CalcTKO();
            me.SetMetricMode(bIsMetric);
            me.StartPosition = FormStartPosition.CenterParent;
            me.ShowDialog();
        }

        private void controlWeight_Load(object sender, EventArgs e)
        {

        }

        private void tab_Trajectory_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The unit converter opens modeless with Show, so it can stay open beside the control.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            UnitConverter uc = new UnitConverter();
            uc.Show();
        }

        /// <summary>
        /// Per-load state: the tree nodes it came from, the inputs that CheckRanges tests, the
        /// colour code and the computed results. mIsValid is set only by btnRecompute_Click, and is
        /// cleared by Reset and at the start of each recompute.
        /// </summary>
        public class BallisticsVars
        {
            public ControlDatabase.LoadTreeNode mNode = null;
            public ControlDatabase.TargetTreeNode mTarg = null;
            public ControlDatabase.FirearmTreeNode mFireArm = null;
            public string mName;
            public bool mIsValid;
            public int mColor;
            public double mBC;
            public double mVel;
            public double mWeight;
            public double mAlt;
            public double mDist;
            public double mTemp;
            public double mScope;
            public double mAngle;
            /// <summary>
            /// One snapshot per sample, _MAXDISTANCE entries long, filled by btnRecompute_Click.
            /// </summary>
            public BallisticFuncs.SNAPSHOT[] TrajectoryData;
            /// <summary>
            /// Pairs of zero range and maximum range per kill zone; the ten zones use the first 20
            /// entries.
            /// </summary>
            public double[] PBRs;

            public BallisticsVars(int i)
            {
                TrajectoryData = new BallisticFuncs.SNAPSHOT[BallisticFuncs.Ballistics._MAXDISTANCE];
                PBRs = new double[48];
                Reset(i);
            }

            /// <summary>
            /// The slot index is zero-based, so slot 0 is named "Chart 1". Colour resets to 0, so
            /// callers that want the slot drawn set mColor afterward, as the constructor and
            /// btnReset_Click do. mFireArm and the computed arrays are kept.
            /// </summary>
            public void Reset(int i)
            {
                i++;
                mName = "Chart " + i.ToString();
                mIsValid = false;
                mBC = 0;
                mVel = 0;
                mWeight = 0;
                mAlt = 1500;
                mDist = 100;
                mTemp = 70;
                mScope = 1.5;
                mAngle = 30;
                mColor = 0;
                mTarg = null;
                mNode = null;
            }

            /// <summary>
            /// Fills the inputs from the linked nodes in the order firearm, load, target, and later
            /// sources overwrite earlier ones. A target's name and mAvVel therefore replace the
            /// load's name and velocity, and unlinked sources leave fields unchanged.
            /// </summary>
            public void Node2Data()
            {
                // Firearm supplies the sight height
                if (mFireArm != null)
                {
                    mScope = Units.SafeStr2Double(mFireArm.mWeaponData.mScopeHeight, true);
                }

                // Load supplies the bullet data
                if (mNode != null)
                {
                    mBC = Units.SafeStr2Double(mNode.mBC, true);
                    mVel = Units.SafeStr2Double(mNode.mVelocity, true);
                    mWeight = Units.SafeStr2Double(mNode.mBulletWeight, true);
                    mName = mNode.mName;
                }

                // Target supplies the conditions
                if (mTarg != null)
                {
                    mAlt = mTarg.mElevation;
                    mDist = mTarg.mTargDist;
                    mTemp = mTarg.mTemperature;
                    // Targets always set the angle to 30; SwitchTreeNode then overrides it with
                    // default_Angle.
                    mAngle = 30;
                    mName = mTarg.mName;
                    mVel = mTarg.mAvVel;
                }
            }
        }
    }
}
