/*
 * Starts the program in fresh folders and checks what start, save and close do with the files
 * there. Covered are the database, user lists, daily backups and the patcher swap, along with the
 * menus for units, ranges, version check, help and registration. App.NewFolder prepares the folder
 * contents and App.Start opens a window over it, which the test closes. Other tests use
 * App.Shared. Where they change its settings or the process-wide proxy, they set them back, most
 * of them in finally blocks, so later tests see the same state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace PointBlank.Tests
{
    /// <summary>Start, backup, patcher, settings, save and reload, help and the donation key.</summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsSplashAndDelayScreenThenLoadsListsTreeAndChecksVersion()
        {
            Ui.Run(() =>
            {
                // A load lacking a field is skipped, and the next load is still read.
                string db = App.Database(true);
                int from = db.IndexOf("<Load0>"), to = db.IndexOf("</Load0>") + 8;
                string first = db.Substring(from, to - from);
                db = db.Substring(0, from) + first.Replace("<Crimp></Crimp>", "") + first.Replace("Load0>", "Load1>").Replace("Load A", "Load B") + db.Substring(to);
                string dir = App.NewFolder(db);
                // A user list with a formula after a value, and a row with no name, which is left out.
                File.WriteAllText(Path.Combine(dir, "calibers_user.slk"), "ID;PWXL;N;E\nC;Y1;X1;K.458;EROUND(X3,3)\nC;X2;K\"458 Win Mag\"\nC;Y2;X1;K.510\nE\n");
                string splash = null;
                // The status label is read while the loading form is showing, before start
                // returns.
                Ui.When<CLoading>(l => splash = Ui.Find<Label>(l, c => c.Name == "labelStatus").Text);
                CPointBlank pb = App.Start();

                Assert.Equal("Not Registered", splash);
                Assert.True(App.Nagged);
                Assert.EndsWith(" - Unregistered", pb.Text);
                ControlLoad load = pb.mControlDatabase.mControlLoad;
                // These counts are what start reads from the lists with the user caliber file
                // above in place.
                Assert.Equal(7, load.mCalibers.Count);
                Assert.Equal(5, load.mPowderList.Count);
                Assert.Equal(7, load.mBulletList.Count);
                Assert.Equal(4, load.mCaseList.Count);
                Assert.Equal(4, load.mPrimerList.Count);

                TreeNode caliber = pb.mControlDatabase.TreeView.Nodes[0].Nodes[0];
                Assert.Equal("308 Winchester", caliber.Text);
                ControlDatabase.FirearmTreeNode gun = (ControlDatabase.FirearmTreeNode)caliber.Nodes[0];
                Assert.Equal("Rem 700", gun.Text);
                Assert.Equal("VX-3", gun.mWeaponData.mScopeModel);
                // Only the renamed copy is left, which shows the load without Crimp was dropped
                // and reading carried on to the next one.
                Assert.Equal("Load B", gun.Nodes.Cast<TreeNode>().Single().Text);
                ControlDatabase.TargetTreeNode targ = (ControlDatabase.TargetTreeNode)gun.Nodes[0].Nodes[0];
                Assert.Equal("Session A", targ.Text);
                // The session's average velocity and a shot colour are read back as stored.
                Assert.Equal(2800, targ.mAvVel);
                Assert.Equal(System.Drawing.Color.Blue, ((ControlTarget.SHOT)targ.mShotString[1]).mColor);

                // The stand-in serves the current title line, so the check passes quietly.
                Assert.True(pb.checkVersion());
                pb.Close();
            });
        }

        [Fact]
        public void FirstRunCreatesTheDatabaseWithDefaultSettings()
        {
            Ui.Run(() =>
            {
                // With no database content given, start has to create database.xml itself and fill
                // in the settings.
                string dir = App.NewFolder(null);
                CPointBlank pb = App.Start();

                Assert.True(File.Exists(Path.Combine(dir, "database.xml")));
                Assert.Equal("Database", pb.mControlDatabase.TreeView.Nodes[0].Text);
                // These are the ballistics defaults a new database starts with: elevation 1500,
                // temperature 70, angle 30.
                Assert.Equal(1500.0, pb.mControlDatabase.mControlBallistics.GetDefElev());
                Assert.Equal(70.0, pb.mControlDatabase.mControlBallistics.GetDefTemp());
                Assert.Equal(30.0, pb.mControlDatabase.mControlBallistics.GetDefAngle());
                // A new database starts with six target entries.
                Assert.Equal(6, pb.mControlDatabase.mControlTarget.mTargetInfo.Count);
                pb.Close();
            });
        }

        [Fact]
        public void ConnectionFailureIsReported()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                // The proxy is process-wide, so it is saved here and restored in finally, where it
                // could otherwise break web calls made later.
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                string text = null;
                try
                {
                    // Requests are sent through a local port with nothing listening, so the
                    // connection fails.
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
                    // The version-check setting is flipped for this check and flipped back in
                    // finally, leaving the shared window as it was found.
                    Ui.Click(pb, "menu_VersionCheck");
                    Ui.WhenMessage("OK", t => text = t);
                    // A failed check returns false and shows a message, whose text is captured for
                    // the assert below.
                    Assert.False(pb.checkVersion());
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    Ui.Click(pb, "menu_VersionCheck");
                }
                Assert.StartsWith("Connection to Website Failed", text);
            });
        }

        [Fact]
        public void StartBacksUpTheDatabaseOnceADayKeepingTen()
        {
            Ui.Run(() =>
            {
                // The database content is written verbatim, so today's backup can be compared to
                // it byte for byte.
                string dir = App.NewFolder(App.NoVersionCheck);
                string backups = Path.Combine(dir, "Backups");
                Directory.CreateDirectory(backups);
                // Ten backups are already present, named like yyyyMMdd stamps but older than
                // today.
                for (int i = 1; i <= 10; i++)
                    File.WriteAllText(Path.Combine(backups, string.Format("200001{0:00}", i)), "old");

                App.Start().Close();

                // One start adds today's copy and still leaves ten files, because the oldest name
                // is removed to make room.
                string today = Path.Combine(backups, DateTime.Now.ToString("yyyyMMdd"));
                Assert.Equal(App.NoVersionCheck, File.ReadAllText(today));
                Assert.Equal(10, Directory.GetFiles(backups).Length);
                Assert.False(File.Exists(Path.Combine(backups, "20000101")));
            });
        }

        [Fact]
        public void StartReplacesThePatcherWhenTheNewOneDiffers()
        {
            Ui.Run(() =>
            {
                string dir = App.NewFolder(App.NoVersionCheck);
                File.WriteAllText(Path.Combine(dir, "PBPatcher.exe"), "old patcher");
                File.WriteAllText(Path.Combine(dir, "PBPatcher.new"), "new patcher");
                string text = null;
                Ui.WhenMessage("OK", t => text = t);
                CPointBlank pb = App.Start();

                // The contents differ, so the new file replaces the exe, a notice is shown and the
                // .new file is removed.
                Assert.Equal("A newer Patcher tool detected, updating", text);
                Assert.Equal("new patcher", File.ReadAllText(Path.Combine(dir, "PBPatcher.exe")));
                Assert.False(File.Exists(Path.Combine(dir, "PBPatcher.new")));

                // An identical new patcher is only removed, without a notice.
                File.WriteAllText(Path.Combine(dir, "PBPatcher.new"), "new patcher");
                // CheckPatcher is called directly, without a restart, for the case of identical
                // contents.
                pb.CheckPatcher();
                Assert.False(File.Exists(Path.Combine(dir, "PBPatcher.new")));
                pb.Close();
            });
        }

        [Fact]
        public void SettingsMenusSwitchUnitsRangesAndVersionCheck()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                ControlBallistics balli = pb.mControlDatabase.mControlBallistics;

                // Metric is shown in the window title and undone with a second click.
                Ui.Click(pb, "menu_Metric");
                Assert.True(balli.GetIsMetric());
                Assert.EndsWith("METRIC UNITS", pb.Text);
                Ui.Click(pb, "menu_Metric");
                Assert.False(balli.GetIsMetric());

                // Range menus act like a group: checking one unchecks the others. The clicks on 25
                // and 700 afterwards put the shared window back.
                Ui.Click(pb, "menuRangeInc50");
                Assert.Equal(50, Ui.Field<int>(balli, "mRangeInc"));
                Assert.True(Ui.Field<MenuItem>(pb, "menuRangeInc50").Checked);
                Assert.False(Ui.Field<MenuItem>(pb, "menuRangeInc25").Checked);
                Ui.Click(pb, "menuRangeInc25");

                Ui.Click(pb, "menuMaxRange1000");
                Assert.Equal(1000, Ui.Field<int>(balli, "mMaxRange"));
                Assert.False(Ui.Field<MenuItem>(pb, "menuMaxRange700").Checked);
                Ui.Click(pb, "menuMaxRange700");

                MenuItem check = Ui.Field<MenuItem>(pb, "menu_VersionCheck");
                bool before = check.Checked;
                // The two clicks leave the setting as it started.
                Ui.Click(pb, "menu_VersionCheck");
                Assert.NotEqual(before, check.Checked);
                Ui.Click(pb, "menu_VersionCheck");
            });
        }

        [Fact]
        public void SaveByMenuCtrlSAndClosingIsReadBackOnTheNextStart()
        {
            Ui.Run(() =>
            {
                // A copy of the sample database in a fresh folder, so the saved file can be read
                // back.
                string dir = App.NewFolder(App.Database(false));
                string file = Path.Combine(dir, "database.xml");
                CPointBlank pb = App.Start();

                Ui.Click(pb, "menuRangeInc100");
                Ui.Click(pb, "menuItem9");
                Assert.Contains("<RangeIncrements>100</RangeIncrements>", File.ReadAllText(file));

                Ui.Click(pb, "menuMaxRange2000");
                // Ctrl+S is sent while the tree has focus.
                pb.mControlDatabase.TreeView.Focus();
                Ui.Keys(pb, "ctrl+s");
                Assert.Contains("<MaxRange>2000</MaxRange>", File.ReadAllText(file));

                Ui.Click(pb, "menu_Metric");
                // Closing writes the database too, and the metric setting is stored as TRUE.
                pb.Close();
                Assert.Contains("<Metric>TRUE</Metric>", File.ReadAllText(file));

                // A second start must restore units, ranges, the tree and the session shots from
                // the file.
                pb = App.Start();
                Assert.True(pb.mControlDatabase.mControlBallistics.GetIsMetric());
                Assert.Equal(2000, Ui.Field<int>(pb.mControlDatabase.mControlBallistics, "mMaxRange"));
                Assert.True(Ui.Field<MenuItem>(pb, "menuRangeInc100").Checked);
                TreeNode gun = pb.mControlDatabase.TreeView.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("Rem 700", gun.Text);
                Assert.Equal("Session A", gun.Nodes[0].Nodes[0].Text);
                Assert.Equal(2, ((ControlDatabase.TargetTreeNode)gun.Nodes[0].Nodes[0]).mShotString.Count);

                // A save that fails is reported.
                File.Delete(file);
                Directory.CreateDirectory(file);
                string error = null;
                Ui.WhenMessage("OK", t => error = t);
                pb.Close();
                Assert.NotNull(error);
            });
        }

        [Fact]
        public void HelpMenuShowsTheHelpPane()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                ControlDatabase db = pb.mControlDatabase;
                // Opening ballistics raises the chart chooser, which is cancelled.
                Ui.When<BalliVarIndexSelect>(f => Ui.Press(f, "Cancel"));
                Ui.Click(pb, "menuItem5");
                Assert.True(db.mControlBallistics.Visible);

                // Help selects the root before leaving ballistics, which asks for a chart again.
                Ui.When<BalliVarIndexSelect>(f => Ui.Press(f, "Cancel"));
                Ui.Click(pb, "menuItem4");
                Assert.False(db.mControlBallistics.Visible);
                Assert.True(Ui.Field<ControlHelp>(db, "mControlHelp").Visible);
                // The ballistics view covers the tree, so the text gives the route that works.
                Assert.Contains("choose Load Database, select the item in the tree, then choose Ballistics",
                    Ui.Field<TextBox>(Ui.Field<ControlHelp>(db, "mControlHelp"), "mHelpText").Text);
                // The help pane leaves the root node selected.
                Assert.Same(db.TreeView.Nodes[0], db.TreeView.SelectedNode);
            });
        }

        [Fact]
        public void DonationKeyRequestIsRefusedAndNoTokenIsWritten()
        {
            Ui.Run(() =>
            {
                CPointBlank pb = App.Shared;
                string text = null;
                // The registration form is filled in and submitted, the refusal message is
                // captured, and the form is then closed from code.
                Ui.When<RegistrationKey>(rk =>
                {
                    Ui.Field<TextBox>(rk, "txtUserName").Text = "user";
                    Ui.Field<TextBox>(rk, "txtPassword").Text = "secret";
                    Ui.WhenMessage("OK", t => text = t);
                    Ui.Press(rk, "Submit Information");
                    rk.Close();
                });
                Ui.Click(pb, "Registration");

                Assert.StartsWith("Connection to Website Failed", text);
                // No token.bin may appear in the current directory after the refusal.
                Assert.False(File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "token.bin")));
            });
        }
    }
}
