/*
 * Exercises the target editor of a load: shots added by right-clicking the image, edited and
 * deleted, the statistics drawn from the active shots, and target image calibration. It also
 * covers duplicating, dragging and deleting sessions, importing pasted data and comparing
 * sessions. NewLoad builds a fresh firearm and load. RightClickImage adds a shot through the
 * velocity prompt. Session builds a target node with shots directly, bypassing the editor. Most
 * checks select a node first, since selecting is what fills the editor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PointBlank.Tests
{
    /// <summary>Target sessions: shots, statistics, the target image, import and compare.</summary>
    public class TargetTests
    {
        /// <summary>
        /// The target editor of the current database view.
        /// </summary>
        static ControlTarget Editor
        {
            get { return App.Db.mControlTarget; }
        }

        /// <summary>
        /// Resets the tree and returns a load under a new firearm of one caliber.
        /// </summary>
        static ControlDatabase.LoadTreeNode NewLoad()
        {
            Tree.Reset();
            return Tree.NewLoad(Tree.NewFirearm("308 Winchester"));
        }

        /// <summary>
        /// The editor's shot table, one row per shot with a check box for its active flag.
        /// </summary>
        static ListView Shots
        {
            get { return Ui.Field<ListView>(Editor, "mShotsTable"); }
        }

        /// <summary>A right-click on the target image (in the middle unless a spot is given), answering the velocity asked.</summary>
        static void RightClickImage(string velocity, double fx = 0.5, double fy = 0.5)
        {
            // A null velocity presses Cancel instead of entering a value, so no shot is added.
            Ui.When<TargetShotVelocity>(d =>
            {
                Ui.Find<TextBox>(d, t => true).Text = velocity;
                Ui.Press(d, velocity == null ? "Cancel" : "Ok");
            });
            Panel image = Editor.imagepanel;
            // A right-button single click at fx and fy of the panel size, truncated to whole
            // pixels: 0.5 and 0.5 on a 400 by 300 panel gives 200, 150.
            Ui.Call(Editor, "imagepanel_MouseClick", image, new MouseEventArgs(MouseButtons.Right, 1, (int)(image.Width * fx), (int)(image.Height * fy), 0));
        }

        /// <summary>
        /// Shots come as x, y, velocity triples, each marked active and blue. A length that is not
        /// a multiple of three reads past the array and throws.
        /// </summary>
        static ControlDatabase.TargetTreeNode Session(ControlDatabase.LoadTreeNode load, string name, params double[] shots)
        {
            ControlDatabase.TargetTreeNode t = new ControlDatabase.TargetTreeNode();
            t.mName = t.Text = name;
            for (int i = 0; i < shots.Length; i += 3)
            {
                ControlTarget.SHOT s = new ControlTarget.SHOT();
                s.mX = shots[i]; s.mY = shots[i + 1]; s.mVelocity = shots[i + 2];
                s.mActive = true;
                s.mColor = Color.Blue;
                t.mShotString.Add(s);
            }
            // The node is only added under the load, not selected.
            load.Nodes.Add(t);
            return t;
        }

        [Fact]
        public void ShotsAreAddedByRightClickEditedAndDeleted()
        {
            Ui.Run(() =>
            {
                ControlDatabase.TargetTreeNode targ = Tree.NewTarget(NewLoad());
                Assert.Equal("New Target #0", targ.Text);
                Assert.True(Editor.Visible);

                // One shot is entered and one prompt is cancelled, which leaves a single shot.
                RightClickImage("2900");
                RightClickImage(null);
                Assert.Single(targ.mShotString);
                ControlTarget.SHOT shot = (ControlTarget.SHOT)targ.mShotString[0];
                Assert.Equal(2900, shot.mVelocity);
                // A click in the middle of the default image lies at about 0, 0.
                Assert.Equal(0, shot.mX, 1);
                Assert.Equal(0, shot.mY, 1);
                Assert.True(shot.mActive);
                Assert.Equal("2900", Shots.Items[0].Text);

                // Editing the boxes with a row selected writes into that shot at once.
                Shots.Items[0].Selected = true;
                Editor.edMShotVel.Text = "2950";
                Editor.edMShotX.Text = "0.5";
                Editor.edMShotY.Text = "-0.25";
                Ui.Field<ComboBox>(Editor, "mColorCombo").SelectedItem = "Blue";
                Assert.Equal(2950, shot.mVelocity);
                Assert.Equal(0.5, shot.mX);
                Assert.Equal(-0.25, shot.mY);
                Assert.Equal(Color.Blue, shot.mColor);

                RightClickImage("2800");
                Shots.Items[0].Selected = true;
                // The edited shot moves to (3.5, −0.25) and the other lies at about (0, 0), so
                // √(12.25 + 0.0625) ≈ 3.51.
                Editor.edMShotX.Text = "3.5";
                Assert.Equal(3.51, Editor.mWidest.GetValue(), 2);
                // The selected shot is removed, which leaves the one at 2800.
                Editor.btnDeleteHole.PerformClick();
                Assert.Single(targ.mShotString);
                Assert.Equal(2800, ((ControlTarget.SHOT)targ.mShotString[0]).mVelocity);
            });
        }

        [Fact]
        public void StatisticsCountActiveShotsAndFeedTheLoadVelocity()
        {
            Ui.Run(() =>
            {
                ControlDatabase.LoadTreeNode load = NewLoad();
                // Shots at (−1,0), (1,0) and (0,1) with velocities 1000, 1010 and 1020.
                ControlDatabase.TargetTreeNode targ = Session(load, "Known", -1, 0, 1000, 1, 0, 1010, 0, 1, 1020);
                Tree.Select(targ);

                // The mean is 1010. The squared deviations 100 + 0 + 100 divided by n − 1 = 2 give
                // 100, so the deviation is 10.
                Assert.Equal(1010, Editor.mVelocity.GetValue(), 2);
                Assert.Equal(10, Editor.mStdDev.GetValue(), 2);
                Assert.Equal(1.85, Editor.mGroup.GetValue(), 2);
                // The widest spread is between (−1,0) and (1,0), which is 2.
                Assert.Equal(2, Editor.mWidest.GetValue(), 2);
                // The session average is copied into the load's velocity with two decimals.
                Assert.Equal("1010.00", load.mVelocity);

                // An unticked shot is left out of every figure.
                Shots.Items[2].Checked = false;
                Ui.Wait(200);
                Assert.False(((ControlTarget.SHOT)targ.mShotString[2]).mActive);
                Assert.False(Shots.Items[2].Checked);
                // With two shots, the mean of 1000 and 1010 is 1005, and √(50 ÷ 1) ≈ 7.07.
                Assert.Equal(1005, Editor.mVelocity.GetValue(), 2);
                Assert.Equal(7.07, Editor.mStdDev.GetValue(), 2);
                Assert.Equal(2, Editor.mGroup.GetValue(), 2);
                Assert.Equal("1005.00", load.mVelocity);

                // The spreads are shown in centimetres in metric.
                Ui.Click(App.Shared, "menu_Metric");
                try
                {
                    // 2 in × 2.54 = 5.08 cm.
                    Assert.Equal("5.08", Editor.mWidest.GetString());
                }
                finally
                {
                    Ui.Click(App.Shared, "menu_Metric");
                }

                // With no shot ticked the group centre stays a number.
                Shots.Items[0].Checked = false;
                Shots.Items[1].Checked = false;
                Ui.Wait(200);
                // The centre is asserted as exactly 0 when no shot is active.
                Assert.Equal(0, Ui.Field<double>(Editor, "grpCenterX"));

                // Equal velocities give a deviation of a tiny fraction, shown as 0 without a parse error.
                Tree.Select(Session(load, "Flat", 0, 0, 3000.3, 0.1, 0, 3000.3, 0, 0.1, 3000.3));
                // Three equal velocities give a deviation of 0 to three decimals.
                Assert.Equal(0, Editor.mStdDev.GetValue(), 3);

                // A new session without shots shows and keeps no group of the one before.
                ControlDatabase.TargetTreeNode empty = Tree.NewTarget(load);
                Assert.Equal(0, Editor.mGroup.GetValue());
                Assert.Equal(0, Editor.mWidest.GetValue());
                Tree.Select(load);
                // The empty session keeps a stored group size of 0 after the selection leaves it.
                Assert.Equal(0, empty.mGroupSize);
            });
        }

        [Fact]
        public void AnotherTargetImageAndCalibrationAreKeptAfterSaveAndReload()
        {
            Ui.Run(() =>
            {
                ControlDatabase.TargetTreeNode targ = Tree.NewTarget(NewLoad());
                bool keptOpen = false;
                // Scale Y 0 is refused and the chooser stays open. The second Ok with scale 1 is
                // taken.
                Ui.When<TargetChooser>(c =>
                {
                    Ui.Field<ListBox>(c, "listTargets").SelectedItem = "target3.bmp";
                    Ui.Field<TextBox>(c, "edCenterX").Text = "310";
                    Ui.Field<TextBox>(c, "edCenterY").Text = "290";
                    Ui.Field<TextBox>(c, "edScaleX").Text = "2";
                    Ui.Field<TextBox>(c, "edScaleY").Text = "0";
                    Ui.Press(c, "Ok");
                    keptOpen = c.Visible;
                    Ui.Field<TextBox>(c, "edScaleY").Text = "1";
                    Ui.Press(c, "Ok");
                });
                Ui.Click(Editor, "button1");
                Assert.True(keptOpen, "a scale of 0 was taken");
                Assert.Equal("target3.bmp", targ.mTargetName);
                // Entry 2 of mTargetInfo holds the calibration chosen for this image.
                ControlTarget.CTargetInfo info = (ControlTarget.CTargetInfo)Editor.mTargetInfo[2];
                Assert.Equal(310f, info.CenterX);

                // A shot in the middle of the image now lies off the moved centre, at the new scales.
                RightClickImage("2800");
                ControlTarget.SHOT shot = (ControlTarget.SHOT)targ.mShotString[0];
                Assert.Equal(-0.05, shot.mX, 2);
                Assert.Equal(-0.1, shot.mY, 2);

                // The group box and its centre are drawn where the shots are, in bitmap pixels.
                RightClickImage("2810", 0.75, 0.25);
                ControlTarget.SHOT other = (ControlTarget.SHOT)targ.mShotString[1];
                // At scale X 2 and Y 1, one unit is 200 pixels across and 100 down, so the mean x
                // × 200 equals the sum × 100.
                float x = 310 + (float)(shot.mX + other.mX) * 100, yCentre = 290 - (float)(shot.mY + other.mY) * 50;
                // The bottom edge of the group box is the lowest shot, that is, the smallest y.
                float yBottom = 290 - (float)Math.Min(shot.mY, other.mY) * 100;
                using (Bitmap bmp = new Bitmap(Editor.GetBGImageWidth(), Editor.GetBGImageHeight()))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        Editor.DrawTarget(g, targ, 0, 0, bmp.Width, bmp.Height);
                    // The box edge is drawn green and the centre mark red, at these bitmap pixels.
                    Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel((int)x, (int)Math.Round(yBottom)).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel((int)x, (int)Math.Round(yCentre)).ToArgb());
                }

                // The save is followed by a second start, which must read the calibration and
                // image name back.
                Ui.Click(App.Shared, "menuItem9");
                CPointBlank again = App.Start();
                ControlTarget.CTargetInfo read = (ControlTarget.CTargetInfo)again.mControlDatabase.mControlTarget.mTargetInfo[2];
                Assert.Equal(310f, read.CenterX);
                Assert.Equal(1f, read.ScaleY);
                TreeNode gun = again.mControlDatabase.TreeView.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("target3.bmp", ((ControlDatabase.TargetTreeNode)gun.Nodes[0].Nodes[0]).mTargetName);
                again.Close();
            });
        }

        [Fact]
        public void TargetsAreDeletedDuplicatedAndDraggedToAnotherLoad()
        {
            Ui.Run(() =>
            {
                ControlDatabase.LoadTreeNode load = NewLoad();
                ControlDatabase.LoadTreeNode other = Tree.NewLoad((ControlDatabase.FirearmTreeNode)load.Parent);
                ControlDatabase.TargetTreeNode targ = Session(load, "Day 1", 0, 0, 2800);

                // The prompt is answered Yes. The copy's shots are separate objects that keep
                // their colour.
                Ui.WhenMessage("Yes");
                Tree.RightClick(targ);
                ControlDatabase.TargetTreeNode copy = (ControlDatabase.TargetTreeNode)load.Nodes[1];
                Assert.Equal("Day 1 Copy", copy.Text);
                Assert.Equal(Color.Blue, ((ControlTarget.SHOT)copy.mShotString[0]).mColor);
                Assert.NotSame(targ.mShotString[0], copy.mShotString[0]);

                // Dropping the copy on another load of the same firearm moves it there.
                Tree.Drag(copy, other);
                Assert.Same(other, copy.Parent);

                Tree.Select(targ);
                // Deleting the original leaves the load empty and selected.
                Tree.Delete("Yes");
                Assert.Empty(load.Nodes);
                Assert.Same(load, App.Db.TreeView.SelectedNode);
            });
        }

        [Fact]
        public void PastedTargetDataIsImportedIntoALoad()
        {
            Ui.Run(() =>
            {
                ControlDatabase.LoadTreeNode load = NewLoad();
                // The load's right-click form is answered with Import Mobile Data.
                Ui.When<TreeViewLoadClick>(f => Ui.Press(f, "Import Mobile Data"));
                Ui.When<TreeViewTargetDataImport>(f =>
                {
                    Ui.Field<TextBox>(f, "m_data").Text = "Range Day, 5 shots";
                    Ui.WhenMessage("OK");
                    Ui.Press(f, "Import!");
                    // Text that is not target data is refused with a message, the form stays open
                    // and nothing is added.
                    Assert.True(f.Visible);
                    Assert.Empty(load.Nodes);
                    // The shots are numbered 0 and 2. The gap still gives two shots.
                    Ui.Field<TextBox>(f, "m_data").Text = "<Target><Name>Range Day</Name><Date>2024-05-01</Date><Wind>5</Wind><Temp>70</Temp><Dist>100</Dist>" +
                        "<shot0><x>0.5</x><y>0.5</y><v>2800</v></shot0><shot2><x>-0.5</x><y>0</y><v>2820</v></shot2></Target>";
                    Ui.WhenMessage("OK");
                    Ui.Press(f, "Import!");
                });
                Tree.RightClick(load);

                ControlDatabase.TargetTreeNode targ = (ControlDatabase.TargetTreeNode)load.Nodes[0];
                Assert.Equal("Range Day", targ.Text);
                Assert.Equal(100, targ.mTargDist);
                Assert.Equal(2, targ.mShotString.Count);
                Assert.Equal(2820, ((ControlTarget.SHOT)targ.mShotString[1]).mVelocity);
                // Imported shots are white.
                Assert.Equal(Color.White, ((ControlTarget.SHOT)targ.mShotString[1]).mColor);
            });
        }

        [Fact]
        public void CompareListsEverySessionAndDrawsTheTickedOnes()
        {
            Ui.Run(() =>
            {
                ControlDatabase.LoadTreeNode load = NewLoad();
                ControlDatabase.TargetTreeNode targ = Session(load, "Day 1", 0, 0, 2800);
                Session(load, "Day 2", 1, 1, 2810);
                Tree.Select(targ);
                // The renamed session is listed under its new name without leaving it first.
                Editor.mEdName.Text = "Day 1b";
                Color centre = Color.Empty;
                Ui.When<TargComparison>(c =>
                {
                    ListView list = Ui.Field<ListView>(c, "mListView");
                    Assert.Equal(2, list.Items.Count);
                    Assert.Equal("Day 1b", list.Items[0].SubItems[3].Text);
                    Assert.Equal("Day 2", list.Items[1].SubItems[3].Text);
                    // Select All ticks both sessions so both are drawn.
                    Ui.Press(c, "Select All");
                    using (Bitmap bmp = new Bitmap(200, 200))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                            c.DrawTarget(g, targ, 0, 0, 200, 200);
                        // The pixel 6 to the left of the centre of a 200 by 200 drawing must be
                        // red.
                        centre = bmp.GetPixel(100 - 6, 100);
                    }
                    Ui.Press(c, "Quit");
                });
                // With a target selected, btnNewItem opens the comparison form answered above.
                Ui.Click(App.Db, "btnNewItem");
                Assert.Equal(Color.Red.ToArgb(), centre.ToArgb());
            });
        }
    }
}
