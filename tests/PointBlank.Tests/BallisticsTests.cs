/*
 * Drives the shared program's ballistics calculator through its own controls and checks the
 * figures it shows, prints and exports. Each test runs inside Ui.Run and queues its dialog answers
 * with Ui.When before the click that opens the dialog. Private fields and handlers are reached by
 * name through Ui.Field and Ui.Call. ComputeTwoCharts builds the common state: an empty tree, a
 * 1000 maximum range in steps of 25, and two charts typed in and computed. All tests share one
 * running program, so any test that turns metric on turns it off again in a finally block, or the
 * unit setting would carry into later tests.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PointBlank.Tests
{
    /// <summary>The ballistics calculator, the small calculators, default values and printing.</summary>
    public class BallisticsTests
    {
        static ControlBallistics Balli
        {
            // Read through App.Db, so each use also makes the shared program's folder the current
            // one again.
            get { return App.Db.mControlBallistics; }
        }

        /// <summary>Answers the next chart question: copy into the chart picked, or Cancel for -1.</summary>
        static void WhenChartAsked(int chart)
        {
            Ui.When<BalliVarIndexSelect>(f =>
            {
                if (chart < 0)
                {
                    // A negative chart cancels, and the chart that was there is left unchanged.
                    Ui.Press(f, "Cancel");
                    return;
                }
                // The predicate accepts any list box, so the first one found gets the index; chart
                // numbers are positions in that list.
                Ui.Find<ListBox>(f, l => true).SelectedIndex = chart;
                Ui.Press(f, "Copy");
            });
        }

        /// <summary>Shows the calculator, copying the selected node into the chart picked (or none).</summary>
        static void ShowBallistics(int chart)
        {
            // The answer is queued before the menu click, so it is waiting when the chart question
            // comes up.
            WhenChartAsked(chart);
            Ui.Click(App.Shared, "menuItem5");
        }

        static void Type(string box, string text)
        {
            // ControlUnitEditBox keeps its input in a private TextBox named textBox; setting its
            // Text stands for typing into it.
            Ui.Field<TextBox>(Ui.Field<ControlUnitEditBox>(Balli, box), "textBox").Text = text;
        }

        /// <summary>Types a chart's inputs into the edit fields.</summary>
        static void Chart(int chart, string bc, string weight, string velocity)
        {
            // The tab is picked first, so the fields typed below belong to that chart. Distance,
            // scope height, temperature and altitude are the same for both charts; only BC, weight
            // and velocity differ.
            Balli.tabCharts.SelectedIndex = chart;
            Ui.Field<TextBox>(Balli, "BalliBC").Text = bc;
            Type("controlWeight", weight);
            Type("controlVelocity", velocity);
            Type("controlTargDist", "100");
            Type("controlScopeHeight", "1.5");
            Type("controlTemperature", "70");
            Type("controlAltitude", "1500");
            Ui.Field<TextBox>(Balli, "edName").Text = "Chart " + chart;
        }

        static string Cell(ListView list, string row, int column)
        {
            // First throws when no row has that text, so a missing range fails the test. Column 0
            // is the row text itself.
            return list.Items.Cast<ListViewItem>().First(i => i.Text == row).SubItems[column].Text;
        }

        /// <summary>Two charts computed from typed inputs: 150 gr at 2800 fps and 168 gr at 2650 fps.</summary>
        static void ComputeTwoCharts()
        {
            // Emptying the tree leaves no selected node that could be copied into a chart.
            Tree.Reset();
            // With a maximum of 1000 and steps of 25, the tables checked below hold 1 + 1000/25 =
            // 41 rows.
            Ui.Click(App.Shared, "menuMaxRange1000");
            Ui.Click(App.Shared, "menuRangeInc25");
            // Cancels the chart question, so both charts start from typed input only.
            ShowBallistics(-1);
            Chart(0, "0.45", "150", "2800");
            Chart(1, "0.462", "168", "2650");
            // Chart 0 is selected again before Recompute, so the tables afterwards show chart 0's
            // figures.
            Balli.tabCharts.SelectedIndex = 0;
            Ui.Click(Balli, "btnRecompute");
        }

        [Fact]
        public void LoadsAndTargetsAreCopiedIntoTheChosenChart()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                // The scope height is set on the new firearm's editor; it reaches the chart as
                // mScope 1.75.
                Ui.Field<TextBox>(Ui.Field<ControlUnitEditBox>(App.Db.mControlFirearm, "mCustomScopeHeight"), "textBox").Text = "1.75";
                // The load and target are built by hand and hung under the gun, so their fields
                // hold known values without going through New.
                ControlDatabase.LoadTreeNode load = new ControlDatabase.LoadTreeNode();
                load.mName = load.Text = "Load A"; load.mBC = "0.45"; load.mVelocity = "2800"; load.mBulletWeight = "150";
                load.mDiameter = ".308";
                gun.Nodes.Add(load);
                ControlDatabase.TargetTreeNode targ = new ControlDatabase.TargetTreeNode();
                // The target's velocity, altitude and distance differ from the load's, so each
                // assertion shows which node was last copied.
                targ.mName = targ.Text = "Session A"; targ.mAvVel = 2750; targ.mElevation = 4000; targ.mTemperature = 40; targ.mTargDist = 200;
                ControlTarget.SHOT shot = new ControlTarget.SHOT();
                shot.mVelocity = 2750;
                shot.mActive = true;
                targ.mShotString.Add(shot);
                load.Nodes.Add(targ);
                Tree.Select(load);

                ShowBallistics(2);
                ControlBallistics.BallisticsVars chart = Balli.BalliVars[2];
                Assert.Equal("Load A", chart.mName);
                Assert.Equal(2800, chart.mVel);
                Assert.Equal(0.45, chart.mBC);
                Assert.Equal(1.75, chart.mScope);
                // The angle is not taken from the load; it comes from the default angle.
                Assert.Equal(Balli.GetDefAngle(), chart.mAngle);

                // Selecting another node asks the chart question again, so an answer is queued
                // before each Select.
                WhenChartAsked(2);
                Tree.Select(targ);
                Assert.Equal("Session A", chart.mName);
                Assert.Equal(2750, chart.mVel);
                Assert.Equal(4000, chart.mAlt);
                Assert.Equal(200, chart.mDist);

                // Copying the load again leaves the earlier target out.
                WhenChartAsked(2);
                Tree.Select(load);
                Assert.Equal("Load A", chart.mName);
                Assert.Equal(2800, chart.mVel);

                // Cancel keeps what the load put into chart 2, even though the target is selected.
                WhenChartAsked(-1);
                Tree.Select(targ);
                Assert.Equal("Load A", chart.mName);
            });
        }

        [Fact]
        public void ComputeFillsTableGraphsPointBlankAndMoaTables()
        {
            Ui.Run(() =>
            {
                ComputeTwoCharts();
                // One Recompute click leaves both charts valid, not only the one shown.
                Assert.True(Balli.BalliVars[0].mIsValid);
                Assert.True(Balli.BalliVars[1].mIsValid);

                ListView table = Balli.dataList;
                // The expected 41 rows follow from the range settings made in ComputeTwoCharts.
                Assert.Equal(1 + 1000 / 25, table.Items.Count);
                // Column 1 is elevation, in the CSV header's order. It reads 0.00 at the typed
                // target distance of 100.
                Assert.Equal("0.00", Cell(table, "100", 1));
                // The drop and the velocity (column 3) at 300 are checked within a span.
                // Deflection (column 7) must match exactly.
                Assert.InRange(Units.SafeStr2Double(Cell(table, "300", 1), false), -14, -12);
                Assert.InRange(Units.SafeStr2Double(Cell(table, "300", 3), false), 2200, 2320);
                Assert.Equal("6.42", Cell(table, "300", 7));

                ListView pbr = Ui.Field<ListView>(Balli, "listViewPBR");
                // The point blank list has ten rows, looked up by their first column like the data
                // table.
                Assert.Equal(10, pbr.Items.Count);
                Assert.Equal("238", Cell(pbr, "6", 1));
                Assert.Equal("279", Cell(pbr, "6", 2));

                ListView moa = Balli.MOAlist;
                // The MOA table has one column per range step plus the label column: 1 + 40 = 41.
                Assert.Equal(1 + 1000 / 25, moa.Columns.Count);
                Assert.Equal("0.00", Cell(moa, "100", 4));
                Assert.Equal("0.00", Cell(moa, "200", 8));
                Assert.Equal("-1.41", Cell(moa, "200", 2));

                // Another chart shows its own figures everywhere.
                Balli.tabCharts.SelectedIndex = 1;
                // Switching the chart tab relabels the table and refills the point blank list
                // without another Recompute.
                Assert.Equal("Chart 1", Ui.Field<Label>(Balli, "TableLoadName").Text);
                Assert.NotEqual("238", Cell(pbr, "6", 1));

                foreach (string graph in new[] { "tab_DrawTrajectory", "tab_DrawEnergy", "tab_DrawWindDrift" })
                {
                    using (Bitmap bmp = new Bitmap(500, 400))
                    {
                        // The canvas size is set to match the bitmap before each draw handler is
                        // called directly.
                        Balli.canvas_width = 500;
                        Balli.canvas_height = 400;
                        using (Graphics g = Graphics.FromImage(bmp))
                            Ui.Call(Balli, graph, g, true);
                        bool coloured = false;
                        // The scan skips the leftmost 40 columns and the bottom 20 rows. It stops
                        // at the first strongly red pixel (R over 200, G and B under 60), which is
                        // taken as the curve.
                        for (int x = 40; x < 500 && !coloured; x++)
                            for (int y = 0; y < 380 && !coloured; y++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                coloured = c.R > 200 && c.G < 60 && c.B < 60;
                            }
                        Assert.True(coloured, graph + " drew no red curve");
                    }
                }
            });
        }

        [Fact]
        public void OutOfRangeInputKeepsComputeDisabled()
        {
            Ui.Run(() =>
            {
                ComputeTwoCharts();
                Button compute = Ui.Field<Button>(Balli, "btnRecompute");
                Assert.True(compute.Enabled);
                // The label shows the velocity is read in Fps, so 300 below means 300 feet per
                // second.
                Assert.Equal("Velocity: Fps", Ui.Field<Label>(Ui.Field<ControlUnitEditBox>(Balli, "controlVelocity"), "label").Text);
                Type("controlVelocity", "300");
                // A single out-of-range field disables Compute. Restoring the value enables it
                // again, so the button follows each edit.
                Assert.False(compute.Enabled);
                Type("controlVelocity", "2800");
                Ui.Field<TextBox>(Balli, "BalliBC").Text = "9";
                Assert.False(compute.Enabled);
                Ui.Field<TextBox>(Balli, "BalliBC").Text = "0.45";
                Assert.True(compute.Enabled);
            });
        }

        [Fact]
        public void MetricTableRunsToTheFullRangeInMetres()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                // Computed in yards, then shown in metres.
                ComputeTwoCharts();
                Ui.Click(pb, "menu_Metric");
                try
                {
                    // Items[0] carries the column units, so the velocity column reads M/s there.
                    Assert.Equal("M/s", Balli.dataList.Items[0].SubItems[3].Text);
                    Assert.Equal(1 + 1000 / 25, Balli.dataList.Items.Count);
                    // A row labelled 1000 exists after switching units, so the range is read as
                    // 1000 metres.
                    Assert.InRange(Units.SafeStr2Double(Cell(Balli.dataList, "1000", 3), false), 300, 500);
                    Assert.InRange(Units.SafeStr2Double(Cell(Balli.dataList, "1000", 1), false), -1300, -1000);
                    Assert.Equal("0.396", Cell(Balli.dataList, "300", 5));
                    Assert.Equal("19.77", Cell(Balli.dataList, "300", 7));
                }
                finally
                {
                    // Switching back in finally keeps the shared program in yards even if an
                    // assertion fails.
                    Ui.Click(pb, "menu_Metric");
                }
            });
        }

        [Fact]
        public void TableIsExportedAsCsvAndAChartReset()
        {
            Ui.Run(() =>
            {
                ComputeTwoCharts();
                string file = Path.Combine(Path.GetTempPath(), "pbtable-" + Guid.NewGuid().ToString("N"));
                // The save dialog is matched by its type name. The file name goes into its
                // editable combo box, the one whose style is DropDown.
                Ui.When(f => f.GetType().Name == "DialogForm", f =>
                {
                    // The dialog lists the folder in the background first.
                    Ui.Wait(1500);
                    Ui.Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    Ui.Press(f, "Save");
                });
                Button export = Ui.Field<Button>(Balli, "btnExportTable");
                Assert.True(export.Visible);
                // Exported in metres, like the table.
                Ui.Click(App.Shared, "menu_Metric");
                try
                {
                    // Clicked while metric is on, so the file holds the metric figures.
                    export.PerformClick();
                }
                finally
                {
                    Ui.Click(App.Shared, "menu_Metric");
                }

                // Export adds .CSV to the name typed into the dialog.
                string[] lines = File.ReadAllLines(file + ".CSV");
                Assert.Equal("Range,Elevation,AngledElevation,Velocity,Energy,Time Of Flight,Drop,Deflect", lines[0]);
                Assert.Equal(1 + 1000 / 25, lines.Length);
                Assert.StartsWith("300,", lines[12]);
                Assert.Contains(",0.396,", lines[12]);
                Assert.EndsWith(",19.77", lines[12]);

                // Reset puts chart 0 back to defaults: the name Chart 1, zero velocity, not valid,
                // colour 1, and Compute disabled.
                Ui.Click(Balli, "btnReset");
                ControlBallistics.BallisticsVars chart = Balli.BalliVars[0];
                Assert.Equal("Chart 1", chart.mName);
                Assert.Equal(0, chart.mVel);
                Assert.False(chart.mIsValid);
                Assert.Equal(1, chart.mColor);
                Assert.False(Ui.Field<Button>(Balli, "btnRecompute").Enabled);
            });
        }

        /// <summary>Opens a calculator from its button, types the inputs and returns the results.</summary>
        static string[] Calculate<T>(string button, bool metric, string[] inputs, params string[] outputs) where T : Form
        {
            string[] results = new string[outputs.Length];
            bool disabledWithBadInput = false;
            Ui.When<T>(f =>
            {
                // inputs holds pairs: a field name followed by the text to type into it.
                for (int i = 0; i < inputs.Length; i += 2)
                    Ui.Field<TextBox>(f, inputs[i]).Text = inputs[i + 1];
                Button calc = Ui.Find<Button>(f, b => b.Text == "Calculate");
                TextBox first = Ui.Field<TextBox>(f, inputs[0]);
                // 99999 is put into the first field to see Calculate disabled. The real value is
                // restored before the click.
                first.Text = "99999";
                disabledWithBadInput = !calc.Enabled;
                first.Text = inputs[1];
                calc.PerformClick();
                for (int i = 0; i < outputs.Length; i++)
                    results[i] = Ui.Field<TextBox>(f, outputs[i]).Text;
                Ui.Press(f, "Close");
            });
            // Units are switched only when they differ from what was asked. The finally block
            // always leaves the program in non-metric units.
            if (metric != Balli.GetIsMetric())
                Ui.Click(App.Shared, "menu_Metric");
            try
            {
                // Output tab 5 holds the calculator buttons.
                Balli.tabOutput.SelectedIndex = 5;
                Ui.Click(Balli, button);
            }
            finally
            {
                if (Balli.GetIsMetric())
                    Ui.Click(App.Shared, "menu_Metric");
            }
            // Checked only after the dialog has closed, from the flag the handler set.
            Assert.True(disabledWithBadInput, button + " allowed an out of range input");
            return results;
        }

        [Fact]
        public void CalculatorsGiveKnownResultsInBothUnits()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ShowBallistics(-1);

                Assert.Equal("0.226", Calculate<CalcSD>("BtnCalcSD", false, new[] { "edBw", "150", "edDia", "0.308" }, "SD")[0]);
                // 0.308 in × 25.4 = 7.8232 mm, so both unit settings must give the same sectional
                // density.
                Assert.Equal("0.226", Calculate<CalcSD>("BtnCalcSD", true, new[] { "edBw", "150", "edDia", "7.8232" }, "SD")[0]);
                Assert.Equal("18.48", Calculate<CalcTKO>("BtnCalcTKO", false, new[] { "edBw", "150", "edMV", "2800", "edDia", "0.308" }, "TKO")[0]);
                // 2800 fps × 0.3048 = 853.44 m/s, the same load in metric.
                Assert.Equal("18.48", Calculate<CalcTKO>("BtnCalcTKO", true, new[] { "edBw", "150", "edMV", "853.44", "edDia", "7.8232" }, "TKO")[0]);

                double fpe = Units.SafeStr2Double(Calculate<CalcME>("BtnCalcME", false, new[] { "edBw", "150", "edMV", "2800" }, "Energy")[0], false);
                // 150 gr at 2800 fps gives 150 × 2800² / 450240 ≈ 2611.9 ft·lbf.
                Assert.Equal(2611.9, fpe, 1);
                double joules = Units.SafeStr2Double(Calculate<CalcME>("BtnCalcME", true, new[] { "edBw", "150", "edMV", "853.44" }, "Energy")[0], false);
                // The metric energy is compared, to whole joules, with 2611.94 ft·lbf converted by
                // Units.
                Assert.Equal(Units.ConvertFPE_Joules(2611.94), joules, 0);

                string[] recoil = Calculate<CalcRecoil>("BtnCalcRecoil", false, new[] { "edBW", "150", "edBV", "2800", "edPW", "50", "edGW", "8" }, "edRE", "edRV");
                Assert.Equal(17.0, Units.SafeStr2Double(recoil[0], false), 1);
                Assert.Equal(11.7, Units.SafeStr2Double(recoil[1], false), 1);

                // The computed BC is checked by running it forward. Starting at 2800, the snapshot
                // at index 100 must come back near 2600, the velocity typed for 100.
                double bc = Units.SafeStr2Double(Calculate<CalcBC>("BtnCalcBC", false, new[] { "edBW", "150", "edMV", "2800", "edMV100", "2600" }, "edBC")[0], false);
                BallisticFuncs.SNAPSHOT[] snaps = new BallisticFuncs.SNAPSHOT[200];
                new BallisticFuncs.Ballistics().CalculateBallistics(snaps, bc, 150, 2800, 100, 1.5, 70, 1500, 0, 150, 1);
                Assert.InRange(snaps[100].Velocity, 2590, 2610);
            });
        }

        [Fact]
        public void UnitConverterConvertsSpeeds()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ShowBallistics(-1);
                Balli.tabOutput.SelectedIndex = 5;
                Ui.Click(Balli, "button1");
                // The converter stays open after the click. Single fails if there is none or more
                // than one.
                UnitConverter uc = Application.OpenForms.OfType<UnitConverter>().Single();
                // The box typed in keeps its text while the others follow.
                Ui.Type(Ui.Field<TextBox>(uc, "txtMPH"), "60.5");
                Assert.Equal("60.5", Ui.Field<TextBox>(uc, "txtMPH").Text);
                // 60.5 mph × 5280 / 3600 = 88.73 fps.
                Assert.Equal(88.73, Units.SafeStr2Double(Ui.Field<TextBox>(uc, "txtFps").Text, false), 2);
                uc.Close();
            });
        }

        [Fact]
        public void DefaultBallisticsValuesAreAskedCheckedAndKept()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                ControlBallistics balli = pb.mControlDatabase.mControlBallistics;
                // Kept so the cancelled query below can be shown to change nothing.
                double elevation = balli.GetDefElev();

                // Out of range: Ok stays unusable, so nothing changes.
                Ui.When<UnitQueryForm>(f =>
                {
                    Ui.Find<TextBox>(f, t => true).Text = "30000";
                    Assert.False(Ui.Find<Button>(f, b => b.Text == "Ok").Enabled);
                    Ui.Press(f, "Cancel");
                });
                // menuItem11 asks for elevation, menuItem12 for temperature and menuItem13 for
                // angle.
                Ui.Click(pb, "menuItem11");
                Assert.Equal(elevation, balli.GetDefElev());

                Ui.When<UnitQueryForm>(f => { Ui.Find<TextBox>(f, t => true).Text = "5000"; Ui.Press(f, "Ok"); });
                Ui.Click(pb, "menuItem11");
                Ui.When<UnitQueryForm>(f => { Ui.Find<TextBox>(f, t => true).Text = "45"; Ui.Press(f, "Ok"); });
                Ui.Click(pb, "menuItem12");
                Assert.Equal(5000, balli.GetDefElev());
                Assert.Equal(45, balli.GetDefTemp());
                // The menu item's text follows the stored value.
                Assert.Equal("Default Elevation - 5000", Ui.Field<MenuItem>(pb, "menuItem11").Text);

                // In metric the temperature is asked and given in Celsius.
                Ui.Click(pb, "menu_Metric");
                string shown = null;
                Ui.When<UnitQueryForm>(f => { shown = Ui.Find<TextBox>(f, t => true).Text; Ui.Find<TextBox>(f, t => true).Text = "10"; Ui.Press(f, "Ok"); });
                Ui.Click(pb, "menuItem12");
                Ui.Click(pb, "menu_Metric");
                // 45 °F is shown as (45 − 32) × 5/9 = 7.22 °C. Entering 10 °C stores 10 × 9/5 + 32
                // = 50 °F.
                Assert.Equal(7.22, Units.SafeStr2Double(shown, false), 2);
                Assert.Equal(50, balli.GetDefTemp(), 6);

                Ui.When<UnitQueryForm>(f => { Ui.Find<TextBox>(f, t => true).Text = "10"; Ui.Press(f, "Ok"); });
                Ui.Click(pb, "menuItem13");
                Assert.Equal(10, balli.GetDefAngle());

                Ui.Click(pb, "menuItem9");
                // A second main window started in the same folder must read back all three
                // defaults, so they are kept between runs.
                CPointBlank again = App.Start();
                Assert.Equal(5000, again.mControlDatabase.mControlBallistics.GetDefElev());
                Assert.Equal(50, again.mControlDatabase.mControlBallistics.GetDefTemp(), 6);
                Assert.Equal(10, again.mControlDatabase.mControlBallistics.GetDefAngle());
                again.Close();
            });
        }

        /// <summary>
        /// Opens the print preview of what is shown from the Print menu, hands the print data to
        /// check, and returns the number of pages the preview holds.
        /// </summary>
        static int PrintPages(Action<object> check)
        {
            // Stays -1 if no preview ever appears.
            int pages = -1;
            Ui.When<PrintPreviewDialog>(d =>
            {
                // Gives the preview time to lay out its pages before page_infos is read.
                Ui.Wait(500);
                PreviewPageInfo[] shown = Ui.Field<PreviewPageInfo[]>(d.PrintPreviewControl, "page_infos");
                pages = shown == null ? 0 : shown.Length;
                d.Close();
            });
            Ui.Click(App.Shared, "menuItem2");
            // The check runs after the preview has closed, on the print data it used.
            if (check != null) check(Ui.Field<object>(App.Db, "PrintData"));
            return pages;
        }

        /// <summary>Prints the next page of what is selected onto a page whose printable part is height high.</summary>
        static bool PrintPage(int height)
        {
            using (Bitmap bmp = new Bitmap(850, height + 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The printable part is 650 wide and height high, placed 100 in from the corners
                // of an 850 by height + 200 page.
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, height), new Rectangle(0, 0, 850, height + 200), new PageSettings());
                Ui.Call(App.Db, "printDoc_PrintPage", null, e);
                return e.HasMorePages;
            }
        }

        /// <summary>The queued object whose text is str, from the print data of the page just printed.</summary>
        static object Printed(string str)
        {
            // First throws when no queued object has that text.
            return Ui.Field<ArrayList>(Ui.Field<object>(App.Db, "PrintData"), "PrintedObjects").Cast<object>().First(o => Ui.Field<string>(o, "mStr") == str);
        }

        [Fact]
        public void PrintPagesRenderForTreeItemsAndEveryBallisticsTab()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                ControlDatabase.LoadTreeNode load = Tree.NewLoad(gun);
                ControlDatabase.TargetTreeNode targ = Tree.NewTarget(load);
                foreach (TreeNode node in new TreeNode[] { gun, load, targ, gun.Parent })
                {
                    Tree.Select(node);
                    // A firearm, a load, a target and the caliber each fit one page.
                    Assert.Equal(1, PrintPages(null));
                }
                Tree.Select(Tree.Root);
                Assert.True(PrintPages(null) > 0, "no preview of the whole database");

                // The whole database: the session is printed below its load. A target taller
                // than the page is printed on a page of its own, and the shot list starts a new
                // column after every sixth shot, ticked or not.
                for (int i = 0; i < 7; i++)
                {
                    ControlTarget.SHOT shot = new ControlTarget.SHOT();
                    shot.mVelocity = 2800 + i;
                    // Shot 5 is unticked, so the column break after six shots must not depend on
                    // the tick.
                    shot.mActive = i != 5;
                    targ.mShotString.Add(shot);
                }
                // Initialize restarts the print data, so the pages printed below start at the
                // beginning.
                Ui.Call(Ui.Field<object>(App.Db, "PrintData"), "Initialize");
                Assert.True(PrintPage(500));
                // A larger line number puts the session below the load's Bullet Type line.
                Assert.True(Ui.Field<int>(Printed("Session Name: "), "mLinenumber") > Ui.Field<int>(Printed("Bullet Type:"), "mLinenumber"));
                // Shots 0 and 6 land at different x positions, as the seventh shot starts a new
                // column.
                Assert.NotEqual(Ui.Field<float>(Printed("0) "), "mXpos"), Ui.Field<float>(Printed("6) "), "mXpos"));
                int pages = 1;
                // The cap of ten pages stops the loop if every page reports more to come.
                while (PrintPage(500) && pages < 10)
                    pages++;
                Assert.True(pages < 10, "the target is put off to the next page for ever");

                ComputeTwoCharts();
                for (int tab = 0; tab < Balli.tabOutput.TabCount; tab++)
                {
                    Balli.tabOutput.SelectedIndex = tab;
                    int columns = 0, rows = 0;
                    Assert.True(PrintPages(data =>
                    {
                        foreach (object page in Ui.Field<ArrayList>(Ui.Field<object>(data, "cPrintLV"), "pages"))
                        {
                            // Rows are counted only on pages starting at column 0. A table split
                            // across column pages would otherwise count the same rows twice.
                            columns = Math.Max(columns, Ui.Field<int>(page, "endCol"));
                            if (Ui.Field<int>(page, "startCol") == 0)
                                rows += Ui.Field<int>(page, "endRow") - Ui.Field<int>(page, "startRow") + 1;
                        }
                    }) > 0, "blank preview of tab " + tab);
                    if (tab == 0)
                    {
                        Assert.Equal(Balli.dataList.Columns.Count, columns);
                        // Every row is printed once, also after the preview has printed them.
                        Assert.Equal(Balli.dataList.Items.Count, rows);
                    }
                    if (tab == 4)
                        Assert.Equal(Balli.MOAlist.Columns.Count, columns);
                }
                // Tab 0 is selected again so later tests start from the data table.
                Balli.tabOutput.SelectedIndex = 0;
            });
        }
    }
}
