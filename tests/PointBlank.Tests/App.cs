using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PointBlank.Tests
{
    /// <summary>
    /// Working folders holding the program's data files, and the program started in them as
    /// Main starts it.
    /// </summary>
    public static class App
    {
        public const string NoVersionCheck = "<Root><Settings><VersionCheck>False</VersionCheck></Settings></Root>";

        /// <summary>Set when the delay screen was passed by Start.</summary>
        public static bool Nagged;

        static CPointBlank shared;
        static string sharedDir;

        /// <summary>A new folder with the .slk lists and target images, made the current one.</summary>
        public static string NewFolder(string databaseXml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pbtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(Path.GetDirectoryName(typeof(App).Assembly.Location)))
                if (f.EndsWith(".slk") || f.EndsWith(".bmp"))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            if (databaseXml != null)
                File.WriteAllText(Path.Combine(dir, "database.xml"), databaseXml);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Constructs and shows the main window in the current folder. With no token.bin the
        /// delay screen comes up; it is passed as soon as its Continue button is usable.
        /// </summary>
        public static CPointBlank Start()
        {
            Ui.When<Nag>(n =>
            {
                Button b = Ui.Find<Button>(n, c => c.Text.StartsWith("Continue"));
                while (!b.Enabled)
                    Ui.Wait(100);
                Assert.True(n.ClientRectangle.Contains(b.Bounds), "Continue is cut off");
                Nagged = true;
                b.PerformClick();
            });
            Nagged = false;
            CPointBlank pb = new CPointBlank();
            pb.Show();
            Ui.Wait(100);
            return pb;
        }

        /// <summary>
        /// One running program for the database, target and ballistics tests; its folder is made
        /// the current one again on each use.
        /// </summary>
        public static CPointBlank Shared
        {
            get
            {
                if (shared == null)
                {
                    sharedDir = NewFolder(NoVersionCheck);
                    shared = Start();
                }
                Directory.SetCurrentDirectory(sharedDir);
                return shared;
            }
        }

        /// <summary>
        /// A database.xml as WriteXML writes it: a Rem 700 in 308 Winchester with one load,
        /// "Load A", holding one target, "Session A", of two shots.
        /// </summary>
        public static string Database(bool versionCheck)
        {
            return "<Root><Settings>" + Tags("VersionCheck=" + versionCheck + "|RangeIncrements=50|MaxRange=1000") + "</Settings>" +
                "<Firearm0>" + Tags("Caliber=308 Winchester|Diameter=.308|Name=Rem 700|Type=Rifle|Mfg=Remington|Model=700|Action=Bolt|Style=Sporter|Serial=S1|Date=2001|Price=500|Grade=A|ScopeMfg=Leupold|ScopeDate=2002|ScopePrice=300|ScopeSerial=L1|ScopeModel=VX-3|ScopeHeight=1.5|Comments=none|Selected=No") +
                "<Load0>" + Tags("Name=Load A|LotNum=7|Velocity=2800|DateLoaded=2020|Description=test|BulletMfg=Hornady|BulletType=SST|BulletCoating=|BulletWeight=150|BulletBC=0.415|PowderMfg=Hodgdon|PowderType=Varget|PowderAmount=45|PowderLOT=|PrimerMfg=CCI|PrimerType=200|PrimerLOT=|CaseType=Lapua|CaseWeight=|COL=2.8|CompCOL=|Crimp=|Selected=No") +
                "<Target0>" + Tags("Name=Session A|Date=2021|Wind=5|TargDist=100|Temperature=60|Elevation=1000|Groupsize=1|Notes=n|Selected=No|TargName=target.bmp") +
                "<Shot0>" + Tags("Velocity=2790|XPos=0.5|YPos=0.5|Active=TRUE|Color=White") + "</Shot0>" +
                "<Shot1>" + Tags("Velocity=2810|XPos=-0.5|YPos=-0.5|Active=TRUE|Color=Blue") + "</Shot1>" +
                "</Target0></Load0></Firearm0></Root>";
        }

        static string Tags(string spec)
        {
            string xml = "";
            foreach (string pair in spec.Split('|'))
            {
                string[] kv = pair.Split('=');
                xml += "<" + kv[0] + ">" + kv[1] + "</" + kv[0] + ">";
            }
            return xml;
        }

        public static ControlDatabase Db
        {
            get { return Shared.mControlDatabase; }
        }
    }

    /// <summary>The database tree of the shared program, used as a user would.</summary>
    public static class Tree
    {
        public static TreeNode Root
        {
            get { return App.Db.TreeView.Nodes[0]; }
        }

        /// <summary>Leaves ballistics and empties the tree, with the root selected.</summary>
        public static void Reset()
        {
            App.Db.ActivateBallistics(false);
            Select(Root);
            Root.Nodes.Clear();
        }

        public static void Select(TreeNode node)
        {
            App.Db.TreeView.SelectedNode = node;
        }

        /// <summary>Presses New (or Delete) below the tree for the selected node.</summary>
        public static void New()
        {
            Ui.Click(App.Db, "btnNewItem");
        }

        public static void Delete(string answer)
        {
            // Where a user can click it: beside New, inside the panel below the tree.
            Button delete = Ui.Field<Button>(App.Db, "btnDeleteItem");
            Assert.Equal(Ui.Field<Button>(App.Db, "btnNewItem").Top, delete.Top);
            Assert.True(delete.Parent.ClientRectangle.Contains(delete.Bounds), "Delete lies outside its panel");
            Ui.WhenMessage(answer);
            Ui.Click(App.Db, "btnDeleteItem");
        }

        /// <summary>New Firearm for the selected root or caliber, picking the caliber by name.</summary>
        public static ControlDatabase.FirearmTreeNode NewFirearm(string caliber)
        {
            Ui.When<ChooseCaliber>(c =>
            {
                ListBox list = Ui.Field<ListBox>(c, "listCalibers");
                for (int i = 0; i < list.Items.Count; i++)
                    if (list.Items[i].ToString().EndsWith(" " + caliber))
                        list.SelectedIndex = i;
                Ui.Press(c, "Ok");
            });
            New();
            return (ControlDatabase.FirearmTreeNode)App.Db.TreeView.SelectedNode;
        }

        public static ControlDatabase.LoadTreeNode NewLoad(ControlDatabase.FirearmTreeNode gun)
        {
            Select(gun);
            New();
            return (ControlDatabase.LoadTreeNode)App.Db.TreeView.SelectedNode;
        }

        public static ControlDatabase.TargetTreeNode NewTarget(ControlDatabase.LoadTreeNode load)
        {
            Select(load);
            New();
            return (ControlDatabase.TargetTreeNode)App.Db.TreeView.SelectedNode;
        }

        public static void RightClick(TreeNode node)
        {
            node.EnsureVisible();
            Rectangle b = node.Bounds;
            Ui.Call(App.Db, "TreeView_MouseUp", App.Db.TreeView, new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + b.Height / 2, 0));
        }

        /// <summary>Drops a dragged node onto another, as the tree's drag and drop hands it on.</summary>
        public static void Drag(TreeNode node, TreeNode onto)
        {
            onto.EnsureVisible();
            Rectangle b = onto.Bounds;
            Point p = App.Db.TreeView.PointToScreen(new Point(b.X + 2, b.Y + b.Height / 2));
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move);
            Ui.Call(App.Db, "TreeView_DragDrop", App.Db.TreeView, e);
        }
    }
}
