/*
 * Drives the firearm database tree through its dialogs and editors to check how calibers, firearms
 * and loads are created, edited, saved, deleted, copied and dragged. It also checks the converter
 * for the older binary data files. Each test starts from Tree.Reset and builds its own nodes.
 * Editor changes reach a node's data only when the selection moves away, so most checks select
 * another node first. WriteOldFiles writes one firearm file and one load file for the converter
 * test to import.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PointBlank.Tests
{
    /// <summary>Firearms, calibers, loads and the V1.8a converter, used from the tree.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Shortcut to the database view that the tests drive. Every read goes through App.Db, so
        /// it returns whatever App.Db holds at that moment.
        /// </summary>
        static ControlDatabase Db
        {
            get { return App.Db; }
        }

        [Fact]
        public void NewFirearmFromTheRootAndFromACaliberUsesTheChosenCaliber()
        {
            Ui.Run(() =>
            {
                // The node counts asserted below assume the tree has no calibers under the root at
                // this point.
                Tree.Reset();
                // The new firearm keeps the default text "Firearm". Its diameter comes from the
                // chosen caliber, and it is placed under a caliber node of that name.
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                Assert.Equal("Firearm", gun.Text);
                Assert.Equal(".308", gun.mWeaponData.mDiameter);
                Assert.Equal("308 Winchester", gun.Parent.Text);
                Assert.True(Db.mControlFirearm.Visible);
                // The firearm editor opens on the new node and shows the caliber it was created
                // under.
                Assert.Equal("308 Winchester", Ui.Field<TextBox>(Db.mControlFirearm, "edCaliber").Text);

                // A caliber offers Delete Caliber and New Firearm.
                Tree.Select(gun.Parent);
                Assert.Equal("Delete Caliber", Ui.Field<Button>(Db, "btnDeleteItem").Text);
                Assert.True(Ui.Field<Button>(Db, "btnDeleteItem").Visible);
                // Even with a caliber selected, the caliber chosen in the dialog decides the
                // parent. A second name therefore gives two calibers under the root.
                gun = Tree.NewFirearm("223 Remington");
                Assert.Equal("223 Remington", gun.Parent.Text);
                Assert.Equal(2, Tree.Root.Nodes.Count);

                // Closing the caliber dialog without a choice adds nothing.
                Tree.Select(Tree.Root);
                // The caliber dialog is answered with Cancel, so New from the root must add no
                // caliber and keep the root selected.
                Ui.When<ChooseCaliber>(c => Ui.Press(c, "Cancel"));
                Tree.New();
                Assert.Equal(2, Tree.Root.Nodes.Count);
                Assert.Same(Tree.Root, Db.TreeView.SelectedNode);
            });
        }

        [Fact]
        public void FirearmEditsAreKeptAcrossSelectionAndSaved()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                ControlFirearm editor = Db.mControlFirearm;
                // The node text follows the name box at once. The other fields are checked only
                // after the selection moves.
                Ui.Field<TextBox>(editor, "edName").Text = "Tikka T3";
                Ui.Field<TextBox>(editor, "edMfg").Text = "Sako";
                Ui.Field<ComboBox>(editor, "comboType").Text = "Rifle";
                Ui.Field<TextBox>(editor, "edScopeModel").Text = "VX-3";
                Ui.Field<TextBox>(editor, "edComments").Text = "sub MOA";
                Assert.Equal("Tikka T3", gun.Text);

                // Moving the selection away writes the editor into mWeaponData. The name goes into
                // both mName and mDrawName.
                Tree.Select(Tree.Root);
                Assert.Equal("Tikka T3", gun.mWeaponData.mName);
                Assert.Equal("Tikka T3", gun.mWeaponData.mDrawName);
                Assert.Equal("Sako", gun.mWeaponData.mMfg);
                Assert.Equal("Rifle", gun.mWeaponData.mFirearmType);

                // Coming back refills the editor from the node, which shows that the fields not
                // checked in mWeaponData were stored as well.
                Tree.Select(gun);
                Assert.Equal("VX-3", Ui.Field<TextBox>(editor, "edScopeModel").Text);
                Assert.Equal("sub MOA", Ui.Field<TextBox>(editor, "edComments").Text);

                // menuItem9 on the shared window saves. The result is read from database.xml in
                // the current directory and checked for the element values.
                Ui.Click(App.Shared, "menuItem9");
                string xml = File.ReadAllText("database.xml");
                Assert.Contains("<Name>Tikka T3</Name>", xml);
                Assert.Contains("<ScopeModel>VX-3</ScopeModel>", xml);
                Assert.Contains("<Comments>sub MOA</Comments>", xml);
            });
        }

        [Fact]
        public void ScopeHeightIsEnteredInCentimetresInMetricAndStoredInInches()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                // The scope height is a unit box, and its inner text box must lie wholly inside
                // the control's client area.
                ControlUnitEditBox height = Ui.Field<ControlUnitEditBox>(Db.mControlFirearm, "mCustomScopeHeight");
                TextBox box = Ui.Field<TextBox>(height, "textBox");
                Assert.True(height.ClientRectangle.Contains(box.Bounds), "the box is cut off");
                // The value is typed in inches before the switch, so 1.5 in × 2.54 shows as 3.81
                // cm after it.
                Ui.Type(box, "1.5");
                Ui.Click(App.Shared, "menu_Metric");
                try
                {
                    Assert.Equal("3.81", height.GetString());
                    // 5.08 cm ÷ 2.54 = 2.0 in. That is what mScopeHeight holds once leaving the
                    // firearm commits the box, compared to three decimals.
                    Ui.Field<TextBox>(height, "textBox").Text = "5.08";
                    Tree.Select(Tree.Root);
                    Assert.Equal(2.0, Units.SafeStr2Double(gun.mWeaponData.mScopeHeight, false), 3);
                }
                finally
                {
                    // The units are switched back even when an assert fails, so the shared window
                    // returns to inches for the tests after it.
                    Ui.Click(App.Shared, "menu_Metric");
                }
            });
        }

        [Fact]
        public void DeletingFirearmsAndCalibersAsksFirst()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                // Answering No leaves the firearm in place and still selected.
                Tree.Delete("No");
                Assert.Same(gun, Db.TreeView.SelectedNode);

                // The last firearm takes its emptied caliber with it.
                Tree.Delete("Yes");
                Assert.Equal(0, Tree.Root.Nodes.Count);

                // A caliber holding a firearm that has a load is removed whole with a single Yes.
                gun = Tree.NewFirearm("308 Winchester");
                Tree.NewLoad(gun);
                Tree.Select(gun.Parent);
                Tree.Delete("Yes");
                Assert.Equal(0, Tree.Root.Nodes.Count);
            });
        }

        [Fact]
        public void RightClickDuplicatesAFirearmUnderItsCaliber()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                // The serial is set before the load is added, so the copy can be checked both for
                // fields carried over and for children left behind.
                Ui.Field<TextBox>(Db.mControlFirearm, "edSerial").Text = "123";
                Tree.NewLoad(gun);

                // The duplicate prompt is answered Yes. The copy gets " Copy" appended and the
                // serial, but none of the original's loads.
                Ui.WhenMessage("Yes");
                Tree.RightClick(gun);

                Assert.Equal(2, gun.Parent.Nodes.Count);
                // The copy's place under the caliber is not fixed, so it is taken as the child
                // that is not the original: if the original is at index 0 the copy is at 1,
                // otherwise at 0.
                ControlDatabase.FirearmTreeNode copy = (ControlDatabase.FirearmTreeNode)gun.Parent.Nodes[gun.Index == 0 ? 1 : 0];
                Assert.Equal("Firearm Copy", copy.Text);
                Assert.Equal("123", copy.mWeaponData.mSerial);
                Assert.Equal(0, copy.Nodes.Count);
            });
        }

        [Fact]
        public void LoadsAreCreatedEditedFromTheListsDeletedDuplicatedAndDragged()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                ControlDatabase.FirearmTreeNode gun = Tree.NewFirearm("308 Winchester");
                ControlDatabase.LoadTreeNode load = Tree.NewLoad(gun);
                // A new load gets a numbered default name, starting at #0.
                Assert.Equal("New Load #0", load.Text);
                ControlLoad editor = Db.mControlLoad;
                Assert.True(editor.Visible);

                ComboBox powMfg = Ui.Field<ComboBox>(editor, "comboPowMfg");
                // Four powder makers are listed. Choosing one fills the powder type, and the
                // bullet diameter follows the firearm's caliber.
                Assert.Equal(4, powMfg.Items.Count);
                powMfg.SelectedItem = "Hodgdon";
                Assert.Equal("H4350", Ui.Field<ComboBox>(editor, "comboPowderType").Text);
                Assert.Equal(".308", Ui.Field<ComboBox>(editor, "comboBulletDiameter").Text);
                ComboBox weight = Ui.Field<ComboBox>(editor, "comboBulletWeight");
                // The weight list is filtered by that diameter, so 165 is offered and 55 is not.
                Assert.Contains("165", weight.Items.Cast<string>());
                Assert.DoesNotContain("55", weight.Items.Cast<string>());
                weight.SelectedItem = "150";
                Ui.Field<ComboBox>(editor, "comboBulletMfg").SelectedItem = "Hornady";
                Ui.Field<ComboBox>(editor, "comboBulletType").SelectedItem = "SST";
                Ui.Field<TextBox>(editor, "edLoadTitle").Text = "Hunting";

                // Leaving the load and creating a firearm under another caliber commits the editor
                // into the load node. The BC is filled from the bullet choice, not typed.
                Tree.Select(Tree.Root);
                ControlDatabase.FirearmTreeNode other = Tree.NewFirearm("30-06 Springfield");
                Assert.Equal("Hunting", load.Text);
                Assert.Equal("Hodgdon", load.mPowderMfg);
                Assert.Equal("H4350", load.mPowderType);
                Assert.Equal("SST", load.mBulletType);
                Assert.Equal("0.415", load.mBC);

                // The load's right-click form is answered with Duplicate Load Entry and the prompt
                // with Yes. The copy is placed after the original, and " Copy" is added to its
                // name.
                Ui.When<TreeViewLoadClick>(f => { Ui.WhenMessage("Yes"); Ui.Press(f, "Duplicate Load Entry"); });
                Tree.RightClick(load);
                Assert.Equal(2, gun.Nodes.Count);
                Assert.Equal("Hunting Copy", ((ControlDatabase.LoadTreeNode)gun.Nodes[1]).mName);

                // Opening another load lists each diameter and weight once.
                ComboBox diameter = Ui.Field<ComboBox>(editor, "comboBulletDiameter");
                // Counts are taken before switching to the copy and back. Refilling the combos for
                // another load must not add the same diameters and weights a second time.
                int diameters = diameter.Items.Count, weights = weight.Items.Count;
                Tree.Select(gun.Nodes[1]);
                Tree.Select(load);
                Assert.Equal(diameters, diameter.Items.Count);
                Assert.Equal(weights, weight.Items.Count);

                // Dropping the load on a firearm under another caliber moves it there and leaves
                // the first firearm with only the copy.
                Tree.Drag(load, other);
                Assert.Same(other, load.Parent);
                Assert.Equal(1, gun.Nodes.Count);

                Tree.Select(load);
                // Deleting the only load of a firearm keeps the firearm and moves the selection to
                // it.
                Tree.Delete("Yes");
                Assert.Equal(0, other.Nodes.Count);
                Assert.Same(other, Db.TreeView.SelectedNode);
            });
        }

        /// <summary>
        /// Writes s as a fixed-width ASCII field of len bytes, zero-filled after the text. A string
        /// longer than len makes GetBytes throw, because the array has no room for it.
        /// </summary>
        static void Text(BinaryWriter w, string s, int len)
        {
            byte[] b = new byte[len];
            Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            w.Write(b);
        }

        /// <summary>One old firearm record and one old load with a target of two active shots.</summary>
        static void WriteOldFiles(string dir)
        {
            // Two leading ints come first, then one record of seventeen text fields. Each field is
            // 32 bytes except the comments at 256, and an int and zero padding follow.
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "FIREARMS.DAT"))))
            {
                w.Write(0); w.Write(1);
                string[] fields = { "gun", "308 Win", "old comments", "Bolt", "Remington", "700", "1999", "450", "S9", "Sporter", "Leupold", "M3", "4x", "200", "2000", "L9", "A" };
                foreach (string f in fields)
                    Text(w, f, f == "old comments" ? 256 : 32);
                w.Write(1);
                // Sixteen 32-byte fields, one 256-byte field and the int come to 772 bytes, so
                // this padding takes the record to 876.
                w.Write(new byte[876 - 772]);
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "RELOADER.DAT"))))
            {
                // The header is two shorts and two uints. start marks where the load record
                // begins, because the seek further down is measured from it.
                w.Write((short)1); w.Write((short)1); w.Write(1u); w.Write(0u);
                long start = w.BaseStream.Position;
                Text(w, ".308", 20); Text(w, "Sierra", 20); Text(w, "MatchKing", 20);
                w.Write(168f); w.Write(0.462f); w.Write(0f); w.Write(0f); w.Write(new byte[8]);
                Text(w, "IMR", 20); Text(w, "4064", 20); w.Write(42.5f); Text(w, "P1", 20); Text(w, "PL", 16);
                Text(w, "Lapua", 20); w.Write(170f); w.Write(0f); w.Write(0f); Text(w, "L7", 6); w.Write(new byte[10]);
                Text(w, "BR-2", 20); Text(w, "CCI", 20); w.Write(new byte[20]); Text(w, "1998", 16); w.Write(0f); w.Write(2.8f);
                Text(w, "Old Match", 20); Text(w, "old load", 192);
                // The shot data goes at a fixed offset from start, whatever length the text and
                // number fields above reached.
                w.BaseStream.Position = start + 552;
                w.Write(2650f); w.Write(0f);
                // Ten shot entries follow, each four floats and a uint flag. Only z = 0 and 1 get
                // flag 1, which gives the two active shots the converter test expects.
                for (int z = 0; z < 10; z++)
                {
                    w.Write(2640f + z); w.Write(0.1f * z); w.Write(-0.1f * z); w.Write(0f);
                    w.Write(z < 2 ? 1u : 0u);
                }
                w.Write(new byte[16]); w.Write(100f); w.Write(500f); w.Write(65f);
                Text(w, "notes", 256); w.Write(new byte[16]);
                // The padding is measured from the file's beginning, not from start, so the whole
                // file ends up 1112 bytes long.
                w.Write(new byte[1112 - (int)w.BaseStream.Position]);
            }
        }

        [Fact]
        public void ConverterImportsOldFirearmsAndLoads()
        {
            Ui.Run(() =>
            {
                Tree.Reset();
                // Two firearms with the same default name under the same caliber, so the imported
                // load has two firearms it could be attached to.
                Tree.NewFirearm("308 Winchester");
                Tree.Select(Tree.Root);
                Tree.NewFirearm("308 Winchester");
                // A fresh folder per run keeps the old files from mixing with any earlier run.
                string dir = Path.Combine(Path.GetTempPath(), "pbold-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                WriteOldFiles(dir);

                // The answers are set up in the order the converter raises its prompts, from the
                // first notice through the folder, caliber, firearm and rifle choices.
                Ui.WhenMessage("OK");
                // The folder dialog is found by its form's type name. Its owning
                // FolderBrowserDialog is read from the non-public field "owner" so that
                // SelectedPath can be set before OK.
                Ui.When(f => f.GetType().Name == "DialogForm", f =>
                {
                    // The dialog lists the folders in the background first.
                    Ui.Wait(1500);
                    ((FolderBrowserDialog)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).SelectedPath = dir;
                    Ui.Press(f, "OK");
                });
                Ui.WhenMessage("Yes");
                Ui.When<ChooseCaliber>(c =>
                {
                    ListBox list = Ui.Field<ListBox>(c, "listCalibers");
                    // The list entry is matched by its leading text, diameter then name, so the
                    // imported firearm joins the existing caliber.
                    list.SelectedIndex = list.FindString(".308   308 Winchester");
                    Ui.Press(c, "Ok");
                });
                Ui.When<NewFirearm>(f => Ui.Press(f, "Ok"));
                Ui.WhenMessage("OK");
                Ui.WhenMessage("Yes");
                Ui.When<ChooseRifle>(r =>
                {
                    // The load is sent to the first child named "Firearm" under the first caliber.
                    r.tView.SelectedNode = r.tView.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Firearm");
                    Ui.Press(r, "Ok");
                });
                // menuItem8 starts the converter that raises all the dialogs answered above.
                Ui.Click(App.Shared, "menuItem8");

                // The load goes to one of the two firearms of the same name.
                TreeNode[] guns = Tree.Root.Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                // Single requires that exactly one of the two default firearms received a load and
                // that it holds exactly one child.
                ControlDatabase.LoadTreeNode load = (ControlDatabase.LoadTreeNode)guns.Single(f => f.Text == "Firearm" && f.Nodes.Count > 0).Nodes.Cast<TreeNode>().Single();
                ControlDatabase.FirearmTreeNode gun = (ControlDatabase.FirearmTreeNode)guns.Single(f => f.Text != "Firearm");
                Assert.Equal("308 Winchester", gun.Parent.Text);
                Assert.Equal("308 Winchester", gun.mWeaponData.mName);
                Assert.Equal("700", gun.mWeaponData.mModel);
                // The two scope fields of the old record are joined with a comma and a space.
                Assert.Equal("M3, 4x", gun.mWeaponData.mScopeModel);
                Assert.Equal("Rifle", gun.mWeaponData.mFirearmType);

                Assert.Equal("Old Match", load.Text);
                Assert.Equal("IMR", load.mPowderMfg);
                Assert.Equal("CCI", load.mPrimerMfg);
                ControlDatabase.TargetTreeNode targ = (ControlDatabase.TargetTreeNode)load.Nodes[0];
                Assert.Equal("Session 1", targ.Text);
                // Only the two flagged shot entries come through, each active and white.
                Assert.Equal(2, targ.mShotString.Count);
                foreach (ControlTarget.SHOT s in targ.mShotString)
                {
                    Assert.True(s.mActive);
                    Assert.Equal(System.Drawing.Color.White, s.mColor);
                }

                // Closing the firearm dialog with its close box is a cancel.
                NewFirearm closed = new NewFirearm();
                // A dialog closed from code, not through a button, must still report itself
                // cancelled.
                closed.SetName("gun");
                Ui.When<NewFirearm>(f => f.Close());
                closed.ShowDialog();
                Assert.True(closed.WasCancelled());
            });
        }
    }
}
