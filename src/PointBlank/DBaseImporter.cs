/*
 * Imports firearm and load records from the older binary FIREARMS.DAT and RELOADER.DAT files into
 * the current database tree, with everything driven from the constructor. The constructor asks for
 * a folder and reads both files into the firearms and loads lists. It then walks each list with
 * the user, firearms first. Each accepted firearm is completed through the caliber and new-firearm
 * dialogs and inserted into the tree, where it can then be chosen as the owner of a load. Each
 * load must be attached to a firearm picked from the tree or created on the spot, or it is
 * skipped.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace PointBlank
{
    public class DBaseImporter
    {
        /// <summary>
        /// Taken from the CPointBlank instance. Its TreeView supplies the firearms offered for each
        /// load, mControlLoad.mCalibers feeds the caliber picker, and InsertFirearmIntoTree
        /// receives the new firearms.
        /// </summary>
        private ControlDatabase cDatabase;
        private CPointBlank cPointBlank;

        /// <summary>
        /// Filled by ReadOldFirearmsDBase with FirearmTreeNode entries and by ReadOldLoadsDBase
        /// with LoadTreeNode entries, each Read call replacing its list. The lists start null, so a
        /// Process method needs its matching Read method to have run first.
        /// </summary>
        private ArrayList firearms;
        private ArrayList loads;

        public DBaseImporter(CPointBlank pb)
        {
            cPointBlank = pb;
            cDatabase = cPointBlank.mControlDatabase;

            MessageBox.Show("PointBlank uses a different data format for organizing \n " +
                "load data than previous versions. All loads now require \n" +
                "a firearm to be associated with. This means that to import \n"+
                "data, you must first create a firearm entry.\n\n" + 
                "This import process will allow you to do just that, hopefully\n" +
                "fairly easily. If you have firearms already defined in \n"+
                "the old database, they will be imported first, before\n" +
                "load data.\n", "Import Databases Notice",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);


            // A cancelled folder choice returns before anything is read, so both lists stay null
            // and nothing is imported.
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.Description = "Select the folder containing your " +
                "PointBlank 1.8a Data files\n" +
                "Or click Cancel to abort";
            if (fb.ShowDialog() == DialogResult.Cancel)
            {
                MessageBox.Show("Cancelling the import process",
                    "Abort!", MessageBoxButtons.OK);
                return;
            }


            // The old files are looked for under these fixed names in the chosen folder. Only the
            // firearms file is required; a missing loads file just gives ReadOldLoadsDBase an
            // empty list.
            string FirearmsPath = fb.SelectedPath + "\\FIREARMS.DAT";
            string LoadsPath = fb.SelectedPath + "\\RELOADER.DAT";
            if (!File.Exists(FirearmsPath))
            {
                MessageBox.Show("Error, Cannot find " + FirearmsPath, "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ReadOldFirearmsDBase(FirearmsPath);
            ReadOldLoadsDBase(LoadsPath);

            // Firearms are processed before loads so that any firearm the user accepts is already
            // in the tree when ProcessLoadsList offers firearms to attach each load to.
            ProcessFirearmsList();
            ProcessLoadsList();
        }

        /// <summary>
        /// Walks the loads one at a time. After the user confirms a load, they either pick an
        /// existing firearm or create one, and the load node is then added as a child of the
        /// matching firearm in the database tree. Declining the load, or agreeing to skip it when
        /// no firearm is made, moves on with nothing added.
        /// </summary>
        public void ProcessLoadsList()
        {
            if (loads.Count == 0)
            {
                MessageBox.Show("No Loads found to Import", "Importing Info", MessageBoxButtons.OK);
                return;
            }
            String s = String.Format("There are {0} handloads Loads to Import\n\n" +
                        "These loads must be attached to a firearm, \n" +
                        "if one does not exist in the database, you \n" +
                        "will be prompted to create one before the \n" +
                        "load can be imported", loads.Count);
            MessageBox.Show(s, "Info", MessageBoxButtons.OK);

            for (int i = 0; i < loads.Count; i++)
            {
                ControlDatabase.LoadTreeNode ltn = loads[i] as ControlDatabase.LoadTreeNode;
                string info = "";
                // An old record with an empty name is shown as unknown in the summary only; the
                // node's own mName stays empty.
                if (ltn.mName == "")
                {
                    info += String.Format("Load Name: [ {0} ]  ", "unknown");
                }
                else
                {
                    info += String.Format("Load Name: [ {0} ]  ", ltn.mName);
                }
                info += String.Format("Bullet Caliber: [ {0} ]  \n", ltn.mDiameter);
                info += String.Format("Bullet Mfg: [ {0} ]  ", ltn.mBulletMfg);
                info += String.Format("Bullet Type: [ {0} ]  ", ltn.mBulletType);
                info += String.Format("Bullet Weight: [ {0} ]  \n", ltn.mBulletWeight);

                info += String.Format("Powder Mfg: [ {0} ]  ", ltn.mPowderMfg);
                info += String.Format("Powder Type: [ {0} ]  ", ltn.mPowderType);
                info += String.Format("Powder Amount: [ {0} ]  \n", ltn.mPowderAmount);

                s = "Import this handload?\n\n";
                s += info;
                if (DialogResult.No == MessageBox.Show(s, "Import this handload?", MessageBoxButtons.YesNo))
                {
                    continue;
                }
                // The hint is appended after the confirm prompt, so it shows in the firearm
                // chooser and the skip warning but not in the confirm box.
                info += "\nClick [Create New] if the firearm isnt listed yet";

                bool skipLoad = false;
                ChooseRifle cr;
                TreeNode node;
                // Each pass rebuilds the chooser from the current tree, so a firearm created at
                // the bottom of this loop is listed on the next pass. The loop ends only when a
                // firearm is selected or skipLoad is set.
                while (true) // big loop here until a firearm is picked or created

                {
                    System.Console.WriteLine(info);
                    cr = new ChooseRifle();
                    cr.Text = "Select Firearm this load belongs to";
                    cr.SetCancelText("Create New");

                    // Nodes[0] is the tree root, its children are group nodes and their children
                    // are firearm nodes. The variable node keeps this root after the loop and is
                    // used again below to find the real firearm.
                    node = cDatabase.TreeView.Nodes[0];

                    // load the Firearms into the Choose Firearm Form
                    for (int j = 0; j < node.Nodes.Count; j++)
                    {
                        // Groups with no firearms under them are left out of the chooser.
                        if (node.Nodes[j].Nodes.Count > 0)
                        {


                            TreeNode tn2 = new TreeNode();
                            tn2.Text = node.Nodes[j].Text;
                            cr.tView.Nodes.Add(tn2);

                            for (int k = 0; k < node.Nodes[j].Nodes.Count; k++)
                            {
                                // The chooser gets new nodes rather than the tree's own, so the
                                // selection it hands back is a copy that has to be matched to the
                                // real node further down.
                                ControlDatabase.FirearmTreeNode ftn = new ControlDatabase.FirearmTreeNode(node.Nodes[j].Nodes[k].Text);
                                ControlDatabase.FirearmTreeNode sourceFirearm = node.Nodes[j].Nodes[k] as ControlDatabase.FirearmTreeNode;
                                // mLoadCount carries the number of child nodes the firearm already has.
                                ftn.mLoadCount = node.Nodes[j].Nodes[k].Nodes.Count;
                                ftn.mWeaponData = sourceFirearm.mWeaponData;
                                // The chooser entry shows name, mfg and model joined by commas;
                                // for example, name A, mfg B and model C give "A, B, C".
                                ftn.mWeaponData.mDrawName = ftn.mWeaponData.mName + ", " + ftn.mWeaponData.mMfg + ", " + ftn.mWeaponData.mModel;
                                tn2.Nodes.Add(ftn);
                            }
                        }
                    }


                    // setup and display the choose gun dialog
                    cr.StartPosition = FormStartPosition.CenterParent;
                    cr.SetDesc(info);
                    // Only a selection made without the cancelled flag ends the loop. The
                    // relabelled Create New button, or closing with nothing selected, falls
                    // through to creating a firearm.
                    cr.ShowDialog();

                    // check for a selected node or user cancelled
                    if (cr.mSelectednode != null && !cr.bCancelled)
                    {
                        break; // choose rifle sent us back a firearm
                    }
                    // Create a new Firearm!
                    string cal;
                    string cal_desc;
                    // Repeats the caliber and new-firearm dialogs until a firearm is created or
                    // the user agrees to skip this load.
                    while (true) // loop until one is created or user cancels
                    {
                        ChooseCaliber cc = new ChooseCaliber(cDatabase.mControlLoad.mCalibers);
                        cc.StartPosition = FormStartPosition.CenterParent;
                        s = "Select the Caliber for this load:\n";
                        s+= String.Format("Load Name: [ {0} ]  Bullet Caliber: [ {1} ]\n", ltn.mName, ltn.mDiameter );

                        cc.SetInfoText(s);
                        cc.ShowDialog();
                        cal = cc.GetDiameter();
                        cal_desc = cc.GetCalName();
                        // An empty diameter or caliber name counts as no choice. Yes re-opens the
                        // caliber picker, and No marks the load as skipped.
                        if (cal.Length == 0 || cal_desc.Length == 0)
                        {
                            if (DialogResult.No == MessageBox.Show("You did not select a Firearm Caliber. Loads must have an associated firearm defined!\n\n" +
                                "Would you like to create a Firearm for this Handload? Selecting NO will skip importing this load!",
                                "Info", MessageBoxButtons.YesNo))
                            {
                                skipLoad = true;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        


                        NewFirearm nfire = new NewFirearm();
                        nfire.StartPosition = FormStartPosition.CenterParent;
                        nfire.SetCaliber(cal_desc);
                        nfire.SetTitleText("NEW Firearm: " + cal_desc);
                        // The new firearm's name is prefilled with the caliber description, which
                        // the user may overwrite.
                        nfire.SetName(cal_desc);
                        nfire.ShowDialog();

                        if (nfire.WasCancelled())
                        {
                            // Any answer other than Yes goes back to the caliber picker rather
                            // than skipping the load.
                            if (MessageBox.Show("You did not create a Firearm, do you want to skip importing this load?\n\n"+info, "Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                continue;
                            }
                            else
                            {
                                skipLoad = true;
                                break; // exit, donepressed yes to skipping this firearm
                            }
                        }
                        // user entered a new firearm
                        ControlDatabase.FirearmTreeNode ftn2 = new ControlDatabase.FirearmTreeNode(nfire.GetName());
                        // The diameter comes from the caliber picker, not the firearm form; it is
                        // one of the two values the insertion step below matches firearms on.
                        ftn2.mWeaponData.mDiameter = cal;
                        ftn2.mWeaponData.mName = nfire.GetName();
                        ftn2.mWeaponData.mCaliber = nfire.GetCaliber();
                        ftn2.mWeaponData.mScopeMfg = nfire.GetScopeMfg();
                        ftn2.mWeaponData.mScopeDate = nfire.GetScopeDate();
                        ftn2.mWeaponData.mScopePrice = nfire.GetScopePrice();
                        ftn2.mWeaponData.mScopeSerial = nfire.GetScopeSerial();
                        ftn2.mWeaponData.mScopeModel = nfire.GetScopeModel();
                        ftn2.mWeaponData.mDate = nfire.GetDate();
                        ftn2.mWeaponData.mPrice = nfire.GetPrice();
                        ftn2.mWeaponData.mSerial = nfire.GetSerial();
                        ftn2.mWeaponData.mGrade = nfire.GetGrade();
                        ftn2.mWeaponData.mAction = nfire.GetAction();
                        ftn2.mWeaponData.mStyle = nfire.GetStyle();
                        ftn2.mWeaponData.mModel = nfire.GetModel();
                        ftn2.mWeaponData.mMfg = nfire.GetMfg();
                        ftn2.mWeaponData.mFirearmType = nfire.GetFirearmType();
                        ftn2.mWeaponData.mComments = nfire.GetComments();
                        ftn2.mWeaponData.mDrawName = ftn2.mWeaponData.mName;
                        ftn2.Text = ftn2.mWeaponData.mDrawName;

                        // After insertion the inner loop ends without skipLoad set, so the outer
                        // loop runs again and shows the chooser with the new firearm listed. The
                        // user still has to select it there.
                        cDatabase.InsertFirearmIntoTree(ftn2, false);
                        break;
                    }

                    if (skipLoad)
                    {
                        break;
                    }
                }

                if (skipLoad)
                {
                    continue;
                }

                // cr is the last chooser shown, and its selection is a copy living in the
                // chooser's own tree.
                ControlDatabase.FirearmTreeNode ftRoot = cr.mSelectednode;
                System.Console.WriteLine(ftRoot.Name);

                // ok now we gotta insert the load in
                for (int i1 = 0; i1 < node.Nodes.Count; i1++)
                {
                    // Groups are matched by text because the copy's parent is the chooser's group
                    // node, which shares only its Text with the real group.
                    if (node.Nodes[i1].Text != ftRoot.Parent.Text)
                    {
                        continue;
                    }
                    for (int j = 0; j < node.Nodes[i1].Nodes.Count; j++)
                    {
                        ControlDatabase.FirearmTreeNode ft = node.Nodes[i1].Nodes[j] as ControlDatabase.FirearmTreeNode;
                        // A firearm matches on name and diameter. The load goes to the first match
                        // in the group only, and if no firearm matches, the load is not added
                        // anywhere.
                        if (ft.mWeaponData.mName == ftRoot.mWeaponData.mName &&
                            ft.mWeaponData.mDiameter == ftRoot.mWeaponData.mDiameter)
                        {
                            // found a match
                            ltn.ImageIndex = 2;
                            ltn.SelectedImageIndex = 2;
                            ft.Nodes.Add(ltn);
                            ltn.Text = ltn.mName; // must be called after insert to force update on node text String

                            System.Console.WriteLine("found it");
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Offers each old firearm for import. After a yes, the user picks a caliber and then edits
        /// the firearm in a form prefilled from the old record. The edited values are written back
        /// onto the same node, which is then inserted into the tree.
        /// </summary>
        public void ProcessFirearmsList()
        {
            if (firearms.Count == 0)
            {
                MessageBox.Show("No Firearms found to Import", "Info", MessageBoxButtons.OK);
                return;
            }

            for (int i = 0; i < firearms.Count; i++)
            {
                ControlDatabase.FirearmTreeNode ftn = firearms[i] as ControlDatabase.FirearmTreeNode;

                string info = "";

                info += String.Format("Name: [ {0} ]    ", ftn.mWeaponData.mName);
                info += String.Format("Mfg: [ {0} ]\n", ftn.mWeaponData.mMfg);
                info += String.Format("Model: [ {0} ]    ", ftn.mWeaponData.mModel);
                info += String.Format("Caliber: [ {0} ]\n", ftn.mWeaponData.mCaliber);

                string s = "Import this Firearm?\n\n";
                s += info;
                if (DialogResult.No == MessageBox.Show(s, "Info", MessageBoxButtons.YesNo))
                {
                    continue;
                }


                ChooseCaliber cc = new ChooseCaliber(cDatabase.mControlLoad.mCalibers);
                cc.StartPosition = FormStartPosition.CenterParent;
                cc.SetInfoText("Select the Caliber for this firearm: \n"+info );
                cc.BringToFront();
                DialogResult dr = cc.ShowDialog();
                string sel = cc.GetDiameter();
                string cal_desc = cc.GetCalName();
                // Stepping i back lets the loop's increment land on the same firearm, which starts
                // again at its confirm prompt; for example, at i = 2, i-- gives 1 and the for step
                // makes it 2 again.
                if (dr == DialogResult.Cancel)
                {
                    if (MessageBox.Show("You did not choose a caliber, do you want to skip importing this firearm?\n\n" + info, "Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        // they dont wanna skip it, so decrement the counter
                        // to cause the data base to be processed again!
                        i--; // cause the db to repeat!
                    }
                    continue;
                }




                // The form is prefilled from the old record, except that the name starts as the
                // caliber description and the caliber field takes the chosen caliber.
                NewFirearm nfire = new NewFirearm();
                nfire.SetCaliber(cal_desc);
                nfire.SetTitleText("NEW Firearm: " + cal_desc);
                nfire.SetName(cal_desc);
                nfire.SetScopeMfg(ftn.mWeaponData.mScopeMfg);
                nfire.SetScopeDate(ftn.mWeaponData.mScopeDate);
                nfire.SetScopePrice(ftn.mWeaponData.mScopePrice);
                nfire.SetScopeSerial(ftn.mWeaponData.mScopeSerial);
                nfire.SetScopeModel(ftn.mWeaponData.mScopeModel);
                nfire.SetDate(ftn.mWeaponData.mDate);
                nfire.SetPrice(ftn.mWeaponData.mPrice);
                nfire.SetSerial(ftn.mWeaponData.mSerial);
                nfire.SetGrade(ftn.mWeaponData.mGrade);
                nfire.SetAction(ftn.mWeaponData.mAction);
                nfire.SetStyle(ftn.mWeaponData.mStyle);
                nfire.SetModel(ftn.mWeaponData.mModel);
                nfire.SetMfg(ftn.mWeaponData.mMfg);
                nfire.SetComments(ftn.mWeaponData.mComments);
                nfire.SetType(ftn.mWeaponData.mFirearmType);
                nfire.StartPosition = FormStartPosition.CenterParent;

                nfire.ShowDialog();

                // Cancelling the form is handled the same way as cancelling the caliber choice:
                // anything but Yes repeats this firearm.
                if (nfire.WasCancelled())
                {
                    if (MessageBox.Show("You did not choose a caliber, do you want to skip importing this firearm?\n\n" + info, "Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        // they dont wanna skip it, so decrement the counter
                        // to cause the data base to be processed again!
                        i--; // cause the db to repeat!
                    }
                    continue;
                }

                // Values are read back from the form so the user's edits replace the imported
                // ones. mDiameter comes from the caliber picker, and the draw name and node text
                // are set to the chosen name.
                ftn.Text = nfire.GetName();
                ftn.mWeaponData.mDiameter = sel;
                ftn.mWeaponData.mName = nfire.GetName();
                ftn.mWeaponData.mCaliber = nfire.GetCaliber();
                ftn.mWeaponData.mScopeMfg = nfire.GetScopeMfg();
                ftn.mWeaponData.mScopeDate = nfire.GetScopeDate();
                ftn.mWeaponData.mScopePrice = nfire.GetScopePrice();
                ftn.mWeaponData.mScopeSerial = nfire.GetScopeSerial();
                ftn.mWeaponData.mScopeModel = nfire.GetScopeModel();
                ftn.mWeaponData.mDate = nfire.GetDate();
                ftn.mWeaponData.mPrice = nfire.GetPrice();
                ftn.mWeaponData.mSerial = nfire.GetSerial();
                ftn.mWeaponData.mGrade = nfire.GetGrade();
                ftn.mWeaponData.mAction = nfire.GetAction();
                ftn.mWeaponData.mStyle = nfire.GetStyle();
                ftn.mWeaponData.mModel = nfire.GetModel();
                ftn.mWeaponData.mMfg = nfire.GetMfg();
                ftn.mWeaponData.mFirearmType = nfire.GetFirearmType();
                ftn.mWeaponData.mComments = nfire.GetComments();
                
                ftn.mWeaponData.mDrawName = ftn.mWeaponData.mName;
                ftn.Text = ftn.mWeaponData.mDrawName;
                
                cDatabase.InsertFirearmIntoTree(ftn, true);
                System.Console.WriteLine("foo");
            }
        }
        /// <summary>
        /// Parses RELOADER.DAT into LoadTreeNode entries in file order: a 12-byte header followed
        /// by 1100-byte records. A record's target shots, if any are active, become one session
        /// child node. A missing file leaves the list empty rather than failing.
        /// </summary>
        public void ReadOldLoadsDBase(String LoadsPath)
        {
            loads = new ArrayList();
            if (!File.Exists(LoadsPath))
            {
                return;
            }
            FileStream fsRead = new FileStream(LoadsPath, FileMode.Open, FileAccess.Read);
            BinaryReader binRead = new BinaryReader(fsRead, System.Text.Encoding.GetEncoding(1252));

            Int16 FileID = binRead.ReadInt16();          // Might not need this, skip it
            Int16 Version = binRead.ReadInt16();         // Might not need this, skip it

            UInt32 numLoads = binRead.ReadUInt32();      // Number of Load Data structs
            UInt32 junk2 = binRead.ReadUInt32();         // Padding, Skip

            // Scratch space for byte runs that are skipped; the largest skip is 20 bytes.
            char[] buf = new char[512];
            // The header's record count drives the loop. Each pass seeks to its record's start, so
            // bytes left unread at the tail of one record do not shift the next.
            for ( int i = 0; i < numLoads; i++ )
            {
                ControlDatabase.LoadTreeNode lnode = new ControlDatabase.LoadTreeNode();
                binRead.BaseStream.Position = 12 + ( i * 1100 );    // 12 is size of the old DBase file header
                                                                    // 1100 is the size of one LoadData and
                                                                    // its associated targets in one struct

                lnode.mDiameter = ReadBytesIntoString(binRead, 20);
                lnode.mBulletMfg = ReadBytesIntoString(binRead, 20);
                lnode.mBulletType = ReadBytesIntoString(binRead, 20);
                // Text fields are read as chars through the reader's single-byte encoding, so each
                // takes exactly its length in bytes.
                float fl = (binRead.ReadSingle());
                // Numbers are kept as strings formatted with the current culture; for example,
                // 150.5 becomes "150,5" in a culture that uses a decimal comma.
                lnode.mBulletWeight = fl.ToString();
                fl = (binRead.ReadSingle());
                lnode.mBC = fl.ToString();
                fl = (binRead.ReadSingle());
                lnode.mBulletCoating = fl.ToString();
                fl = (binRead.ReadSingle());
                lnode.mCrimp = fl.ToString();
                // This Read call and the floats read into fl without being stored only advance the
                // reader past fields the new node does not keep.
                binRead.Read(buf, 0, 8);


                lnode.mPowderMfg = ReadBytesIntoString(binRead, 20);
                lnode.mPowderType = ReadBytesIntoString(binRead, 20);
                fl = (binRead.ReadSingle());
                lnode.mPowderAmount = fl.ToString();
                lnode.mPowderLOT = ReadBytesIntoString(binRead, 20);
                lnode.mPrimerLOT = ReadBytesIntoString(binRead, 16);
                lnode.mCaseMfg = ReadBytesIntoString(binRead, 20);
                fl = (binRead.ReadSingle());
                lnode.mCaseWeight = fl.ToString();
                fl = (binRead.ReadSingle());
                fl = (binRead.ReadSingle());
                lnode.mLotNum = ReadBytesIntoString(binRead, 6);
                binRead.Read(buf, 0, 10);
                lnode.mPrimerType = ReadBytesIntoString(binRead, 20);
                lnode.mPrimerMfg = ReadBytesIntoString(binRead, 20);
                binRead.Read(buf, 0, 20);
                lnode.mDateLoaded = ReadBytesIntoString(binRead, 16);
                fl = (binRead.ReadSingle());
                fl = (binRead.ReadSingle());
                lnode.mCOL = fl.ToString();

                lnode.mName = ReadBytesIntoString(binRead, 20);
                lnode.mDescription = ReadBytesIntoString(binRead, 192);

                // The fields above end 508 bytes into the record, so this jumps to offset 552 and
                // reads the velocity and shot block from a fixed place; for example, record 1
                // resumes at 12 + 1100 + 552 = 1664.
                binRead.BaseStream.Position = 564 + ( i * 1100 );  // skip position incase there was an overflow

                fl = (binRead.ReadSingle());
                lnode.mVelocity = fl.ToString();
                fl = (binRead.ReadSingle());

                ControlDatabase.TargetTreeNode tn = new ControlDatabase.TargetTreeNode();
                tn.mShotString = new ArrayList();
                // Ten shot slots of 20 bytes each hold velocity, x, y, a fourth float that is
                // dropped, and an active flag. Only slots with a nonzero flag are kept, so empty
                // slots leave no gaps in the shot string.
                for (int z = 0; z < 10; z++)
                {
                    float v = binRead.ReadSingle();
                    float x = binRead.ReadSingle();
                    float y = binRead.ReadSingle();
                    float w = binRead.ReadSingle();
                    UInt32 active = binRead.ReadUInt32();

                    if (active != 0)
                    {
                        ControlTarget.SHOT s = new ControlTarget.SHOT();
                        s.mVelocity = v;
                        s.mX = x;
                        s.mY = y;
                        s.mActive = true;
                        s.mColor = System.Drawing.Color.White;
                        tn.mShotString.Add(s);
                    }
                    
                }
                fl = (binRead.ReadSingle());
                fl = (binRead.ReadSingle());
                fl = (binRead.ReadSingle());
                binRead.Read(buf, 0, 4);
                tn.mTargDist = binRead.ReadSingle();
                tn.mElevation = binRead.ReadSingle();
                tn.mTemperature = binRead.ReadSingle();
                // Distance, elevation, temperature and notes are read even when no shot is active,
                // but the session node is then discarded.
                tn.mNotes = ReadBytesIntoString(binRead, 256);
                fl = (binRead.ReadSingle());
                binRead.Read(buf, 0, 12);
                
                loads.Add(lnode);
                // Because lnode is new, the session is always its first child, so its name is
                // Session 1.
                if (tn.mShotString.Count > 0)
                {
                    lnode.Nodes.Add(tn);
                    tn.Text = "Session " + lnode.Nodes.Count.ToString();
                    tn.mName = tn.Text;
                    tn.ImageIndex = 3;
                    tn.SelectedImageIndex = 3;
                }
                
            }
            binRead.Close();
        }

        /// <summary>
        /// Parses FIREARMS.DAT into FirearmTreeNode entries: an 8-byte header holding the record
        /// count, then 876-byte records. Text fields are fixed 32-byte slots except the 256-byte
        /// comments, and a trailing integer codes the firearm type.
        /// </summary>
        public void ReadOldFirearmsDBase(String GunPath)
        {
            firearms = new ArrayList();
            FileStream fsRead = new FileStream(GunPath, FileMode.Open, FileAccess.Read);
            BinaryReader binRead = new BinaryReader(fsRead, System.Text.Encoding.GetEncoding(1252));

            UInt32 junk1 = binRead.ReadUInt32();  // 4 bytes
            int numGuns = binRead.ReadInt32();    // start of first gun (8 bytes)
            for (int i = 0; i < numGuns; i++)
            {
                // The placeholder text is replaced with the user's chosen name in
                // ProcessFirearmsList before insertion.
                ControlDatabase.FirearmTreeNode ftn = new ControlDatabase.FirearmTreeNode(" blah ");
                ftn.mWeaponData = new ChooseRifle.rifle();

                binRead.BaseStream.Position = 8 + (i * 876); // skip past header, 876 is the size of one firearm record

                // The record's own name slot is read only to advance the reader; mName stays unset
                // until the user names the firearm.
                string junkname = ReadBytesIntoString(binRead, 32);        // the Named used for this struct
                ftn.mWeaponData.mCaliber = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mComments = ReadBytesIntoString(binRead, 256);
                ftn.mWeaponData.mAction = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mMfg = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mModel = ReadBytesIntoString(binRead, 32);

                // also, date, price, serial, grade
                ftn.mWeaponData.mDate = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mPrice = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mSerial = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mStyle = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mScopeMfg = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mScopeModel = ReadBytesIntoString(binRead, 32);
                // A second 32-byte scope slot is joined onto the scope model, so A and B give "A,
                // B", while an empty second slot leaves "A, ".
                string model = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mScopeModel = ftn.mWeaponData.mScopeModel + ", " + model;

                ftn.mWeaponData.mScopePrice = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mScopeDate = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mScopeSerial = ReadBytesIntoString(binRead, 32);
                ftn.mWeaponData.mGrade = ReadBytesIntoString(binRead, 32);
                // Type codes 0 to 5 map to the names below, and any other code leaves the type
                // empty.
                int type = binRead.ReadInt32();
                switch (type)
                {
                    case 0: ftn.mWeaponData.mFirearmType = "Pistol"; break;
                    case 1: ftn.mWeaponData.mFirearmType = "Rifle"; break;
                    case 2: ftn.mWeaponData.mFirearmType = "Shotgun"; break;
                    case 3: ftn.mWeaponData.mFirearmType = "Muzzle Loader"; break;
                    case 4: ftn.mWeaponData.mFirearmType = "Air Rifle"; break;
                    case 5: ftn.mWeaponData.mFirearmType = "Misc"; break;
                    default: ftn.mWeaponData.mFirearmType = ""; break;
                }

                firearms.Add(ftn);


            }
            binRead.Close();
        }

        /// <summary>
        /// Reads len single-byte chars into a fresh 512-char buffer and returns the text before the
        /// NUL terminator; len must not exceed 512. The unused slots are NUL, so trimming trailing
        /// NULs and then cutting at the first remaining NUL handles both short text and leftover
        /// bytes after a terminator; for example, "308\0xy" followed by NULs gives "308".
        /// </summary>
        public string ReadBytesIntoString(BinaryReader br, int len)
        {
            char[] theBuf = new char[512];
            br.Read(theBuf, 0, len);
            String ret = new String(theBuf);
            ret = ret.TrimEnd('\0');
            if (ret.Length > 0 && ret.IndexOf('\0') > 0)
            {
                ret = ret.Substring(0, ret.IndexOf('\0'));
            }
            return ret;
        }
    }
}
