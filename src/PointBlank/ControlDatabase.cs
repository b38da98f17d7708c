/*
 * A user control that shows a tree of calibers, firearms, loads and targets beside an editor panel
 * that changes with the selected node. Before a selection changes, BeforeSelect saves the firearm,
 * load and target editors. AfterSelect then picks a view, and SwitchView shows one editor and
 * relabels the New and Delete buttons, so what those two buttons do depends on the node type.
 * While the ballistics control is visible it takes over selection handling and printing. Printing
 * routes each page to printDoc_PrintPage, which prints from the current selection and uses the
 * shared CPrintData state and its ListCreated flag. The nested node classes hold each level's
 * data, copy themselves for duplication, and move by drag and drop.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;

namespace PointBlank
{
    public class ControlDatabase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Index of the top-level node whose children are the caliber nodes. Nothing shown assigns
        /// it, so it keeps its default of 0, which is the same node the handlers compare against as
        /// TreeView.Nodes[0].
        /// </summary>
        private int LVL_Root;

        /// <summary>
        /// Set by OnMetric and passed to DrawLoadInfo when loads are printed.
        /// </summary>
        private bool bIsMetric;

        /// <summary>
        /// The designer controls are built first. The print helpers are created next, and the page
        /// handler is hooked so that every page the print document asks for is drawn by
        /// printDoc_PrintPage from the current tree selection.
        /// </summary>
        public ControlDatabase()
        {
            InitializeComponent();

            PrintData             = new CPrintData();

            printClass            = new CPrinting.PrintClass();

            printClass.printDoc.PrintPage += new
                 System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);
        }

        /// <summary>
        /// The splitter distance is the width in pixels of the left panel that holds the tree and
        /// buttons. The designer gives that panel a minimum of 178.
        /// </summary>
        public int GetSplitterPanelWidth()
        {
            return this.splitContainer1.SplitterDistance;
        }

        public void SetSplitterPanelWidth(int width)
        {
            splitContainer1.SplitterDistance = width;
        }

        /// <summary>
        /// Only the load editor is asked to load data.
        /// </summary>
        public void LoadData()
        {
            mControlLoad.LoadData();
        }

        /// <summary>
        /// Asks the target, load and firearm editors to save pending edits into their nodes.
        /// btnNewItem_Click calls this before opening the comparison dialog.
        /// </summary>
        public void FlushChanges()
        {
            mControlTarget.SaveChanges();
            mControlLoad.SaveChanges();
            mControlFirearm.SaveChanges();
        }

        /// <summary>
        /// The flag is kept here for printing and forwarded to every editor that shows units,
        /// including the hidden ones, so each is already in the right units when it is shown.
        /// </summary>
        public void OnMetric(bool isMetric)
        {
            bIsMetric = isMetric;
            mControlBallistics.OnMetric(isMetric);
            mControlTarget.OnMetric(isMetric);
            mControlLoad.OnMetric(isMetric);
            mControlFirearm.OnMetric(isMetric);
        }

        /// <summary>
        /// Turning ballistics on does nothing when it is already visible. Turning it off hides it
        /// and replays AfterSelect with null arguments; that handler reads only
        /// TreeView.SelectedNode, so the editor matching the current node comes back.
        /// </summary>
        public void ActivateBallistics(bool ballistics)
        {
            if (ballistics)
            {
                if (!mControlBallistics.Visible)
                {
                    SwitchView(VIEW_TYPE.VIEW_BALLISTICS);
                }
            }
            else
            {
                mControlBallistics.Visible = false;
                TreeView_AfterSelect(null, null);
            }
        }

        /// <summary>
        /// True while the ballistics view covers the database view.
        /// </summary>
        public bool GetMode()
        {
            return mControlBallistics.Visible;
        }

        /// <summary>
        /// Forwarded to the ballistics control, which owns the range settings.
        /// </summary>
        public void UpdateRangeIncrements(int RangeInc)
        {
            mControlBallistics.UpdateRangeIncrements(RangeInc);
        }

        public void UpdateMaxRange(int MaxRange)
        {
            mControlBallistics.UpdateMaxRange(MaxRange);
        }

        /// <summary>
        /// Puts a firearm under the caliber node whose text matches its caliber, creating that
        /// caliber node if it is missing. For example, a firearm with caliber ".308 win" goes under
        /// an existing ".308 Win" node, because the comparison ignores case.
        /// </summary>
        public void InsertFirearmIntoTree(FirearmTreeNode fnode,
                                          bool Select)
        {
            // Image 1 is the firearm icon in imageList1, and image 0 below is the caliber icon.
            fnode.ImageIndex = 1;
            fnode.SelectedImageIndex = 1;

            //  see if the caliber already exists
            int index = -1;
            for (int i = 0; i < TreeView.Nodes[LVL_Root].Nodes.Count; i++)
            {
                if (String.Compare(TreeView.Nodes[LVL_Root].Nodes[i].Text,
                                    fnode.mWeaponData.mCaliber,
                                    true) == 0)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)    //  have to add it
            {
                TreeNode pnode = new TreeNode();
                pnode.Text = fnode.mWeaponData.mCaliber;
                // Nodes.Add returns the new caliber node's index, and that index is then used to
                // reach it for the firearm insert below.
                index = TreeView.Nodes[LVL_Root].Nodes.Add(pnode);

                pnode.ImageIndex = 0;
                pnode.SelectedImageIndex = 0;
            }

            int nindex = TreeView.Nodes[LVL_Root].Nodes[index].Nodes.Add(fnode);
            // Setting SelectedNode raises BeforeSelect and AfterSelect, so the new firearm opens
            // in the firearm editor. Select gives the tree the focus.
            if (Select)
            {
                TreeView.SelectedNode = TreeView.Nodes[LVL_Root].Nodes[index].Nodes[nindex];
                TreeView.Select();
            }
        }

        #region TreeView Events
        /// <summary>
        /// Runs before any selection change, whether the change comes from a click or from code
        /// such as Help or the delete and new handlers. Edits in the outgoing editor are therefore
        /// written to its node before another node's data is loaded.
        /// </summary>
        private void TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            //  we have to force housekeeping for all controls on OnHelp,
            //  activateballistics etc
            mControlFirearm.SaveChanges();
            mControlLoad.SaveChanges();
            mControlTarget.SaveChanges();
            TreeView.Invalidate();
        }

        /// <summary>
        /// Maps the selected node's type to a view: root to the database view, FirearmTreeNode,
        /// LoadTreeNode or TargetTreeNode to their editors, and any other node (a plain caliber
        /// TreeNode) to the caliber view. No selection shows help.
        /// </summary>
        private void TreeView_AfterSelect(object sender,
                                          TreeViewEventArgs e)
        {
            // While ballistics is shown, the selection is handed to the ballistics control and the
            // editors stay hidden.
            if (mControlBallistics.Visible)
            {
                mControlBallistics.SwitchTreeNode(TreeView);
                return;
            }

            if (TreeView.SelectedNode == null)
            {
                SwitchView(VIEW_TYPE.VIEW_HELP);
                return;
            }

            if (TreeView.SelectedNode == TreeView.Nodes[0])
            {
                System.Console.WriteLine("Clicked Root Node");
                SwitchView(VIEW_TYPE.VIEW_DATABASE);
            }
            else if (TreeView.SelectedNode as FirearmTreeNode != null)
            {
                System.Console.WriteLine("Clicked Firearms Node");
                mControlFirearm.SetData(TreeView.SelectedNode as FirearmTreeNode);
                SwitchView(VIEW_TYPE.VIEW_FIREARM);
            }
            else if (TreeView.SelectedNode as LoadTreeNode != null)
            {
                System.Console.WriteLine("Clicked Load Node");
                mControlLoad.SetData(TreeView.SelectedNode as LoadTreeNode);
                SwitchView(VIEW_TYPE.VIEW_LOAD);
            }
            else if (TreeView.SelectedNode as TargetTreeNode != null)
            {
                System.Console.WriteLine("Clicked ShotTree Node");
                SwitchView(VIEW_TYPE.VIEW_TARGET);
                mControlTarget.SetData(TreeView.SelectedNode as TargetTreeNode);
            }
            else
            {
                System.Console.WriteLine("Clicked Calibers Node");
                SwitchView(VIEW_TYPE.VIEW_CALIBERS);
            }
        }

        /// <summary>
        /// Hides every panel and both buttons first, then shows only what the chosen view needs.
        /// Each case sets the button captions so they match the actions in btnNewItem_Click and
        /// btnDeleteItem_Click. For example, the load view offers "New Target" and "Delete Load".
        /// </summary>
        private void SwitchView(VIEW_TYPE view)
        {
            mControlLoad.Visible = false;
            mControlTarget.Visible = false;
            mControlFirearm.Visible = false;
            mControlHelp.Visible = false;
            mControlBallistics.Visible = false;
            btnDeleteItem.Visible = false;
            btnNewItem.Visible = false;

            switch (view)
            {
                default:
                    break;

                case VIEW_TYPE.VIEW_HELP:
                    mControlHelp.Visible = true;
                    break;

                // The root shows help with only a New Firearm button. There is no Delete button
                // here, so the root cannot be deleted from this view.
                case VIEW_TYPE.VIEW_DATABASE:
                    btnNewItem.Visible = true;
                    btnNewItem.Text = "New Firearm";
                    mControlHelp.Visible = true;
                    break;

                case VIEW_TYPE.VIEW_CALIBERS:
                    btnDeleteItem.Visible = true;
                    btnNewItem.Visible = true;
                    btnDeleteItem.Text = "Delete Caliber";
                    btnNewItem.Text = "New Firearm";
                    break;

                case VIEW_TYPE.VIEW_TARGET:
                    mControlTarget.Visible = true;
                    btnNewItem.Visible = true;
                    btnDeleteItem.Visible = true;
                    btnDeleteItem.Text = "Delete Target";
                    btnNewItem.Text = "Compare";
                    break;

                case VIEW_TYPE.VIEW_LOAD:
                    mControlLoad.Visible = true;
                    btnNewItem.Visible = true;
                    btnDeleteItem.Visible = true;
                    btnNewItem.Text = "New Target";
                    btnDeleteItem.Text = "Delete Load";
                    break;

                case VIEW_TYPE.VIEW_FIREARM:
                    mControlFirearm.Visible = true;
                    btnNewItem.Visible = true;
                    btnDeleteItem.Visible = true;
                    btnNewItem.Text = "New Load";
                    btnDeleteItem.Text = "Delete Firearm";
                    break;

                // The ballistics view shows no New or Delete buttons, and it is given the tree so
                // it can read the current selection.
                case VIEW_TYPE.VIEW_BALLISTICS:
                    mControlBallistics.Visible = true;
                    mControlBallistics.SwitchTreeNode(TreeView);
                    break;
            }

            // Mono does not re-anchor the hidden Delete button, so it is put beside New again.
            btnDeleteItem.Top = btnNewItem.Top;
        }
        #endregion //subclassed TreeView Events

        #region Required Methods

        /// <summary>
        /// False both when the selection is another node type and when nothing is selected, because
        /// the as-cast yields null in either case.
        /// </summary>
        public bool SelectedNodeIsLoad()
        {
            if (TreeView.SelectedNode as LoadTreeNode != null)
                return true;

            return false;
        }

        public bool SelectedNodeIsTarget()
        {
            if (TreeView.SelectedNode as TargetTreeNode != null)
                return true;

            return false;
        }

        #endregion //Required Methods

        #region Misc Events

        private void btnDeleteShot_Click(object sender, System.EventArgs e)
        {

            TargetTreeNode shotnode = TreeView.SelectedNode as TargetTreeNode;

            if (shotnode != null)
            {
                TreeView.SelectedNode = shotnode.Parent;
                shotnode.Parent.Nodes.Remove(shotnode);
                TreeView.Select();
            }
        }

        /// <summary>
        /// The New button acts on the selected node. The root or no selection starts a new firearm,
        /// a firearm gets a new load, a load gets a new target, a target opens the comparison
        /// dialog, and a caliber starts a new firearm.
        /// </summary>
        private void btnNewItem_Click(object sender, System.EventArgs e)
        {
            if (TreeView.SelectedNode == null ||
                TreeView.SelectedNode == TreeView.Nodes[0])
            {
                NewFirearm("");
            }
            else if (TreeView.SelectedNode as FirearmTreeNode != null)
            {
                NewLoad((FirearmTreeNode)(TreeView.SelectedNode as FirearmTreeNode));
            }
            else if (TreeView.SelectedNode as LoadTreeNode != null)
            {
                NewTarget((LoadTreeNode)(TreeView.SelectedNode as LoadTreeNode));
            }
            else if (TreeView.SelectedNode as TargetTreeNode != null)
            {
                // The comparison reads the nodes, so pending edits are saved first.
                FlushChanges();
                TargComparison comp = new TargComparison();
                comp.SetTreeView(this.TreeView);
                comp.ShowDialog();
            }
            else
            {
                NewFirearm(TreeView.SelectedNode.Text);
            }
        }

        /// <summary>
        /// The tree is focused first. Each branch asks for confirmation, and any answer other than
        /// Yes, including Cancel, returns without changes.
        /// </summary>
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            TreeView.Select();

            if (TreeView.SelectedNode as FirearmTreeNode != null)
            {
                if (DialogResult.Yes != MessageBox.Show("Are you sure you want to permanently delete " +
                                                        "\nthe firearm: " + TreeView.SelectedNode.Text + "?\n\n" +
                                                        "Clicking Yes will delete it and all associated\n" +
                                                        "loads and data.",
                                                        "WARNING!",
                                                        MessageBoxButtons.YesNoCancel,
                                                         MessageBoxIcon.Warning))
                {
                    return;
                }

                FirearmTreeNode fnode = TreeView.SelectedNode as FirearmTreeNode;

                // The parent caliber is selected before the firearm is removed. That selection
                // change raises BeforeSelect, which saves the editors while the firearm is still
                // in the tree.
                TreeView.SelectedNode = TreeView.SelectedNode.Parent;
                TreeView.SelectedNode.Nodes.Remove(fnode);

                // A caliber left with no firearms is removed too, after selection has moved up to
                // the root. For example, deleting the only firearm under a caliber removes both
                // nodes.
                if (TreeView.SelectedNode.Nodes.Count == 0)
                {
                    TreeNode cnode = TreeView.SelectedNode;
                    TreeView.SelectedNode = TreeView.SelectedNode.Parent;
                    TreeView.SelectedNode.Nodes.Remove(cnode);
                }
            }
            else if (TreeView.SelectedNode as LoadTreeNode != null)
            {
                if (DialogResult.Yes != MessageBox.Show("Are you sure you want to permanently delete " +
                                                        "\nthe load: " + TreeView.SelectedNode.Text + "?\n\n" +
                                                        "Clicking Yes will delete it and all associated\n" +
                                                        "target data.",
                                                        "WARNING!",
                                                        MessageBoxButtons.YesNoCancel,
                                                         MessageBoxIcon.Warning))
                {
                    return;
                }

                LoadTreeNode lnode = TreeView.SelectedNode as LoadTreeNode;

                TreeView.SelectedNode = lnode.Parent;
                TreeView.SelectedNode.Nodes.Remove(lnode);
            }
            else if (TreeView.SelectedNode as TargetTreeNode != null)
            {
                if (DialogResult.Yes != MessageBox.Show("Are you sure you want to permanently delete " +
                                                        "\nthe target: " + TreeView.SelectedNode.Text + "?\n\n" +
                                                        "Clicking Yes will delete it and any associated\n" +
                                                        "data.",
                                                        "WARNING!",
                                                        MessageBoxButtons.YesNoCancel,
                                                         MessageBoxIcon.Warning))
                {
                    return;
                }

                TargetTreeNode tnode = TreeView.SelectedNode as TargetTreeNode;

                TreeView.SelectedNode = tnode.Parent;

                // The target editor keeps a reference to the node it shows. That reference is
                // cleared when the node is the one being deleted, so the editor no longer points
                // at a node outside the tree.
                if (tnode == mControlTarget.GetNodeRef())
                {
                    mControlTarget.ClearNodeRef();
                }

                TreeView.SelectedNode.Nodes.Remove(tnode);
            }
            else
            {
                // SwitchView shows this button only in the caliber, firearm, load and target
                // views, so this last branch handles a caliber node. Removing it also removes
                // every firearm, load and target under it.
                if (DialogResult.Yes != MessageBox.Show("Are you sure you want to permanently delete " +
                                                        "\nthe caliber: " + TreeView.SelectedNode.Text + "?\n\n" +
                                                        "Clicking Yes will delete it and all associated\n" +
                                                        "firearms, loads and target data.",
                                                        "WARNING!",
                                                        MessageBoxButtons.YesNoCancel,
                                                         MessageBoxIcon.Warning))
                {
                    return;
                }

                TreeNode tnode = TreeView.SelectedNode;
                TreeView.SelectedNode = TreeView.SelectedNode.Parent;
                TreeView.SelectedNode.Nodes.Remove(tnode);
            }
        }
        #endregion Misc Events

        #region New Node Functions
        /// <summary>
        /// The caliber comes from the ChooseCaliber dialog, which is filled from the load editor's
        /// caliber list. An empty name from the dialog means nothing is added. Otherwise the new
        /// firearm takes that caliber and its diameter and is filed and selected by
        /// InsertFirearmIntoTree.
        /// </summary>
        private void NewFirearm(String Name)
        {
            ChooseCaliber choose = new ChooseCaliber(mControlLoad.mCalibers);
            choose.StartPosition = FormStartPosition.CenterParent;
            choose.ShowDialog();

            Name = choose.GetCalName();

            if (Name.Length == 0)
            {
                return;
            }

            FirearmTreeNode fnode = new FirearmTreeNode(Name);
            fnode.mWeaponData.mName = "Firearm";
            fnode.mWeaponData.mCaliber = Name;
            fnode.mWeaponData.mDiameter = choose.GetDiameter();

            InsertFirearmIntoTree(fnode, true);
        }

        /// <summary>
        /// The new load copies the firearm's diameter. It is numbered by the count of loads already
        /// present, so a firearm with two loads gets "New Load #2". Selecting it opens the load
        /// editor through AfterSelect.
        /// </summary>
        private void NewLoad(FirearmTreeNode fnode)
        {
            LoadTreeNode lnode = new LoadTreeNode();
            lnode.mDiameter = fnode.mWeaponData.mDiameter;
            lnode.mName = "New Load #" + fnode.Nodes.Count.ToString();

            lnode.Text = lnode.mName;
            lnode.ImageIndex = 2;
            lnode.SelectedImageIndex = 2;

            fnode.Nodes.Add(lnode);

            TreeView.SelectedNode = lnode;
            TreeView.Select();
        }

        /// <summary>
        /// Numbered the same way as NewLoad: a load with no targets gets "New Target #0". Its icon
        /// index comes from the TargetTreeNode constructor.
        /// </summary>
        private void NewTarget(LoadTreeNode lnode)
        {
            TargetTreeNode tnode = new TargetTreeNode();
            tnode.mName = "New Target #" + lnode.Nodes.Count.ToString();

            tnode.Text = tnode.mName;

            lnode.Nodes.Add(tnode);

            TreeView.SelectedNode = tnode;
            TreeView.Select();
        }
        #endregion //New Node Functions

        #region Ballistics *
        /// <summary>
        /// The target image panel is repainted after scrolling or resizing, but only when it is the
        /// visible editor.
        /// </summary>
        private void ControlDatabase_Scroll(object sender, ScrollEventArgs e)
        {
            if (mControlTarget.Visible)
            {
                mControlTarget.imagepanel.Invalidate();
            }
        }

        private void ControlDatabase_SizeChanged(object sender, EventArgs e)
        {
            if (mControlTarget.Visible)
            {
                mControlTarget.imagepanel.Invalidate();
            }
        }

        /// <summary>
        /// Selecting the root, then turning off ballistics, re-runs AfterSelect and ends in the
        /// database view, which shows help.
        /// </summary>
        public void Help()
        {
            TreeView.SelectedNode = TreeView.Nodes[0];
            ActivateBallistics(false);
        }

        /// <summary>
        /// Nothing is printed from the help view, unless the root shows it and the whole database
        /// is printed, or when the ballistics view reports that it cannot print.
        /// </summary>
        public void OnPrint(Object sender, System.EventArgs e)
        {
            if (mControlHelp.Visible && TreeView.SelectedNode != TreeView.Nodes[0])
            {
                return;
            }

            if (mControlBallistics.Visible)
            {
                if (!mControlBallistics.CanPrint())
                {
                    return;
                }
            }

            // The print data is reset before the preview is opened, so a new print run starts from
            // a fresh state.
            PrintData.Initialize();
            OnPrintPreview(null, e);
        }

        private void OnPrintPreview(Object sender, EventArgs e)
        {
            printClass.eventPrintPreview(sender, e);
        }

        private void OnPrintSetup(Object sender, EventArgs e)
        {
            printClass.eventPageSetup(sender, e);
        }

        /// <summary>
        /// Draws one page. The header is printed and the page number advanced before any early
        /// return, so even an empty help page gets a header. Ballistics output depends on the
        /// selected output tab. The other cases depend on the selected tree node, and each builds
        /// its item list only while PrintData.ListCreated is false, then flushes that list below
        /// the header.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float       YPos;
            Rectangle   marginBounds = e.MarginBounds;
            YPos = marginBounds.Top;

            bool bSelected = false;
            YPos = PrintData.PrintPointBlankHeader(e, YPos);

            PrintData.IncrementPageNumber();

            if (mControlHelp.Visible && TreeView.SelectedNode != TreeView.Nodes[0])
            {
                return;
            }

            // Tabs 0, 3, 4 and 5 print the variables for the selected chart tab, while the two
            // graphs (tabs 1 and 2) print every variable. Each drawing starts 20 units below the
            // variables, and tab 5 prints only the variables.
            if (mControlBallistics.Visible)
            {
                switch (mControlBallistics.tabOutput.SelectedIndex)
                {
                    default:
                        break;

                    case 0: //Trajectory List
                        YPos = PrintData.PrintBallisticsVars(e, YPos, mControlBallistics,
                                                             mControlBallistics.tabCharts.SelectedIndex, true);

                        YPos += 20;

                        YPos = PrintData.DrawTrajectoryTable(e, YPos, mControlBallistics);
                        break;

                    case 1: //Trajectory Graph
                        YPos = PrintData.PrintAllBallisticsVars(e, YPos, mControlBallistics);

                        YPos += 20;

                        YPos = PrintData.DrawTrajectory(e, YPos, mControlBallistics);
                        break;

                    case 2: //Energy Graph
                        YPos = PrintData.PrintAllBallisticsVars(e, YPos, mControlBallistics);

                        YPos += 20;

                        YPos = PrintData.DrawEnergy(e, YPos, mControlBallistics);
                        break;

                    case 3: //Wind Drift
                        YPos = PrintData.PrintBallisticsVars(e, YPos, mControlBallistics,
                                                             mControlBallistics.tabCharts.SelectedIndex, true);

                        YPos += 20;

                        YPos = PrintData.DrawWindDrift(e, YPos, mControlBallistics);
                        break;

                    case 4: //MOA Table
                        YPos = PrintData.PrintBallisticsVars(e, YPos, mControlBallistics,
                                                             mControlBallistics.tabCharts.SelectedIndex, true);

                        YPos += 20;

                        YPos = PrintData.DrawMOATable(e, YPos, mControlBallistics);
                        break;

                    case 5: //Coeff Graph
                        YPos = PrintData.PrintBallisticsVars(e, YPos, mControlBallistics,
                                                             mControlBallistics.tabCharts.SelectedIndex, true);

                        YPos += 20;
                        break;
                }

                return;
            }

            // At the root, every firearm under every caliber is listed with its loads and their
            // targets.
            if (TreeView.SelectedNode == TreeView.Nodes[0])
            {
                for (int i = 0; i < TreeView.Nodes[LVL_Root].Nodes.Count; i++)
                {
                    if (!PrintData.ListCreated)
                    {
                        for (int j = 0; j < TreeView.Nodes[LVL_Root].Nodes[i].Nodes.Count; j++)
                        {
                            FirearmTreeNode fnode = TreeView.Nodes[LVL_Root].Nodes[i].Nodes[j] as FirearmTreeNode;
                            printFireArmData(e, fnode, true);
                        }
                    }
                }

                PrintData.ListCreated = true;
                PrintData.FlushPrintList(e, YPos);

                return;
            }

            // When a caliber is selected, only its firearms are listed, without loads, because
            // bSelected is false.
            for (int i = 0; i < TreeView.Nodes[LVL_Root].Nodes.Count; i++)
            {
                if (TreeView.Nodes[LVL_Root].Nodes[i] == TreeView.SelectedNode)
                {
                    if (!PrintData.ListCreated)
                    {
                        for (int j = 0; j < TreeView.Nodes[LVL_Root].Nodes[i].Nodes.Count; j++)
                        {
                            FirearmTreeNode fnode = TreeView.Nodes[LVL_Root].Nodes[i].Nodes[j] as FirearmTreeNode;
                            printFireArmData(e, fnode, bSelected);
                        }

                        PrintData.ListCreated = true;
                    }

                    PrintData.FlushPrintList(e, YPos);
                    return;
                }
            }

            // A selected firearm or load prints only its own block, without children. A target
            // prints alone with no trailing line break.
            FirearmTreeNode firenode = TreeView.SelectedNode as FirearmTreeNode;
            if (firenode != null)
            {
                if (!PrintData.ListCreated)
                {
                    printFireArmData(e, firenode, bSelected);
                    PrintData.ListCreated = true;
                }

                PrintData.FlushPrintList(e, YPos);
                return;
            }

            LoadTreeNode loadnode = TreeView.SelectedNode as LoadTreeNode;

            if (loadnode != null)
            {
                if (!PrintData.ListCreated)
                {
                    printLoadData(e, loadnode, bSelected);
                    PrintData.ListCreated = true;
                }

                PrintData.FlushPrintList(e, YPos);
                return;
            }

            TargetTreeNode targnode = TreeView.SelectedNode as TargetTreeNode;

            if (targnode != null)
            {
                if (!PrintData.ListCreated)
                {
                    printTargetData(e, targnode, false);
                    PrintData.ListCreated = true;
                }

                PrintData.FlushPrintList(e, YPos);
                return;
            }
        }

        /// <summary>
        /// Draws the firearm block, and when drawloads is true also every load under it, which in
        /// turn passes the flag down so that targets are printed as well.
        /// </summary>
        private void printFireArmData(System.Drawing.Printing.PrintPageEventArgs e,
                                      FirearmTreeNode node,
                                      bool drawloads)
        {
            PrintData.DrawFirearmInfo(e, node);

            if (!drawloads)
            {
                return;
            }

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                LoadTreeNode lnode = node.Nodes[i] as LoadTreeNode;
                printLoadData(e, lnode, drawloads);
            }
        }

        private void printLoadData(System.Drawing.Printing.PrintPageEventArgs e, LoadTreeNode node, bool drawtargets)
        {
            PrintData.DrawLoadInfo(e, node, bIsMetric);

            if (!drawtargets)
            {
                return;
            }

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TargetTreeNode tnode = node.Nodes[i] as TargetTreeNode;

                bool newline = false;

                // Every target except the last gets a trailing line break. For example, three
                // targets give true, true, false, and a single target gives false.
                if (node.Nodes.Count > 1 && (i != node.Nodes.Count - 1))
                {
                    newline = true;
                }

                printTargetData(e, tnode, newline);
            }
        }

        /// <summary>
        /// The target editor loads this target's image file before drawing, because DrawTargInfo
        /// receives that control and not the node's image.
        /// </summary>
        private void printTargetData(System.Drawing.Printing.PrintPageEventArgs e, TargetTreeNode tnode,
                                     bool newline)
        {
            mControlTarget.UpdateImage(tnode.mTargetName);
            PrintData.DrawTargInfo(e, tnode, mControlTarget, newline);
        }

        /// <summary>
        /// A right-click first selects the node under the pointer, which saves edits and switches
        /// the view through the select events. Firearm and target nodes can then be duplicated
        /// after a Yes/No prompt. Load nodes show a dialog that offers duplicating or importing
        /// target data.
        /// </summary>
        private void TreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeView.SelectedNode = TreeView.GetNodeAt(e.X, e.Y);

                if (TreeView.SelectedNode != null)
                {
                    if (TreeView.SelectedNode as FirearmTreeNode != null)
                    {
                        FirearmTreeNode fnode = TreeView.SelectedNode as FirearmTreeNode;

                        if (DialogResult.No ==
                            MessageBox.Show("Duplicate the selected item?",
                                            "Query",
                                            MessageBoxButtons.YesNo))
                        {
                            return;
                        }

                        // CopyInto copies only the firearm's own fields, so the copy is added
                        // beside the original in the same caliber with no loads under it.
                        FirearmTreeNode node = new FirearmTreeNode(fnode.Text);
                        fnode.CopyInto(node);
                        fnode.Parent.Nodes.Add(node);
                    }
                    else if (TreeView.SelectedNode as LoadTreeNode != null)
                    {
                        TreeViewLoadClick click = new TreeViewLoadClick();
                        LoadTreeNode lnode = TreeView.SelectedNode as LoadTreeNode;
                        click.ShowDialog();

                        if (click.Duplicate())
                        {
                            if (DialogResult.No ==
                                MessageBox.Show("Duplicate the selected item?",
                                            "Query",
                                            MessageBoxButtons.YesNo))
                            {
                                return;
                            }

                            LoadTreeNode newnode = new LoadTreeNode();
                            lnode.CopyInto(newnode);
                            lnode.Parent.Nodes.Add(newnode);
                        }
                        else if (click.Import())
                        {
                            // The import dialog is given the load node to add targets to. The tree
                            // is refreshed after the dialog closes.
                            TreeViewTargetDataImport import = new TreeViewTargetDataImport();
                            import.SetParentNode(lnode);
                            import.ShowDialog();
                            TreeView.Refresh();
                        }
                    }
                    else if (TreeView.SelectedNode as TargetTreeNode != null)
                    {
                        if (DialogResult.No ==
                            MessageBox.Show("Duplicate the selected item?",
                                            "Query",
                                            MessageBoxButtons.YesNo))
                        {
                            return;
                        }

                        TargetTreeNode tnode = TreeView.SelectedNode as TargetTreeNode;
                        TargetTreeNode targ = new TargetTreeNode();
                        tnode.CopyInto(targ);
                        tnode.Parent.Nodes.Add(targ);
                    }
                }
            }
        }

        private void TreeView_Resize(object sender, EventArgs e)
        {
            Console.WriteLine("Resize");
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Identifies which editor and button set SwitchView shows.
        /// </summary>
        private enum VIEW_TYPE
        {
            VIEW_NONE,
            VIEW_HELP,
            VIEW_TARGET,
            VIEW_LOAD,
            VIEW_FIREARM,
            VIEW_CALIBERS,
            VIEW_DATABASE,
            VIEW_BALLISTICS
        }

        #endregion Ballistics *
        #region Database tree node subclasses *

        /// <summary>
        /// Firearm level of the tree. All firearm data lives in mWeaponData, which the constructor
        /// creates, so the field is set for every node built through this constructor.
        /// </summary>
        public class FirearmTreeNode : TreeNode
        {
            public FirearmTreeNode(string str)
            {
                Text = str;
                mWeaponData = new ChooseRifle.rifle();
            }

            /// <summary>
            /// Returns the weapon's draw name, not the node's Text.
            /// </summary>
            public override string ToString()
            {
                return (mWeaponData.mDrawName);
            }

            /// <summary>
            /// Copies the icons, counters and every listed weapon field into dest. " Copy" is
            /// appended to both the node text and the weapon name so the duplicate can be told
            /// apart. Child nodes are not copied.
            /// </summary>
            public void CopyInto(FirearmTreeNode dest)
            {

                dest.SelectedImageIndex = SelectedImageIndex;
                dest.ImageIndex = ImageIndex;
                dest.Text = Text + " Copy";
                dest.mType = mType;
                dest.mLoadCount = mLoadCount;

                dest.mWeaponData.mAction = mWeaponData.mAction;
                dest.mWeaponData.mCaliber = mWeaponData.mCaliber;
                dest.mWeaponData.mComments = mWeaponData.mComments;
                dest.mWeaponData.mDate = mWeaponData.mDate;
                dest.mWeaponData.mDiameter = mWeaponData.mDiameter;
                dest.mWeaponData.mDrawName = mWeaponData.mDrawName;
                dest.mWeaponData.mFirearmType = mWeaponData.mFirearmType;
                dest.mWeaponData.mGrade = mWeaponData.mGrade;
                dest.mWeaponData.mMfg = mWeaponData.mMfg;
                dest.mWeaponData.mModel = mWeaponData.mModel;
                dest.mWeaponData.mName = mWeaponData.mName + " Copy";
                dest.mWeaponData.mPrice = mWeaponData.mPrice;
                dest.mWeaponData.mScopeDate = mWeaponData.mScopeDate;
                dest.mWeaponData.mScopeHeight = mWeaponData.mScopeHeight;
                dest.mWeaponData.mScopeMfg = mWeaponData.mScopeMfg;
                dest.mWeaponData.mScopeModel = mWeaponData.mScopeModel;
                dest.mWeaponData.mScopePrice = mWeaponData.mScopePrice;
                dest.mWeaponData.mScopeSerial = mWeaponData.mScopeSerial;
                dest.mWeaponData.mSerial = mWeaponData.mSerial;
                dest.mWeaponData.mStyle = mWeaponData.mStyle;
            }

            public int mType;
            public int mLoadCount;
            public ChooseRifle.rifle mWeaponData;
        }

        /// <summary>
        /// Load level of the tree. Every load value is kept as a string, in the form the editor and
        /// printing use.
        /// </summary>
        public class LoadTreeNode : TreeNode
        {
            //  load database fields

            public LoadTreeNode()
            {
            }

            public override string ToString()
            {
                return Text;
            }

            /// <summary>
            /// Same pattern as the firearm copy: " Copy" is added to Text and mName, and the target
            /// nodes under the load are not copied.
            /// </summary>
            public void CopyInto(LoadTreeNode dest)
            {
                dest.SelectedImageIndex = SelectedImageIndex;
                dest.ImageIndex = ImageIndex;
                dest.Text = Text + " Copy";
                dest.mDiameter            = mDiameter;
                dest.mName                = mName + " Copy";
                dest.mBC                  = mBC;
                dest.mVelocity            = mVelocity;
                dest.mDescription         = mDescription;
                dest.mBulletMfg           = mBulletMfg;
                dest.mBulletType          = mBulletType;
                dest.mBulletWeight        = mBulletWeight;
                dest.mBulletCoating       = mBulletCoating;
                dest.mPowderMfg           = mPowderMfg;
                dest.mPowderType          = mPowderType;
                dest.mPowderAmount        = mPowderAmount;
                dest.mPowderLOT           = mPowderLOT;
                dest.mPrimerMfg           = mPrimerMfg;
                dest.mPrimerType          = mPrimerType;
                dest.mPrimerLOT           = mPrimerLOT;
                dest.mCaseMfg             = mCaseMfg;
                dest.mCaseWeight          = mCaseWeight;
                dest.mCOL                 = mCOL;
                dest.mCompCOL             = mCompCOL;
                dest.mCrimp               = mCrimp;
                dest.mLotNum              = mLotNum;
                dest.mDateLoaded            = mDateLoaded;
            }

            /// <summary>
            /// Sets mVelocity to the mean of the child targets' average velocities, skipping
            /// targets whose mAvVel is zero. For example, targets with 2900, 0 and 2950 give
            /// "2925.00". When no target has a velocity, mVelocity is left as it was. Each child is
            /// expected to be a TargetTreeNode.
            /// </summary>
            public void CalculateVelocities(bool isMetric)
            {
                double    Velocity = 0;
                double    NumVelocity = 0;

                for (int i = 0; i < Nodes.Count; i++)
                {
                    TargetTreeNode tnode = Nodes[i] as TargetTreeNode;

                    if (tnode.mAvVel != 0)
                    {
                        Velocity += tnode.mAvVel;
                        NumVelocity++;
                    }
                }

                if (NumVelocity == 0)
                {
                    return;
                }

                Velocity /= NumVelocity;

                mVelocity = String.Format("{0:0.00}", Velocity);
            }

            public String mDiameter;
            public String mName;
            public String mBC;
            public String mVelocity;
            public String mDescription;
            public String mBulletMfg;
            public String mBulletType;
            public String mBulletWeight;
            public String mBulletCoating;
            public String mPowderMfg;
            public String mPowderType;
            public String mPowderAmount;
            public String mPowderLOT;
            public String mPrimerMfg;
            public String mPrimerType;
            public String mPrimerLOT;
            public String mCaseMfg;
            public String mCaseWeight;
            public String mCOL;
            public String mCompCOL;
            public String mCrimp;
            public String mLotNum;
            public String mDateLoaded;
        }

        /// <summary>
        /// Target level of the tree. It holds the shot list and the shooting conditions, and the
        /// constructor gives every field a default so the getters below can format them straight
        /// away.
        /// </summary>
        public class TargetTreeNode : TreeNode
        {
            public TargetTreeNode() :
                base()
            {
                mShotString = new System.Collections.ArrayList();
                mDate = "";
                mWind = 0;
                mTargDist = 0;
                mTemperature = 0;
                mElevation = 0;
                mGroupSize = 0;
                mAvVel = 0;
                mNotes = "";
                // Default image file name that printTargetData passes to the target editor when
                // the node has no other name set.
                mTargetName = "target.bmp";

                // Index 3 is the target icon in imageList1.
                ImageIndex = 3;
                SelectedImageIndex = 3;
            }

            public override string ToString()
            {
                return Text;
            }

            public string GetName()
            {
                return (mName);
            }

            public string GetDate()
            {
                return (mDate);
            }

            public string GetWind()
            {
                return mWind.ToString();
            }

            public string GetTargDist()
            {
                return mTargDist.ToString();
            }

            public string GetTemp()
            {
                return mTemperature.ToString();
            }

            public string GetElev()
            {
                return mElevation.ToString();
            }

            public string GetGroup()
            {
                return (mGroupSize.ToString());
            }

            public string GetNotes()
            {
                return (mNotes.ToString());
            }

            public string GetTargetName()
            {
                return (mTargetName);
            }

            /// <summary>
            /// The shot list is rebuilt with a new list and a new SHOT per entry, so the copy's
            /// shots are separate from the source's and editing one does not change the other.
            /// </summary>
            public void CopyInto(TargetTreeNode dest)
            {
                dest.SelectedImageIndex = SelectedImageIndex;
                dest.ImageIndex = ImageIndex;
                dest.Text = Text + " Copy";

                dest.mName = this.mName + " Copy";
                dest.mDate = this.mDate;
                dest.mNotes = this.mNotes;
                dest.mWind = this.mWind;
                dest.mTargDist = this.mTargDist;
                dest.mTemperature = this.mTemperature;
                dest.mElevation = this.mElevation;
                dest.mGroupSize = this.mGroupSize;
                dest.mTargetName = this.mTargetName;
                dest.mShotString = new System.Collections.ArrayList();

                for (int i = 0; i < mShotString.Count; i++)
                {
                    ControlTarget.SHOT shot = (ControlTarget.SHOT)mShotString[i];
                    ControlTarget.SHOT newshot = new ControlTarget.SHOT();
                    newshot.mVelocity = shot.mVelocity;
                    newshot.mX = shot.mX;
                    newshot.mY = shot.mY;
                    newshot.mActive = shot.mActive;
                    newshot.mColor = shot.mColor;

                    dest.mShotString.Add(newshot);
                }
            }

            //  target database fields
            public string mName;
            public string mDate;
            public string mNotes;
            public string mTargetName;
            public double mWind;
            public double mTargDist;
            public double mTemperature;
            public double mElevation;
            public double mGroupSize;
            public double mAvVel;
            public System.Collections.ArrayList mShotString;
        }

        /// <summary>
        /// Only load and target nodes can be dragged. Calibers, firearms and the root stay where
        /// they are.
        /// </summary>
        private void TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            bool DragSource = false;

            if (e.Item as LoadTreeNode != null)
                DragSource = true;

            if (e.Item as TargetTreeNode != null)
                DragSource = true;

            if (DragSource)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Every drag over the tree is offered as a move. DragDrop checks whether the target node
        /// is valid.
        /// </summary>
        private void TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// The format strings are the full type names of the nested node classes, which is the
        /// format a plain object is stored under when DoDragDrop is given a node. The drop position
        /// comes in screen coordinates and is converted to tree coordinates before the node under
        /// it is found.
        /// </summary>
        private void TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("PointBlank.ControlDatabase+LoadTreeNode"))
            {
                System.Drawing.Point pos = ((TreeView)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));
                FirearmTreeNode destination = ((TreeView)sender).GetNodeAt(pos) as FirearmTreeNode;

                if (destination == null)
                {
                    MessageBox.Show("Load nodes can only be dragged onto Firearm nodes",
                                    "WARNING!",
                                    MessageBoxButtons.OK);
                    return;
                }

                LoadTreeNode source = e.Data.GetData("PointBlank.ControlDatabase+LoadTreeNode") as LoadTreeNode;

                // Dropping onto the node's own parent is ignored, so the node is not removed and
                // re-added in the same place.
                if (destination == source.Parent)
                    return;

                // The node is removed from its old parent before it is added to the new one, since
                // a tree node can belong to only one collection at a time.
                source.Parent.Nodes.Remove(source);
                destination.Nodes.Add(source);
                destination.ExpandAll();
            }

            else if (e.Data.GetDataPresent("PointBlank.ControlDatabase+TargetTreeNode"))
            {
                System.Drawing.Point pos = ((TreeView)sender).PointToClient(new System.Drawing.Point(e.X, e.Y));
                LoadTreeNode destination = ((TreeView)sender).GetNodeAt(pos) as LoadTreeNode;

                if (destination == null)
                {
                    MessageBox.Show("Target nodes can only be dragged onto Load nodes",
                                    "WARNING!",
                                    MessageBoxButtons.OK);
                    return;
                }

                TargetTreeNode source = e.Data.GetData("PointBlank.ControlDatabase+TargetTreeNode") as TargetTreeNode;

                if (destination == source.Parent)
                    return;

                source.Parent.Nodes.Remove(source);
                destination.Nodes.Add(source);
                destination.ExpandAll();
            }
        }
        #endregion //subclassed TreeView Methods

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer's component container, which holds the image list and the context
        /// menu, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlDatabase));
            this.btnNewItem = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.TreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mControlFirearm = new PointBlank.ControlFirearm();
            this.mControlLoad = new PointBlank.ControlLoad();
            this.mControlTarget = new PointBlank.ControlTarget();
            this.mControlHelp = new PointBlank.ControlHelp();
            this.contextTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mControlBallistics = new PointBlank.ControlBallistics();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextTreeMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNewItem
            // 
            this.btnNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewItem.Location = new System.Drawing.Point(87, 519);
            this.btnNewItem.Name = "btnNewItem";
            this.btnNewItem.Size = new System.Drawing.Size(83, 22);
            this.btnNewItem.TabIndex = 4;
            this.btnNewItem.Text = "New Firearm";
            this.btnNewItem.Click += new System.EventHandler(this.btnNewItem_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteItem.Location = new System.Drawing.Point(0, 519);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(87, 22);
            this.btnDeleteItem.TabIndex = 5;
            this.btnDeleteItem.Text = "Delete Firearm";
            this.btnDeleteItem.Visible = false;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // TreeView
            // 
            this.TreeView.AllowDrop = true;
            this.TreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TreeView.HideSelection = false;
            this.TreeView.ImageIndex = 5;
            this.TreeView.ImageList = this.imageList1;
            this.TreeView.Location = new System.Drawing.Point(0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.SelectedImageIndex = 4;
            this.TreeView.Size = new System.Drawing.Size(171, 513);
            this.TreeView.Sorted = true;
            this.TreeView.TabIndex = 3;
            this.TreeView.Resize += new System.EventHandler(this.TreeView_Resize);
            this.TreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseUp);
            this.TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeView_DragDrop);
            this.TreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView_BeforeSelect);
            this.TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            this.TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeView_DragEnter);
            this.TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeView_ItemDrag);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "icon_caliber.bmp");
            this.imageList1.Images.SetKeyName(1, "icon_glock.bmp");
            this.imageList1.Images.SetKeyName(2, "icon_load.bmp");
            this.imageList1.Images.SetKeyName(3, "icon_target.bmp");
            this.imageList1.Images.SetKeyName(4, "icon_selection.bmp");
            this.imageList1.Images.SetKeyName(5, "icon_dbase.bmp");
            this.imageList1.Images.SetKeyName(6, "icon_dbase.bmp");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnDeleteItem);
            this.splitContainer1.Panel1.Controls.Add(this.TreeView);
            this.splitContainer1.Panel1.Controls.Add(this.btnNewItem);
            this.splitContainer1.Panel1MinSize = 178;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.mControlFirearm);
            this.splitContainer1.Panel2.Controls.Add(this.mControlLoad);
            this.splitContainer1.Panel2.Controls.Add(this.mControlTarget);
            this.splitContainer1.Panel2.Controls.Add(this.mControlHelp);
            this.splitContainer1.Size = new System.Drawing.Size(788, 548);
            this.splitContainer1.SplitterDistance = 178;
            this.splitContainer1.TabIndex = 11;
            // 
            // mControlFirearm
            // 
            this.mControlFirearm.Location = new System.Drawing.Point(2, 0);
            this.mControlFirearm.Name = "mControlFirearm";
            this.mControlFirearm.Size = new System.Drawing.Size(531, 529);
            this.mControlFirearm.TabIndex = 8;
            this.mControlFirearm.Visible = false;
            // 
            // mControlLoad
            // 
            this.mControlLoad.Location = new System.Drawing.Point(2, 0);
            this.mControlLoad.Name = "mControlLoad";
            this.mControlLoad.Size = new System.Drawing.Size(530, 522);
            this.mControlLoad.TabIndex = 7;
            this.mControlLoad.Visible = false;
            // 
            // mControlTarget
            // 
            this.mControlTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mControlTarget.AutoScroll = true;
            this.mControlTarget.ForeColor = System.Drawing.Color.Black;
            this.mControlTarget.Location = new System.Drawing.Point(4, 0);
            this.mControlTarget.Name = "mControlTarget";
            this.mControlTarget.Size = new System.Drawing.Size(598, 544);
            this.mControlTarget.TabIndex = 6;
            this.mControlTarget.Visible = false;
            // 
            // mControlHelp
            // 
            this.mControlHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mControlHelp.Location = new System.Drawing.Point(0, 0);
            this.mControlHelp.Name = "mControlHelp";
            this.mControlHelp.Size = new System.Drawing.Size(602, 541);
            this.mControlHelp.TabIndex = 9;
            // 
            // contextTreeMenu
            // 
            this.contextTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyItemToolStripMenuItem,
            this.toolCopy,
            this.toolCut});
            this.contextTreeMenu.Name = "contextTreeMenu";
            this.contextTreeMenu.Size = new System.Drawing.Size(144, 70);
            this.contextTreeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // copyItemToolStripMenuItem
            // 
            this.copyItemToolStripMenuItem.Name = "copyItemToolStripMenuItem";
            this.copyItemToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.copyItemToolStripMenuItem.Text = "Copy Item";
            // 
            // toolCopy
            // 
            this.toolCopy.Name = "toolCopy";
            this.toolCopy.Size = new System.Drawing.Size(143, 22);
            this.toolCopy.Text = "Duplicate Item";
            // 
            // toolCut
            // 
            this.toolCut.Name = "toolCut";
            this.toolCut.Size = new System.Drawing.Size(143, 22);
            this.toolCut.Text = "Cut Item";
            // 
            // mControlBallistics
            // 
            this.mControlBallistics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mControlBallistics.Location = new System.Drawing.Point(0, 0);
            this.mControlBallistics.Name = "mControlBallistics";
            this.mControlBallistics.Size = new System.Drawing.Size(786, 556);
            this.mControlBallistics.TabIndex = 10;
            this.mControlBallistics.Visible = false;
            // 
            // ControlDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mControlBallistics);
            this.Controls.Add(this.splitContainer1);
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "ControlDatabase";
            this.Size = new System.Drawing.Size(791, 549);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ControlDatabase_Scroll);
            this.SizeChanged += new System.EventHandler(this.ControlDatabase_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextTreeMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnNewItem;
        private System.Windows.Forms.Button btnDeleteItem;
        /// <summary>
        /// Public so the comparison dialog and other callers can read the whole tree. Its Sorted
        /// setting keeps siblings in text order.
        /// </summary>
        public System.Windows.Forms.TreeView TreeView;
        public ControlTarget mControlTarget;
        public ControlLoad mControlLoad;
        public ControlFirearm mControlFirearm;
        private ControlHelp mControlHelp;
        /// <summary>
        /// Added directly to this control and sized to cover the split container, so showing it
        /// hides the whole database view.
        /// </summary>
        public ControlBallistics mControlBallistics;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextTreeMenu;
        private System.Windows.Forms.ToolStripMenuItem toolCopy;
        private System.Windows.Forms.ToolStripMenuItem copyItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolCut;

        /// <summary>
        /// Created in the constructor, whose PrintPage handler draws each page.
        /// </summary>
        private CPrinting.PrintClass printClass;
        /// <summary>
        /// Shared print state. OnPrint resets it, and printDoc_PrintPage reads its ListCreated flag
        /// to build the item list once across pages.
        /// </summary>
        private CPrintData PrintData;
    }
}
