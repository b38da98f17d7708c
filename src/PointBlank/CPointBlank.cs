/*
 * Main window of a ballistics and reloading program. It holds the firearm, load and target tree,
 * the ballistic calculator state and the settings, and it loads and saves them all in
 * database.xml. The constructor runs startup in a fixed order: back up the database, read the
 * registration token, load the database control, read database.xml, reconcile the range menus,
 * then check for a newer version and patcher. RangeInc, MaxRange and the metric menu flag are
 * shared state: menu handlers change them and push them to mControlDatabase. The drawing methods
 * need CalcDrawVars to run before DrawGrid and the curve plotters. WriteXML rebuilds the whole
 * file from the live tree when the form closes, from the save menu item, or on Ctrl+S.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using SlkReader;
using BallisticFuncs;
using System.Security.Cryptography;
using System.Net;
using System.Threading;

namespace PointBlank
{
	public class CPointBlank : System.Windows.Forms.Form
	{
      /// <summary>
      /// Base window caption. checkVersion also compares it verbatim with the first line of the
      /// downloaded version file, so editing this text changes whether the update notice appears.
      /// </summary>
      private string TitleName = "PointBlank Ballistics v2.1.1.0";

      /// <summary>
      /// Index of the single "Database" root node that ReadXML adds first. WriteXML walks
      /// Nodes[LVL_Root] to find everything it saves.
      /// </summary>
      private int LVL_Root = 0;

      // Data Structures
      private ArrayList PrimerList;
      /// <summary>
      /// Each LoadX method replaces its list with a new one. A list stays empty when its SLK file
      /// fails to load.
      /// </summary>
      private ArrayList CaseList;
      private ArrayList BulletList;
      private ArrayList PowderList;

      public int FireArmIDX;
      public int FireArmSection;
      public int LoadSection;
      public int ShotsSection;

      // Ballistic Data - Trajectory, PBR
      private BallisticFuncs.Ballistics BalliCalc = new BallisticFuncs.Ballistics();
      /// <summary>
      /// Ten trajectory slots, one per BalliVars index. The constructor gives each slot
      /// Ballistics._MAXDISTANCE snapshots, and the Get* lookups index them by whole distance.
      /// </summary>
      private BallisticFuncs.SNAPSHOT[][] TrajectoryData = new SNAPSHOT[10][];
      /// <summary>
      /// Ten rows of 48 doubles, allocated in the constructor.
      /// </summary>
      private double[][] PBRs= new double[10][];
      /// <summary>
      /// Ten sets of per-curve inputs. The chart methods only draw a slot when IsValid is true and
      /// color is nonzero.
      /// </summary>
      public BALLIVARS[] BalliVars = new BALLIVARS[10];
      /// <summary>
      /// The constructor overwrites these initial values, then ReadXML does, and LoadSettings snaps
      /// anything that has no menu entry.
      /// </summary>
      private int MaxRange = 1000;
      private int RangeInc = 25;

      private string gPath = "";

      /// <summary>
      /// Calculator inputs, kept as text. color is an index into the GetColor palette, and 0 means
      /// the curve is not drawn. Selected_*Idx of -1 means no selection.
      /// </summary>
      public struct BALLIVARS	// ballistics variables
      {
         public bool IsValid;

         public int color;
         public string angle;
         public int Selected_FirearmIdx;
         public int Selected_LoadIdx;
         public string bc;
         public string v;
         public string w;
         public string alt, zero, scope, t;
         public string name;
      };
      /// <summary>
      /// LoadSettings compares this against "BALLISTICS" and "LOADDBASE". The initial "NONE"
      /// matches neither, so no panel is refilled.
      /// </summary>
      private string VisiblePanel = "NONE";

		// Windows
      private MainMenu mainMenu;
      private MenuItem menuItem5;
      private MenuItem menuItem7;
      private MenuItem menuItem1;
      private MenuItem menu_Metric;
      private MenuItem menuItem3;
      private MenuItem menuRangeInc;
      private MenuItem menuMaxRange10;
      private MenuItem menuMaxRange25;
      private MenuItem menuMaxRange50;
      private MenuItem menuMaxRange100;
      private MenuItem menuMaxRange200;
      private MenuItem menuMaxRange500;
      private MenuItem menuMaxRange700;
      private MenuItem menuMaxRange1000;
      private MenuItem menuMaxRange1500;
      private MenuItem menuMaxRange2000;
      private MenuItem menuRangeInc1;
      private MenuItem menuRangeInc5;
      private MenuItem menuRangeInc10;
      private MenuItem menuRangeInc25;
      private MenuItem menuRangeInc50;
      private MenuItem menuRangeInc100;
      private MenuItem menuRangeInc250;
      private MenuItem menuRangeInc500;
      private MenuItem menuItem2;
      private MenuItem menuItem6;
      private Random rand;
      public ControlDatabase mControlDatabase;
      private MenuItem menuItem8;
      private MenuItem menuItem4;
      private MenuItem Registration;
      private MenuItem menuItem9;
      private MenuItem menu_VersionCheck;
      private MenuItem menuItem10;
      private MenuItem menuItem11;
      private MenuItem menuItem12;
      private MenuItem menuItem13;

      // UI fields

   float row_height = 15;
   float leftMargin = 20;
   float bottomMargin = 20;
   private System.ComponentModel.IContainer components;

      /// <summary>
      /// The order below matters. Backup has to happen before database.xml is read or written. The
      /// registration flags have to be set before the caption branch. The database control has to
      /// load before ReadXML fills its tree. LoadSettings has to follow ReadXML so the menu checks
      /// match the values read from the file.
      /// </summary>
      public CPointBlank()
		{
         InitializeComponent();
         // Makes the form an MDI container so other forms can open as its children.
         IsMdiContainer = true;	

         Text = TitleName;
         getOSInfo();
         // The tick count is cast to int, which keeps only its low 32 bits as the seed.
         rand = new Random((int)DateTime.Now.Ticks);

         Size = new Size(800,600);

         // Initialize Arrays
         for (int index = 0; index < 10; index++)
         {
            // Slots are allocated up front so the Get* lookups never meet a null row.
            TrajectoryData[index] = new BallisticFuncs.SNAPSHOT[Ballistics._MAXDISTANCE];
            PBRs[index] = new double[48];            
         }

         CreateTableHeader();

         // These are the startup defaults. ReadXML may replace them, and LoadSettings then resets
         // the menu checks to match.
         MaxRange = 700;
         RangeInc = 25;
         menuRangeInc25.Checked = true;	// 25 Yards default
         menuMaxRange700.Checked = true;	// 700 Yards default

         // Initialize default ballistics variables
         for(int i =0;i<10;i++)
         {
            // -1 marks that no firearm or load has been picked for this slot.
            BalliVars[i].Selected_LoadIdx = -1;
            BalliVars[i].Selected_FirearmIdx = -1;
            BalliVars[i].alt = "";
            BalliVars[i].scope = "";
            BalliVars[i].zero = "";
            BalliVars[i].t = "";
            BalliVars[i].v = "";
            BalliVars[i].w = "";
            BalliVars[i].bc = "";
            BalliVars[i].angle = "30";
            // Slot i starts with palette colour i+1 (1 to 10), so every slot begins as drawable,
            // and none of them uses 0, which means not drawn.
            BalliVars[i].color = i+1;
         }

         // get gPath, and backup the database regularly
         gPath = System.IO.Directory.GetCurrentDirectory();
         Console.WriteLine("The current directory is {0}", gPath);
         // Runs before anything rewrites database.xml, so the day's backup holds the previous
         // session's data.
         BackupDbase();

         ConvertToXml();

         // Splash form. progressval goes 5, 15, 25, 40 and then jumps to 100 at the end.
         CLoading load = new CLoading();
         load.Show();
         int progressval = 5;
         load.UpdateProgress("Processing Registration", progressval);
         progressval += 10;
         load.Update();
         // Sets the static bRegistered, bExpired and RegisteredName, which the branch below reads.
         Parse_RegistrationToken();

         if (bRegistered == false)
         {
            load.UpdateProgress("Not Registered", progressval);
            progressval += 10;
            load.Update();

            // Modal reminder dialog. It receives bExpired and blocks startup until it is closed.
            Nag n = new Nag(bExpired);
            n.ShowDialog();
            Text = Text + " - Unregistered";
         }
         else
         {
            load.UpdateProgress("Registered to " + RegisteredName, progressval);
            progressval += 10;
            load.Update();
            Text = Text + " - Registered to: " + RegisteredName;
         }

         load.UpdateProgress("Loading Database", progressval);
         progressval +=  15;
         load.Update();
			// Loads the control's own data. ReadXML then clears and refills that control's tree,
			// target list and calculator slots.
			mControlDatabase.LoadData();

         Console.Write("Dir: " + System.IO.Directory.GetCurrentDirectory());
         load.UpdateProgress("Loading Settings", progressval);
         progressval += 15;
         load.Update();
			
			// ReadXML reads RangeInc, MaxRange and the metric flag from the file. LoadSettings
			// checks the matching menu items and applies metric mode. ConvertLabels runs last.
			ReadXML();
			LoadSettings();
			ConvertLabels();

         // Pushes the range values after LoadSettings has normalised them. For example, a stored
         // increment of 20 reaches the control as 25.
         mControlDatabase.UpdateMaxRange(MaxRange);
         mControlDatabase.UpdateRangeIncrements(RangeInc);
         load.UpdateProgress("Load Complete!", 100);
         load.Update();

         // Blocks the UI thread for 1.5 seconds so the "Load Complete!" splash stays visible
         // before it closes.
         System.Threading.Thread.Sleep(1500);

         load.Close();

         mControlDatabase.Location = new Point(0,0);
         BringToFront();
         Focus(); 

         Console.WriteLine("blah");
         // When version checking is on, this makes a blocking network read and may show a message
         // box before the main window is in use.
         checkVersion();

         // Swaps in a pending patcher executable if one was downloaded.
         CheckPatcher();
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPointBlank));
         this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
         this.menuItem7 = new System.Windows.Forms.MenuItem();
         this.menuItem5 = new System.Windows.Forms.MenuItem();
         this.menuItem1 = new System.Windows.Forms.MenuItem();
         this.menu_Metric = new System.Windows.Forms.MenuItem();
         this.menuRangeInc = new System.Windows.Forms.MenuItem();
         this.menuRangeInc1 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc5 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc10 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc25 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc50 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc100 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc250 = new System.Windows.Forms.MenuItem();
         this.menuRangeInc500 = new System.Windows.Forms.MenuItem();
         this.menuItem3 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange10 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange25 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange50 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange100 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange200 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange500 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange700 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange1000 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange1500 = new System.Windows.Forms.MenuItem();
         this.menuMaxRange2000 = new System.Windows.Forms.MenuItem();
         this.menu_VersionCheck = new System.Windows.Forms.MenuItem();
         this.menuItem10 = new System.Windows.Forms.MenuItem();
         this.menuItem11 = new System.Windows.Forms.MenuItem();
         this.menuItem12 = new System.Windows.Forms.MenuItem();
         this.menuItem13 = new System.Windows.Forms.MenuItem();
         this.menuItem2 = new System.Windows.Forms.MenuItem();
         this.menuItem6 = new System.Windows.Forms.MenuItem();
         this.menuItem9 = new System.Windows.Forms.MenuItem();
         this.menuItem8 = new System.Windows.Forms.MenuItem();
         this.Registration = new System.Windows.Forms.MenuItem();
         this.menuItem4 = new System.Windows.Forms.MenuItem();
         this.mControlDatabase = new ControlDatabase();
         this.SuspendLayout();
         // 
         // mainMenu
         // 
         this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem7,
            this.menuItem5,
            this.menuItem1,
            this.menuItem2,
            this.menuItem6,
            this.menuItem4});
         // 
         // menuItem7
         // 
         this.menuItem7.Index = 0;
         this.menuItem7.Text = "Load Database";
         this.menuItem7.Click += new System.EventHandler(this.OnLoadDatabase);
         // 
         // menuItem5
         // 
         this.menuItem5.Index = 1;
         this.menuItem5.Text = "Ballistics";
         this.menuItem5.Click += new System.EventHandler(this.OnBallisticsMenu);
         // 
         // menuItem1
         // 
         this.menuItem1.Index = 2;
         this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menu_Metric,
            this.menuRangeInc,
            this.menuItem3,
            this.menu_VersionCheck,
            this.menuItem10});
         this.menuItem1.Text = "Settings";
         // 
         // menu_Metric
         // 
         this.menu_Metric.Index = 0;
         this.menu_Metric.Text = "Metric Units";
         this.menu_Metric.Click += new System.EventHandler(this.OnMetricSelect);
         // 
         // menuRangeInc
         // 
         this.menuRangeInc.Index = 1;
         this.menuRangeInc.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuRangeInc1,
            this.menuRangeInc5,
            this.menuRangeInc10,
            this.menuRangeInc25,
            this.menuRangeInc50,
            this.menuRangeInc100,
            this.menuRangeInc250,
            this.menuRangeInc500});
         this.menuRangeInc.Text = "Range Increments";
         // 
         // menuRangeInc1
         // 
         this.menuRangeInc1.Index = 0;
         this.menuRangeInc1.RadioCheck = true;
         this.menuRangeInc1.Text = "1";
         this.menuRangeInc1.Click += new System.EventHandler(this.OnRangeInc_1);
         // 
         // menuRangeInc5
         // 
         this.menuRangeInc5.Index = 1;
         this.menuRangeInc5.RadioCheck = true;
         this.menuRangeInc5.Text = "5";
         this.menuRangeInc5.Click += new System.EventHandler(this.OnRangeInc_5);
         // 
         // menuRangeInc10
         // 
         this.menuRangeInc10.Index = 2;
         this.menuRangeInc10.RadioCheck = true;
         this.menuRangeInc10.Text = "10";
         this.menuRangeInc10.Click += new System.EventHandler(this.OnRangeInc_10);
         // 
         // menuRangeInc25
         // 
         this.menuRangeInc25.Index = 3;
         this.menuRangeInc25.RadioCheck = true;
         this.menuRangeInc25.Text = "25";
         this.menuRangeInc25.Click += new System.EventHandler(this.OnRangeInc_25);
         // 
         // menuRangeInc50
         // 
         this.menuRangeInc50.Index = 4;
         this.menuRangeInc50.RadioCheck = true;
         this.menuRangeInc50.Text = "50";
         this.menuRangeInc50.Click += new System.EventHandler(this.OnRangeInc_50);
         // 
         // menuRangeInc100
         // 
         this.menuRangeInc100.Index = 5;
         this.menuRangeInc100.RadioCheck = true;
         this.menuRangeInc100.Text = "100";
         this.menuRangeInc100.Click += new System.EventHandler(this.OnRangeInc_100);
         // 
         // menuRangeInc250
         // 
         this.menuRangeInc250.Index = 6;
         this.menuRangeInc250.RadioCheck = true;
         this.menuRangeInc250.Text = "250";
         this.menuRangeInc250.Click += new System.EventHandler(this.OnRangeInc_250);
         // 
         // menuRangeInc500
         // 
         this.menuRangeInc500.Index = 7;
         this.menuRangeInc500.RadioCheck = true;
         this.menuRangeInc500.Text = "500";
         this.menuRangeInc500.Click += new System.EventHandler(this.OnRangeInc_500);
         // 
         // menuItem3
         // 
         this.menuItem3.Index = 2;
         this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMaxRange10,
            this.menuMaxRange25,
            this.menuMaxRange50,
            this.menuMaxRange100,
            this.menuMaxRange200,
            this.menuMaxRange500,
            this.menuMaxRange700,
            this.menuMaxRange1000,
            this.menuMaxRange1500,
            this.menuMaxRange2000});
         this.menuItem3.Text = "Maximum Range";
         // 
         // menuMaxRange10
         // 
         this.menuMaxRange10.Index = 0;
         this.menuMaxRange10.Text = "10";
         this.menuMaxRange10.Click += new System.EventHandler(this.OnmenuMaxRange10);
         // 
         // menuMaxRange25
         // 
         this.menuMaxRange25.Index = 1;
         this.menuMaxRange25.Text = "25";
         this.menuMaxRange25.Click += new System.EventHandler(this.OnmenuMaxRange25);
         // 
         // menuMaxRange50
         // 
         this.menuMaxRange50.Index = 2;
         this.menuMaxRange50.Text = "50";
         this.menuMaxRange50.Click += new System.EventHandler(this.OnmenuMaxRange50);
         // 
         // menuMaxRange100
         // 
         this.menuMaxRange100.Index = 3;
         this.menuMaxRange100.Text = "100";
         this.menuMaxRange100.Click += new System.EventHandler(this.OnmenuMaxRange100);
         // 
         // menuMaxRange200
         // 
         this.menuMaxRange200.Index = 4;
         this.menuMaxRange200.Text = "200";
         this.menuMaxRange200.Click += new System.EventHandler(this.OnmenuMaxRange200);
         // 
         // menuMaxRange500
         // 
         this.menuMaxRange500.Index = 5;
         this.menuMaxRange500.Text = "500";
         this.menuMaxRange500.Click += new System.EventHandler(this.OnmenuMaxRange500);
         // 
         // menuMaxRange700
         // 
         this.menuMaxRange700.Index = 6;
         this.menuMaxRange700.Text = "700";
         this.menuMaxRange700.Click += new System.EventHandler(this.OnmenuMaxRange700);
         // 
         // menuMaxRange1000
         // 
         this.menuMaxRange1000.Index = 7;
         this.menuMaxRange1000.Text = "1000";
         this.menuMaxRange1000.Click += new System.EventHandler(this.OnmenuMaxRange1000);
         // 
         // menuMaxRange1500
         // 
         this.menuMaxRange1500.Index = 8;
         this.menuMaxRange1500.Text = "1500";
         this.menuMaxRange1500.Click += new System.EventHandler(this.OnmenuMaxRange1500);
         // 
         // menuMaxRange2000
         // 
         this.menuMaxRange2000.Index = 9;
         this.menuMaxRange2000.Text = "2000";
         this.menuMaxRange2000.Click += new System.EventHandler(this.OnmenuMaxRange2000);
         // 
         // menu_VersionCheck
         // 
         this.menu_VersionCheck.Checked = true;
         this.menu_VersionCheck.Index = 3;
         this.menu_VersionCheck.Text = "Check for New Versions";
         this.menu_VersionCheck.Click += new System.EventHandler(this.menuItem10_Click);
         // 
         // menuItem10
         // 
         this.menuItem10.Index = 4;
         this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem11,
            this.menuItem12,
            this.menuItem13});
         this.menuItem10.Text = "Default Ballistics Variables";
         // 
         // menuItem11
         // 
         this.menuItem11.Index = 0;
         this.menuItem11.Text = "Default Elevation";
         this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
         // 
         // menuItem12
         // 
         this.menuItem12.Index = 1;
         this.menuItem12.Text = "Default Temperature";
         this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
         // 
         // menuItem13
         // 
         this.menuItem13.Index = 2;
         this.menuItem13.Text = "Default Angle";
         this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
         // 
         // menuItem2
         // 
         this.menuItem2.Index = 3;
         this.menuItem2.Text = "Print";
         this.menuItem2.Click += new System.EventHandler(this.OnPrint);
         // 
         // menuItem6
         // 
         this.menuItem6.Index = 4;
         this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem9,
            this.menuItem8,
            this.Registration});
         this.menuItem6.Text = "Misc";
         this.menuItem6.Click += new System.EventHandler(this.OnMisc);
         // 
         // menuItem9
         // 
         this.menuItem9.Index = 0;
         this.menuItem9.Text = "Save Current Data";
         this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
         // 
         // menuItem8
         // 
         this.menuItem8.Index = 1;
         this.menuItem8.Text = "V1.8a Database Converter";
         this.menuItem8.Click += new System.EventHandler(this.menuConvertDBase_Click);
         // 
         // Registration
         // 
         this.Registration.Index = 2;
         this.Registration.Text = "Download Donation Key";
         this.Registration.Click += new System.EventHandler(this.Registration_Click);
         // 
         // menuItem4
         // 
         this.menuItem4.Index = 5;
         this.menuItem4.Text = "Help";
         this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
         // 
         // mControlDatabase
         // 
         this.mControlDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
         this.mControlDatabase.Location = new System.Drawing.Point(0, 0);
         this.mControlDatabase.Name = "mControlDatabase";
         this.mControlDatabase.Size = new System.Drawing.Size(791, 442);
         this.mControlDatabase.TabIndex = 0;
         // 
         // CPointBlank
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.AutoScroll = true;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.ClientSize = new System.Drawing.Size(792, 442);
         this.Controls.Add(this.mControlDatabase);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.KeyPreview = true;
         this.Menu = this.mainMenu;
         this.MinimumSize = new System.Drawing.Size(640, 480);
         this.Name = "CPointBlank";
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Text = "PointBlank xxxxxxxxxxxxxxx";
         this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CPointBlank_FormClosing);
         this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CPointBlank_KeyDown);
         this.ResumeLayout(false);

      }
		#endregion

      /// <summary>
      /// Parse_RegistrationToken overwrites these expiry parts from the token file. Main reads them
      /// only when DO_SPLASH is true.
      /// </summary>
      private static int Expire_Year = 2010;
      private static int Expire_Month = 9;
      private static int Expire_Day = 29;
      /// <summary>
      /// Default to unregistered and expired until a token proves otherwise.
      /// </summary>
      private static bool bRegistered = false;
      private static bool bExpired = true;
      private static string RegisteredName = "Unregistered";
      /// <summary>
      /// While this is false, Main skips the beta expiry check and dialogs and goes straight to
      /// Application.Run.
      /// </summary>
      private static bool DO_SPLASH = false;

      /// <summary>
      /// Windows Forms needs a single-threaded apartment on the UI thread for clipboard,
      /// drag-and-drop and common dialogs.
      /// </summary>
      [STAThread]
      static void Main(string[] args)
      {
         if (DO_SPLASH)
         {
            DateTime expirationdate = new DateTime(Expire_Year, Expire_Month, Expire_Day);
            // Compares raw tick counts, so expiry takes effect at midnight at the start of the
            // stored day.
            if (DateTime.Now.Ticks > expirationdate.Ticks)
            {
               MessageBox.Show("This Beta version has Expired.\n\n",
                  "Error",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               // The message loop has not started yet, so the return is what actually ends Main.
               // Exit alone would let execution fall through.
               Application.Exit();
               return;
            }

            beta b = new beta();
            b.StartPosition = FormStartPosition.CenterParent;
            b.ShowDialog();

            if (DialogResult.Cancel == MessageBox.Show(string.Format("This Software will expire on {0}", expirationdate.ToString()), "BETA TEST NOTICE",
               MessageBoxButtons.OK, MessageBoxIcon.Warning))
            {
               Application.Exit();
               return;
            }
         }


			// Startup work happens inside the constructor, before the message loop starts.
			Application.Run(new CPointBlank());
      }
      /// <summary>
      /// Only logs. Saving happens in CPointBlank_FormClosing.
      /// </summary>
      void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
      {
         Console.WriteLine("OnClose");
      }
      private void WriteSettings()
      {
      }

      /// <summary>
      /// Makes the menu checks match RangeInc and MaxRange, and resets any value that has no menu
      /// entry. For example, RangeInc 20 becomes 25 and MaxRange 300 becomes 500. Note that the
      /// fallback for an unknown maximum range (500) differs from the constructor default (700).
      /// </summary>
      private void LoadSettings()
      {
         // Units
         // Load default settings
         ClearRangeChecks();
         switch (RangeInc)
         {
            case 1:
               menuRangeInc1.Checked = true;
               break;
            case 5:
               menuRangeInc5.Checked = true;
               break;
            case 10:
               menuRangeInc10.Checked = true;
               break;
            case 25:
               menuRangeInc25.Checked = true;
               break;
            case 50:
               menuRangeInc50.Checked = true;
               break;
            case 100:
               menuRangeInc100.Checked = true;
               break;
            case 250:
               menuRangeInc250.Checked = true;
               break;
            case 500:
               menuRangeInc500.Checked = true;
               break;
            default:
               RangeInc = 25;
               menuRangeInc25.Checked = true;
               break;
         }

         ClearMaxRangeChecks();
         switch (MaxRange)
         {
            case 10:
               menuMaxRange10.Checked = true;
               break;
            case 25:
               menuMaxRange25.Checked = true;
               break;
            case 50:
               menuMaxRange50.Checked = true;
               break;
            case 100:
               menuMaxRange100.Checked = true;
               break;
            case 200:
               menuMaxRange200.Checked = true;
               break;
            case 500:
               menuMaxRange500.Checked = true;
               break;
            case 700:
               menuMaxRange700.Checked = true;
               break;
            case 1000:
               menuMaxRange1000.Checked = true;
               break;
            case 1500:
               menuMaxRange1500.Checked = true;
               break;
            case 2000:
               menuMaxRange2000.Checked = true;
               break;
            default:
               MaxRange = 500;
               menuMaxRange500.Checked = true;
               break;
         }

         // ReadXML has already set Checked from the file. Clearing it first means OnMetricSelect
         // toggles it back to true, and that call also updates the caption and calls
         // mControlDatabase.OnMetric(true). Without the clear, the call would switch the form to
         // SAE units.
         if (menu_Metric.Checked == true)
         {
            menu_Metric.Checked = false;
            OnMetricSelect(null, EventArgs.Empty);
         }

         // Re-insert all data
         if (VisiblePanel.CompareTo("BALLISTICS") == 0)
         {
            InitializeFirearmsLoads();
         }
         else if (VisiblePanel.CompareTo("LOADDBASE") == 0)
         {
            OnLoadDatabase(null, EventArgs.Empty);
         }

      }
      public void LoadFireArmsIni()
      {
      }
      public void FillInRifleInfo()
      {
      }
      public void FillInRifleInfo(ControlDatabase.FirearmTreeNode node)
      {
      }

      private void LoadLoadsIni()
      {
      }

      /// <summary>
      /// Uses image index 2, the load icon, which ReadXML also uses for loads. When Select is true,
      /// the new node is selected and the tree takes focus.
      /// </summary>
      public void InsertLoadIntoTree(TreeView tv, ControlDatabase.LoadTreeNode Node, ControlDatabase.FirearmTreeNode parent, bool Select)
      {
         // set up the drawing image
         Node.ImageIndex = 2;
         Node.SelectedImageIndex = 2;
         parent.Nodes.Add(Node);
         if (Select == true)
         {
            tv.SelectedNode = Node;
            tv.Select();
         }
      }
      /// <summary>
      /// Unlike ReadXML, which gives target nodes image index 3, this sets no image index, so the
      /// node keeps the tree's default.
      /// </summary>
      public void InsertShotIntoTree(TreeView tv, ControlDatabase.TargetTreeNode Node, ControlDatabase.LoadTreeNode parent, bool Select)
      {
         parent.Nodes.Add(Node);
         if (Select == true)
         {
            tv.SelectedNode = Node;
            tv.Select();
         }
      }

		private void OnTreeSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
         
		}

		private void btnDeleteLoad_Click(object sender, System.EventArgs e)
		{
            
		}

		private void btnNewLoad_Click(object sender, System.EventArgs e)
		{

		}

		private void btnEditLoad_Click(object sender, System.EventArgs e)
		{
		}
      private void OnMisc(object sender, System.EventArgs e)
      {
      }
      /// <summary>
      /// Switches the database control out of calculator mode and back to the database view.
      /// </summary>
      private void OnLoadDatabase(object sender, System.EventArgs e)
      {
         mControlDatabase.ActivateBallistics(false);
      }

      /// <summary>
      /// Switches the control to the calculator view. Whether a target or load is selected does not
      /// change what this method does.
      /// </summary>
      private void OnBallisticsMenu(object sender, System.EventArgs e)
      {
         if (mControlDatabase.SelectedNodeIsTarget() || mControlDatabase.SelectedNodeIsLoad())
         {
            string text = string.Format("You are switching to the Ballistics Calculator, do you wish to copy the currently displayed load information into the ballistics calculator?");
         }

         mControlDatabase.ActivateBallistics(true);
      }

      private void OnReCompute(object sender, System.EventArgs e)
      {
      }
      #region NYI Functions
      public void UpdateBallisticsButton()
      {
      }
      private void ConvertLabels()
      {
      }
      private void ConvertFields()
      {

      }
      #endregion
      #region Metric Functions
      public void ConvertTreeNames()
      {
      }
      # endregion
		// Menu Handlers
		private void OnMetricSelect(object sender, System.EventArgs e)
		{
         // Toggles units. The caption is rebuilt from TitleName, so the " - Registered to" or " -
         // Unregistered" suffix added in the constructor is replaced.
         if (menu_Metric.Checked)
         {
            menu_Metric.Checked = false;	// user wanted to switch to SAE
            Text = TitleName + " - SAE UNITS";
         }
         else
         {
            menu_Metric.Checked = true;
            Text = TitleName + " - METRIC UNITS";
         }

         // Passes the new state so the database control can convert what it shows.
         mControlDatabase.OnMetric(menu_Metric.Checked);
		}
      /// <summary>
      /// Clears every increment check so the handlers can set exactly one.
      /// </summary>
      private void ClearRangeChecks()
      {
         menuRangeInc1.Checked = false;
         menuRangeInc5.Checked = false;
         menuRangeInc10.Checked = false;
         menuRangeInc25.Checked = false;
         menuRangeInc50.Checked = false;
         menuRangeInc100.Checked = false;
         menuRangeInc250.Checked = false;
         menuRangeInc500.Checked = false;
      }
      /// <summary>
      /// Every increment handler follows the same steps: store the value, clear all checks, check
      /// its own item, and push the value to mControlDatabase. The same value is saved by WriteXML
      /// as RangeIncrements.
      /// </summary>
      private void OnRangeInc_1(object sender, System.EventArgs e)
      {
         RangeInc = 1;
         ClearRangeChecks();
         menuRangeInc1.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_5(object sender, System.EventArgs e)
      {
         RangeInc = 5;
         ClearRangeChecks();
         menuRangeInc5.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_10(object sender, System.EventArgs e)
      {
         RangeInc = 10;
         ClearRangeChecks();
         menuRangeInc10.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_25(object sender, System.EventArgs e)
      {
         RangeInc = 25;
         ClearRangeChecks();
         menuRangeInc25.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_50(object sender, System.EventArgs e)
      {
         RangeInc = 50;
         ClearRangeChecks();
         menuRangeInc50.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_100(object sender, System.EventArgs e)
      {
         RangeInc = 100;
         ClearRangeChecks();
         menuRangeInc100.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_250(object sender, System.EventArgs e)
      {
         RangeInc = 250;
         ClearRangeChecks();
         menuRangeInc250.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }
      private void OnRangeInc_500(object sender, System.EventArgs e)
      {
         RangeInc = 500;
         ClearRangeChecks();
         menuRangeInc500.Checked = true;
         mControlDatabase.UpdateRangeIncrements(RangeInc);
      }

      /// <summary>
      /// Clears every maximum-range check so exactly one can be set.
      /// </summary>
      private void ClearMaxRangeChecks()
      {
         menuMaxRange10.Checked = false;
         menuMaxRange25.Checked = false;
         menuMaxRange50.Checked = false;
         menuMaxRange100.Checked = false;
         menuMaxRange200.Checked = false;
         menuMaxRange500.Checked = false;
         menuMaxRange700.Checked = false;
         menuMaxRange1000.Checked = false;
         menuMaxRange1500.Checked = false;
         menuMaxRange2000.Checked = false;
      }
      /// <summary>
      /// Each maximum-range handler clears the checks, checks its own item, stores the value and
      /// pushes it to mControlDatabase. CalcDrawVars reads the new value on the next draw.
      /// </summary>
      private void OnmenuMaxRange10(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange10.Checked = true;
         MaxRange = 10;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange25(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange25.Checked = true;
         MaxRange = 25;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange50(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange50.Checked = true;
         MaxRange = 50;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange100(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange100.Checked = true;
         MaxRange = 100;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange200(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange200.Checked = true;
         MaxRange = 200;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange500(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange500.Checked = true;
         MaxRange = 500;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange700(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange700.Checked = true;
         MaxRange = 700;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange1000(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange1000.Checked = true;
         MaxRange = 1000;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange1500(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange1500.Checked = true;
         MaxRange = 1500;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }
      private void OnmenuMaxRange2000(object sender, System.EventArgs e)
      {
         ClearMaxRangeChecks();
         menuMaxRange2000.Checked = true;
         MaxRange = 2000;
         mControlDatabase.UpdateMaxRange(MaxRange);
      }

      #region NYI Functions
      private void OnChartChanged(object sender, System.EventArgs e)
      {
      }
      private void OnChartColorChange(object sender, System.EventArgs e)
      {    
      }
      private void InitializeFirearmsLoads()
      {
      }

      private void BalliSelectFirearm_SelectedIndexChanged(object sender, System.EventArgs e)
      {
      }
      private void BalliSelectLoad_SelectedIndexChanged(object sender, System.EventArgs e)
      {
      }

      private void UpdateChartFields()
      {
      }
      #endregion

      public void UpdatePBRList()
      {
      }
      private void NodeInfoToBalliVars(int index, ControlDatabase.LoadTreeNode Node)
      {
         BalliVars[index].v = Node.mVelocity;
         BalliVars[index].w = Node.mBulletWeight;
         BalliVars[index].bc = Node.mBC;
         BalliVars[index].name = Node.mName;
         BalliVars[index].angle = "30";
      }

      #region Ballistic Section
      private void OnVelChange(object sender, System.EventArgs e)
      {
      }

      private void OnAltChange(object sender, System.EventArgs e)
      {
       
      }
      private void OnTargChange(object sender, System.EventArgs e)
      {
      }
      private void OnWChange(object sender, System.EventArgs e)
      {
      }
      private void OnTempChange(object sender, System.EventArgs e)
      {
      }
      private void OnScopeChange(object sender, System.EventArgs e)
      {
      }
      private void OnBCChange(object sender, System.EventArgs e)
      {
      }
      private void OnAngleChange(object sender, System.EventArgs e)
      {
      }
      #endregion

      #region PBR Section
      private void CreateTableHeader()
      {
      }

      private void UpdateListbox()
      {
      }
      #region Find Functions
      /// <summary>
      /// Every Get* lookup works the same way. A distance outside 0 to 2500 returns 0. Otherwise
      /// the distance passes through Units.ConvertYds_MIfMetric according to the metric flag, is
      /// rounded to a slot index, and the stored value passes through the matching Units
      /// conversion. Math.Round rounds halves to even, so 2.5 gives index 2 and 3.5 gives index 4.
      /// This lookup reads Velocity.
      /// </summary>
      public double GetVelocity(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertFps_MsIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].Velocity, menu_Metric.Checked);
      }
      /// <summary>
      /// Reads the Elevation field with inch/centimetre conversion. tab_DrawTrajectory and
      /// DrawTrajectory use it for scaling and plotting.
      /// </summary>
      public double GetElevation(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertIn_CMIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].Elevation, menu_Metric.Checked);
      }
      /// <summary>
      /// Reads AngledElevation instead of Elevation, using the same conversion as GetElevation.
      /// </summary>
      public double GetAngledElevation(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertIn_CMIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].AngledElevation, menu_Metric.Checked);
      }

      /// <summary>
      /// Reads Energy, converted through ConvertFPE_JoulesIfMetric. tab_DrawEnergy samples it at
      /// distance 0 and at MaxRange to fix the chart span.
      /// </summary>
      public double GetEnergy(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         // Convert from yards if needed
         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertFPE_JoulesIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].Energy, menu_Metric.Checked);
      }

      /// <summary>
      /// Reads the Drop field with inch/centimetre conversion.
      /// </summary>
      public double GetDrop(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         // Convert from yards if needed
         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertIn_CMIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].Drop, menu_Metric.Checked);
      }

      /// <summary>
      /// Reads Deflection_10mphwind. DrawWindDrift multiplies it by 1 to 6 to draw one curve per
      /// wind step.
      /// </summary>
      public double GetWindDeflect(int distance, int trajectoryIDX)
      {
         if (distance < 0 || distance > 2500)
            return 0;

         // Convert from yards if needed
         double dist = Units.ConvertYds_MIfMetric(distance, menu_Metric.Checked);

         // Translate back to Yards if needed
         return Units.ConvertIn_CMIfMetric((TrajectoryData[trajectoryIDX])[(int)Math.Round(dist)].Deflection_10mphwind, menu_Metric.Checked);
      }
      #endregion
      #endregion

      #region Draw Color/Brush/Name Functions
      /// <summary>
      /// Palette shared by the BALLIVARS.color values. 0 and anything outside 1 to 10 give White,
      /// which is the chart background colour.
      /// </summary>
      public Color GetColor(int i)
      {
         switch (i)
         {
            case 0:
               return Color.White;
            case 1:
               return Color.Red;
            case 2:
               return Color.Blue;
            case 3:
               return Color.Green;
            case 4:
               return Color.Brown;
            case 5:
               return Color.DarkBlue;
            case 6:
               return Color.Gray;
            case 7:
               return Color.Cyan;
            case 8:
               return Color.DarkOliveGreen;
            case 9:
               return Color.Gold;
            case 10:
               return Color.Orange;
            default:
               return Color.White;
         }
      }
      /// <summary>
      /// Names for the same indices. 0 reads "Not Drawn", and any out-of-range index returns
      /// "error".
      /// </summary>
      public string GetColorName(int i)
      {
         switch (i)
         {
            case 0:
               return "Not Drawn";
            case 1:
               return "Red";
            case 2:
               return "Blue";
            case 3:
               return "Green";
            case 4:
               return "Brown";
            case 5:
               return "DarkBlue";
            case 6:
               return "Gray";
            case 7:
               return "Cyan";
            case 8:
               return "DarkOliveGreen";
            case 9:
               return "Gold";
            case 10:
               return "Orange";
            default:
               return "error";
         }
      }
      /// <summary>
      /// Brush form of the palette. Unlike GetColor, index 0 and out-of-range indices map to black.
      /// </summary>
      public Brush GetColorBrush(int i)
      {
         switch (i)
         {
            case 0:
               return Brushes.Black;
            case 1:
               return Brushes.Red;
            case 2:
               return Brushes.Blue;
            case 3:
               return Brushes.Green;
            case 4:
               return Brushes.Brown;
            case 5:
               return Brushes.DarkBlue;
            case 6:
               return Brushes.Gray;
            case 7:
               return Brushes.Cyan;
            case 8:
               return Brushes.DarkOliveGreen;
            case 9:
               return Brushes.Gold;
            case 10:
               return Brushes.Orange;
            default:
               return Brushes.Black;
         }
      }
      #endregion
  
      #region Header drawing functions
      private enum JUSTIFY
      {
         LEFT,
         CENTER,
         RIGHT
      }
      #endregion
      #region Draw Trajectory
      // draw variables
      public float startX;
      /// <summary>
      /// Canvas origin and size in pixels. These are set from outside this class before any draw
      /// call, and CalcDrawVars derives the grid from them.
      /// </summary>
      public float startY;
      public float canvas_height;
      public float canvas_width;

      /// <summary>
      /// Grid row count and the trajectory zero line. tab_DrawTrajectory sets arcStartY to the
      /// rounded-up highest elevation, which gives the row index where zero elevation lies.
      /// </summary>
      private float num_Rows;
      private double maxArcHeight;
      private float arcStartY;

      /// <summary>
      /// Pixel width of one grid column. CalcDrawVars may widen it by choosing a coarser step.
      /// </summary>
      private float colwidth;	// set dynamically with CalcDrawVars()
      private float minColWidth;
      private float num_Cols;
      private float ColMarker;
      /// <summary>
      /// Horizontal pixels per unit of range. Curves place sample i at i * hScale.
      /// </summary>
      private float hScale;

      // Calc the modulated column width and spacing based on current max range, and range add
      // Calc max arc height - set old max arc height as base
      private float colStepScale;	// holds the number of yards each column represents

      /// <summary>
      /// Derives grid rows, columns and scale from canvas size and range settings. For example,
      /// with canvas 800 by 400, left margin 25 and bottom margin 20: rows = ceil(380 / 15) = 26.
      /// For 1000 range in steps of 25: columns = 40, width 19.375. That is under 40, so the
      /// divider search starts. Divider 50 gives 38.75, which is not above 45. Divider 100 gives
      /// 77.5, so the grid uses 10 columns of 77.5 pixels labelled every 100. hScale is 775 / 1000
      /// = 0.775.
      /// </summary>
      public void CalcDrawVars()
      {
         // Do not render any column under the designated minimum width
         minColWidth = 45f;

         // Number of rows should be static - 1 row per 15 pixels
         num_Rows = (float)Math.Ceiling((canvas_height-bottomMargin)/row_height);

         // Num_Cols is based on max yardage and yardage increment, but is dynamically adjusted if
         // cols fit within the configured window.
         // example, to do 500 yards @ 25 yards per, the num_cols is 20.  There are 20 spaces in 500 yards
         float temp = MaxRange/RangeInc;
         // MaxRange / RangeInc is integer division done before the float assignment. For example,
         // 25 / 10 gives 2 columns.
         num_Cols = temp;

         colwidth = (canvas_width-leftMargin)/num_Cols;
         // Ensure we at least have sane spacing
         
         colStepScale = RangeInc;

            // Only a grid too dense to label gets re-stepped. The dividers are tried from finest
            // to coarsest, and the first that gives columns wider than minColWidth (45) is used.
            if (colwidth < 40){
            int[] dividers = {1,5,10,25,50,100,250,500,1000};
            bool valid = false;
            for (int x=0;x<9;x++)
            {
               temp = ((canvas_width-leftMargin) / (MaxRange/dividers[x]));
               if (temp > minColWidth)
               {
                  num_Cols = MaxRange/dividers[x];
                  colwidth = (canvas_width-leftMargin) / num_Cols;
                  colStepScale = dividers[x];
                  valid = true;
                  break;
               }
            }
            // No divider gave a wide enough column, so the whole range becomes one column labelled
            // with MaxRange.
            if (valid == false)
            {
               num_Cols = 1;
               colwidth = (canvas_width-leftMargin);
               colStepScale = MaxRange;
            }
         }

         // Uses the true MaxRange rather than the column step, so curves span the usable width
         // exactly.
         hScale =   (canvas_width-leftMargin) / MaxRange;

         // Reset on each call. tab_DrawTrajectory then recomputes them. tab_DrawEnergy leaves
         // arcStartY at 0, which no grid row matches, so no dark zero line is drawn.
         maxArcHeight=0;
         arcStartY=0;
      }

      /// <summary>
      /// Needs CalcDrawVars to have run first. It fills the canvas white, draws a light horizontal
      /// line at each row (a dark one on row arcStartY), draws vertical column lines, frames the
      /// canvas and the chart, and writes num_Cols + 1 bottom labels at the column boundaries.
      /// </summary>
      public void DrawGrid(System.Drawing.Graphics g)
      {
         // Pens
         SolidBrush hb = new SolidBrush(Color.White);
         Pen lp = new Pen(Color.LightGray, 1);
         Pen dp = new Pen(Color.Black, 1);
         StringFormat strFormat = new StringFormat();

         Font drawFont = new Font("Arial", 10);
         SolidBrush drawBrush = new SolidBrush(Color.Black);

         // Row/Col spacing is dynamic
         g.FillRectangle(hb, startX, startY, canvas_width, canvas_height);

         // Starts at row 1 because the chart frame drawn below already covers the top edge.
         for (int y=1;y<num_Rows;y++)
         {
            if (arcStartY == y)
               g.DrawLine(dp, startX+leftMargin, startY+y*row_height, startX+canvas_width-1, startY+y*row_height);
            else
               g.DrawLine(lp, startX+leftMargin+1, startY+y*row_height, startX+canvas_width-1, startY+y*row_height);
         }
         for (int x=0;x<num_Cols;x++)
         {
            // draw a dark line if on a ColMarker
            if (x % ColMarker == 0)
               g.DrawLine(dp, startX+leftMargin+x*colwidth, startY, startX+leftMargin+x*colwidth, startY+canvas_height-bottomMargin);
            else
               g.DrawLine(lp, startX+leftMargin+x*colwidth, startY, startX+leftMargin+x*colwidth, startY+canvas_height-bottomMargin);
         }
         g.DrawRectangle(dp, startX, startY,canvas_width, canvas_height); // entire window
         g.DrawRectangle(dp, startX+leftMargin,startY, canvas_width-leftMargin,canvas_height-bottomMargin); // chart only

         // Draw column labels
         for (int i = 0; i < num_Cols+1; i++)
         {	// bottom label
            string cstr;
            if (i == 0)
            {
               // Add a "0" without colstepscale or yard/meter
               if (menu_Metric.Checked)
                  cstr = String.Format("0 M");
               else
                  cstr = String.Format("0 Yds");
            }
            else
               cstr = String.Format("{0}", i*colStepScale);
            // Labels are centred on their line. The first is left-aligned and the last
            // right-aligned so they stay inside the frame.
            strFormat.Alignment = StringAlignment.Center;
            if	(i == 0)
               strFormat.Alignment = StringAlignment.Near;
			if	(i == num_Cols)
				strFormat.Alignment = StringAlignment.Far;

            SizeF stringSize = new SizeF();
				stringSize=g.MeasureString(cstr, drawFont);
				g.DrawString(cstr,  drawFont, drawBrush, startX+leftMargin+ i*colwidth,startY+canvas_height-bottomMargin, strFormat);
         }
      }
      #endregion

      /// <summary>
      /// Trajectory Draw Code
      /// </summary>
      #region Trajectory Section
      private void tab_Trajectory_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
      {
      }
      /// <summary>
      /// Finds the highest elevation over samples 0 to 2000 of every drawable slot. It rounds that
      /// up to get the zero row, draws the grid, writes row labels counting down from that height,
      /// then plots each curve and stacks the curve names upward from the bottom margin.
      /// </summary>
      public void tab_DrawTrajectory(System.Drawing.Graphics g)
      {
         leftMargin= 25;
         bottomMargin = 20;
         CalcDrawVars();

         // Get Max Arc Height
         for(int t = 0; t< 10; t++)
         {
            if(BalliVars[t].IsValid == true && BalliVars[t].color != 0) 
            {
               for(int i = 0; i < 2001; i++)
               {
                  double pv = GetElevation(i, t);
                  if(pv > maxArcHeight)
                     maxArcHeight = pv;
               }
            }
         }
         // One row stands for one inch, or one centimetre in metric mode. For example, a peak of
         // 3.2 gives arcStartY 4, so row 4 is the zero line and rows 1 to 3 are labelled 3, 2 and
         // 1.
         arcStartY = (float) Math.Ceiling(maxArcHeight);

         // Draw Grid - Row/Col spacing is dynamic
         DrawGrid(g);

         Font drawFont = new Font("Arial", 10);
         SolidBrush drawBrush = new SolidBrush(Color.Black);
         StringFormat strFormat = new StringFormat();

         // start + length - Draw labels.
         int count = (int)arcStartY;
         // Row 0 gets no label but still uses up one count, so labels line up with their rows.
         // Continuing the example above: row 1 reads 3, row 4 reads 0, and each row below goes
         // further negative.
         for (int i = 0; i < num_Rows; i++)
         {
            if (i == 0)
            {
               count -=1;
               continue;
            }
            string cstr;
            // The bottom row shows the unit instead of a number.
            if (i == num_Rows-1)
               cstr = String.Format("{0}", (menu_Metric.Checked ? "cm" : "in"));
            else
               cstr = String.Format("{0}", count--);
            strFormat.Alignment = StringAlignment.Far;
            SizeF stringSize = new SizeF();
				stringSize=g.MeasureString(cstr, drawFont);
				// Labels are right-aligned against the left margin and centred vertically on their
				// grid line.
				g.DrawString(cstr,  drawFont, drawBrush, startX+leftMargin,startY+i*row_height-stringSize.Height/2, strFormat);
         }

         // Draw Trajectories - only if the point speeds are known, and color is non-zero
         strFormat.Alignment = StringAlignment.Near;
         // Legend slot counter. Each drawn curve's name is placed one row higher than the previous
         // one, starting just above the bottom margin.
         int x3 = 1;
         for(int t = 0; t< 10; t++)
         {
            if(BalliVars[t].color != 0 && BalliVars[t].IsValid == true) 
            {
               DrawTrajectory(g, BalliVars[t].color, t);
               SolidBrush ts = new SolidBrush(GetColor(BalliVars[t].color));
               g.DrawString(BalliVars[t].name,  drawFont, ts, startX+leftMargin,startY+canvas_height-bottomMargin-x3*row_height, strFormat);
               x3 ++;
            }
         }
      }

      /// <summary>
      /// Plots elevation from sample 0 to 2000 as connected segments in the slot's palette colour.
      /// Plotting stops at the first point that falls below the chart or past its right edge, so
      /// the rest of the curve is never drawn.
      /// </summary>
      private void DrawTrajectory(System.Drawing.Graphics g, int color, int TrajectoryIdx)
      {
         if (color == 0)
            return;

            Pen gPen = new Pen(GetColor(color), 1);
            // Loop over all
            float x=0;float y =0;	// current x/y
            float prex =0; float prey=0;	// previous x/y
            for (int i = 0; i<=2000;i++)
            {
               x = startX+leftMargin+(i)*hScale;
               // Elevation is measured from the zero row, one row per unit. For example, with
               // arcStartY 4 and elevation -2, y = startY + (4 - (-2)) * 15 = startY + 90.
               y = startY+(float)arcStartY*row_height-(float)GetElevation(i, TrajectoryIdx)*row_height;
               // Seeds the previous point with the first point so that no segment runs from the
               // origin.
               if (i == 0)
               {
                  prex = x;
                  prey = y;
               }
               if (y<startY+canvas_height-bottomMargin && x < startX+canvas_width-1)
                  g.DrawLine(gPen, prex,prey, x,y);
               else
                  return;
               prex=x; prey=y;
            }

      }


      #endregion
      /// <summary>
      /// Energy Draw Code
      /// </summary>
      #region Energy Section
      private void tab_Energy_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
      {
      }
      /// <summary>
      /// Draws the energy chart. The vertical span runs from the highest muzzle energy, rounded up
      /// to thousands, down to the lowest energy at MaxRange, rounded down to hundreds. The method
      /// draws the grid, labels each row with an interpolated energy, plots each drawable slot and
      /// writes the legend.
      /// </summary>
      public void tab_DrawEnergy(System.Drawing.Graphics g)
      {
         leftMargin = 35;
         bottomMargin = 20;
         CalcDrawVars();

         // Draw Grid - Row/Col spacing is dynamic
         DrawGrid(g);

         float maxe = 0;
         // Starts above any expected value so the first drawable slot sets the minimum.
         float mine = 99999;
         // Get Max and Min Energy for Span - Loop over all
         for(int t = 0; t< 10; t++)
         {
            if(BalliVars[t].color != 0 && BalliVars[t].IsValid == true) 
            {
               float x = (float) GetEnergy(0, t);
               if (maxe < x){
                  maxe=x;}

               x = (float) GetEnergy(MaxRange, t);
               if (mine > x)
                  mine = x;
            }
         }
         // For example, a muzzle energy of 2,650 gives a top of 3,000, and 812 at MaxRange gives a
         // bottom of 800.
         maxe = (float)Math.Ceiling(maxe/1000) * 1000;
         mine = (float)Math.Floor(mine/100) * 100;

         // If no slot is drawable, maxe stays 0, and only the empty grid drawn above remains.
         if(maxe == 0) // No trajectories calculated
            return;

         Font drawFont = new Font("Arial", 10);
         SolidBrush drawBrush = new SolidBrush(Color.Black);
         StringFormat strFormat = new StringFormat();
         strFormat.Alignment = StringAlignment.Far;

         // Energy labels
         float colval = (maxe-mine)/num_Rows;
         float currentval = maxe;
         for (int i = 0; i < num_Rows; i++)
         {
            string cstr;
            cstr = String.Format("{0:0}", currentval);
            currentval -= colval;
            if (i == num_Rows-1)
               cstr = String.Format("{0}", (menu_Metric.Checked ? "J" : "ft/lbs"));

            float tx = startX+leftMargin;
            // Labels sit half a row below their grid line.
            float ty = startY+i*row_height+row_height/2;
            g.DrawString(cstr,  drawFont, drawBrush, tx, ty, strFormat);
         }

         // Draw Trajectories - only if the point speeds are known, and color is non-zero
         strFormat.Alignment = StringAlignment.Near;
         int x3 = 1;
         for(int t = 0; t< 10; t++)
         {
            if(BalliVars[t].color != 0 && BalliVars[t].IsValid == true) 
            {
               DrawEnergy(g, BalliVars[t].color, t, maxe, mine);
               SolidBrush ts = new SolidBrush(GetColor(BalliVars[t].color));
               g.DrawString(BalliVars[t].name,  drawFont, ts, startX+leftMargin,startY+canvas_height-bottomMargin-x3*row_height, strFormat);
               x3 ++;
            }
         }
      }

      /// <summary>
      /// Plots energy for samples 0 to MaxRange - 1. Points outside the chart are skipped instead
      /// of stopping the loop, and the line resumes from the last point that was drawn.
      /// </summary>
      private void DrawEnergy(System.Drawing.Graphics g, int color, int TrajectoryIdx, float maxe, float mine)
      {
         if (color == 0)
            return;
         Pen gPen = new Pen(GetColor(color), 1);

         // Pixels per energy unit. For example, (400 - 20) / (3,000 - 800) is about 0.173.
         float span = (canvas_height-bottomMargin) / (maxe-mine);
            // Loop over all
            float prex =0; float prey=0;	// previous x/y
            for (int i = 0; i < MaxRange; i++)
            {
               float x = startX+leftMargin+i*hScale;
               float e2 = (float)GetEnergy(i, TrajectoryIdx);
               // Maps energy to y with the top of the span one row below startY. For example,
               // 3,000 maps to startY + 15, and 800 maps to startY + 15 + 380, which falls just
               // below the chart and is skipped.
               float y = (maxe-e2) * span + row_height + startY;
               if (x >= startX+leftMargin && x <= (startX+canvas_width) && y >= startY && y <= startY+canvas_height-bottomMargin)
               {
                  if (i == 0)
                  {
                     prex = x;
                     prey = y;
                  }
                  g.DrawLine(gPen, prex,prey, x,y);
                  prex=x; prey=y;
               }
            }
      }

      #endregion

      /// <summary>
      /// Wind Drift Draw Code
      /// </summary>
      #region Wind Section
      private void OnTabWindPaint(object sender, System.Windows.Forms.PaintEventArgs e)
      {
      }
      public void tab_DrawWindDrift(System.Drawing.Graphics g)
      {
      }
      /// <summary>
      /// Draws six drift curves, one for each 10-unit wind step from 10 to 60. Each curve
      /// multiplies the stored 10-per-hour deflection by the step number, and its colour comes from
      /// palette entries 1 to 6. Points outside the chart are skipped.
      /// </summary>
      private void DrawWindDrift(System.Drawing.Graphics g, int color, int TrajectoryIdx)
      {
         Font drawFont = new Font("Arial", 10);
			string cstr;
			System.Drawing.StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Near;
			for (int i = 1; i <= 6; i++)
				{
				SolidBrush ts = new SolidBrush(GetColor(i));
				Pen gPen = new Pen(GetColor(i), 1);
				if (menu_Metric.Checked)
               cstr = String.Format("{0} Kph", 10*i);
            else
               cstr = String.Format("{0} Mph", 10*i);
				// Legend lines climb upward: step 1 sits eight rows above the bottom margin and
				// step 6 sits three rows above it.
				g.DrawString(cstr,  drawFont, ts, startX+leftMargin,startY+canvas_height-bottomMargin-(row_height*9 - row_height*i), strFormat);

            // Loop over all
				float x=0;float y =0;
				float prex =0; float prey=0;
				for (int j = 0; j<MaxRange;j ++)
				{
					x=startX+leftMargin+(j)*hScale;
               float tempval = (float)GetWindDeflect(j, TrajectoryIdx);
					// Drift is measured downward from the arcStartY row, one row per unit. For
					// example, a deflection of 1.5 at step 3 gives 4.5 rows, which is 67.5 pixels
					// below that row.
					y=startY+arcStartY*row_height + tempval*i*row_height;
					if (x >= startX+leftMargin && x <= startX+canvas_width && y >= startY && y <= startY+canvas_height-bottomMargin)
					{
						if (j == 0)
						{
							prex = x;
							prey = y;
						}
						g.DrawLine(gPen, prex,prey, x,y);
						prex=x;
						prey=y;
					}
				}
			}
      }
      #endregion
  
         private void OnNewFirearm(object sender, System.EventArgs e)
         {

         }
         private void OnEditFirearm(object sender, System.EventArgs e)
         {
         }
      private void OnDeleteFirearm(object sender, System.EventArgs e)
      {
      }

      private void LoadCalibersIni()
      {
      }

      /// <summary>
      /// Each Load method replaces its list, reads a fixed SLK file from the current directory, and
      /// parses it only if the read succeeded. Otherwise the list stays empty.
      /// </summary>
      public void LoadPowders()
      {
         PowderList = new ArrayList();
         CSlkReader x = new CSlkReader();
         if (x.LoadSLK(Directory.GetCurrentDirectory()+"\\powders.slk")){
            x.ParseDataintoPowders(PowderList);
         }
      }
      public void LoadBullets()
      {
         BulletList = new ArrayList();
         CSlkReader x = new CSlkReader();
         if (x.LoadSLK(Directory.GetCurrentDirectory()+"\\bullets.slk")){
            x.ParseDataintoBullets(BulletList);
         }
      }    
      public void LoadCases()
      {
         CaseList = new ArrayList();
         CSlkReader x = new CSlkReader();
         if (x.LoadSLK(Directory.GetCurrentDirectory()+"\\cases.slk")){
            x.ParseDataintoCases(CaseList);
         }
      }    
      public void LoadPrimers()
      {
         PrimerList= new ArrayList();
         CSlkReader x = new CSlkReader();
         if (x.LoadSLK(Directory.GetCurrentDirectory()+"\\primers.slk")){
            x.ParseDataintoPrimers(PrimerList);
         }
      }
      #region Calc Tools
      /// <summary>
      /// List item types for the SLK data. ToString decides the text that list controls show for
      /// each item.
      /// </summary>
      public class POWDER
      {
         public string mfg;
         public string name;
         public override string ToString()
         {
            return name;
         }
      }
      public class BULLET
      {
         public string mfg;
         public string name;
         public string bc;
         public string sd;
         public string weight;
         public string dia;
         public string Text;
         /// <summary>
         /// Numeric form of the diameter, next to the text field dia.
         /// </summary>
         public double ddia;
         public override string ToString()
         {
            return Text;
         }

      }
      public class CASE
      {
         public string mfg;
         public override string ToString()
         {
            return mfg;
         }
      }
      public class PRIMER
      {
         public string mfg;
         public string name;
         public override string ToString()
         {
            return name;
         }
      }
      public struct calDesc
      {
         public string dia;
         public string name;
      }
      #endregion
      #region Tools Button Clicks
      /// <summary>
      /// Each calculator button opens its dialog modally, centred on this form, after setting the
      /// dialog to the current unit mode.
      /// </summary>
      private void BtnCalcBC_Click(object sender, System.EventArgs e)
      {
         CalcBC cb = new CalcBC();
         cb.StartPosition = FormStartPosition.CenterParent;

         cb.SetMetricMode(menu_Metric.Checked);
         cb.ShowDialog();
      }

      private void BtnCalcSD_Click(object sender, System.EventArgs e)
      {
         CalcSD cb = new CalcSD();
         cb.StartPosition = FormStartPosition.CenterParent;
         cb.SetMetricMode(menu_Metric.Checked);
         cb.ShowDialog();
      }

      private void BtnCalcME_Click(object sender, System.EventArgs e)
      {
         CalcME cb = new CalcME();
         cb.StartPosition = FormStartPosition.CenterParent;
         cb.SetMetricMode(menu_Metric.Checked);
         cb.ShowDialog();
      }

      private void BtnCalcRecoil_Click(object sender, System.EventArgs e)
      {
         CalcRecoil cb = new CalcRecoil();
         cb.StartPosition = FormStartPosition.CenterParent;
         cb.SetMetricMode(menu_Metric.Checked);
         cb.ShowDialog();
      }

      private void BtnCalcTKO_Click(object sender, System.EventArgs e)
      {
         CalcTKO cb = new CalcTKO();
         cb.StartPosition = FormStartPosition.CenterParent;
         cb.SetMetricMode(menu_Metric.Checked);
         cb.ShowDialog();
      }
      #endregion

      /// <summary>
      /// Printing is delegated entirely to the database control.
      /// </summary>
      private void OnPrint(object sender, System.EventArgs e)
      {
         mControlDatabase.OnPrint(sender, e);
      }

      private void OnPrintPreview(object sender, System.EventArgs e)
      {
      }
      private void OnPrintSetup(object sender, System.EventArgs e)
      {
      }

      private void printDoc_PrintPage(System.Object sender,
         System.Drawing.Printing.PrintPageEventArgs e)
      {
      }
      private void printFireArmData(System.Drawing.Printing.PrintPageEventArgs e, ControlDatabase.FirearmTreeNode node, 
         bool drawloads)
      {

      }

      private void printLoadData(System.Drawing.Printing.PrintPageEventArgs e, ControlDatabase.LoadTreeNode lnode)
      {

      }
      private void MOATableHeader()
      {
      }

      private void btnCreateShot_Click(object sender, System.EventArgs e)
      {
      }

      #region XML Fields
      /// <summary>
      /// Rebuilds the whole tree and all settings from database.xml, creating an empty file first
      /// if none exists. Firearms, loads, targets and shots are found by probing numbered element
      /// names. A gap in the numbering skips that number but not the ones after it. Tree redraw is
      /// suspended until the end.
      /// </summary>
      private void ReadXML()
      {
         Cursor.Current = Cursors.WaitCursor;
         mControlDatabase.TreeView.BeginUpdate();
         // Clears the tree and adds "Database" as node 0, the LVL_Root node that WriteXML later
         // walks.
         mControlDatabase.TreeView.Nodes.Clear();
         TreeNode root = new TreeNode();
         root.Text = "Database";
         mControlDatabase.TreeView.Nodes.Add(root);
         mControlDatabase.TreeView.Nodes[0].Expand();
         root.SelectedImageIndex = 5;

         string filename = "database.xml";

         XmlDocument xmlDoc = new XmlDocument();
         try
         {
            xmlDoc.Load(filename);
         }
         catch (System.IO.FileNotFoundException e)
         {
            // Writes a document containing only an empty Root element, then reloads it, so
            // everything below sees an empty root.
            XmlTextWriter writer = new XmlTextWriter(filename, System.Text.Encoding.UTF8);

            writer.Formatting = Formatting.Indented;
            writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

            writer.WriteStartElement("Root");

            writer.Close();

            xmlDoc.Load(filename);
         }

         // Null when the file has no Settings element. The position and size blocks swallow the
         // resulting exception, and XmlVarReader checks for a missing section itself.
         XmlNode SettingsRoot = xmlDoc.DocumentElement["Settings"];

         //
         // Window Positions
         //
         try
         {
            // Stored as "x,y". A position outside the virtual screen, including any negative
            // value, is replaced by one that centres the form on the primary monitor.
            string[] Pos = SettingsRoot["WindowPosition"].InnerText.Split(',');
            Point p = new Point(Convert.ToInt32(Pos[0]),Convert.ToInt32(Pos[1]));
            if (p.X < 0 || p.X >= SystemInformation.VirtualScreen.Width
               || p.Y < 0 || p.Y >= SystemInformation.VirtualScreen.Height )
            {
               p = new Point((SystemInformation.PrimaryMonitorSize.Width / 2) -(this.Width/2), 
                  (SystemInformation.PrimaryMonitorSize.Height / 2) - (this.Height/2));
            }
            Location = p;
         }
         catch
         {
         }
         try
         {
            // Stored as "width,height". A missing or malformed value leaves the size that was set
            // in the constructor.
            string[] Siz = SettingsRoot["WindowSize"].InnerText.Split(',');
            Size s = new Size(Convert.ToInt32(Siz[0]),Convert.ToInt32(Siz[1]));
            Size = s;
         }
         catch
         {
         }

         // The overload of XmlVarReader is chosen by the type of the default: false picks the bool
         // reader, 178 the int reader and 1500.0 the double reader. Convert.ToBoolean ignores
         // case, so both "TRUE" and "True" written by WriteXML parse.
         menu_Metric.Checked = XmlVarReader(xmlDoc.DocumentElement, "Settings", "Metric", false);
         mControlDatabase.SetSplitterPanelWidth(XmlVarReader(xmlDoc.DocumentElement, "Settings", "TreeViewWidth", 178));
            
         RangeInc = XmlVarReader(xmlDoc.DocumentElement, "Settings", "RangeIncrements", 25);
         MaxRange = XmlVarReader(xmlDoc.DocumentElement, "Settings", "MaxRange", 1000);

         menu_VersionCheck.Checked = XmlVarReader(xmlDoc.DocumentElement, "Settings", "VersionCheck", true);
         // The stored integer is cast straight to FormWindowState: 0 is Normal, 1 Minimized, 2
         // Maximized.
         WindowState = (System.Windows.Forms.FormWindowState)XmlVarReader(xmlDoc.DocumentElement, "Settings", "WindowState", 0);
         // Default elevation, temperature and angle go to the calculator control, which uses them
         // for new calculations.
         mControlDatabase.mControlBallistics.default_Elevation = XmlVarReader(xmlDoc.DocumentElement, "Settings", "DefElevation", 1500.0);
         mControlDatabase.mControlBallistics.default_Temperature = XmlVarReader(xmlDoc.DocumentElement, "Settings", "DefTemperature", 70.0);
         mControlDatabase.mControlBallistics.default_Angle = XmlVarReader(xmlDoc.DocumentElement, "Settings", "DefAngle", 30.0);

         // Read TARGETINFO
         XmlNode TargetInfoRoot = xmlDoc.DocumentElement["TARGETINFO"];
         int count = XmlVarReader(xmlDoc.DocumentElement, "TARGETINFO", "TARGCOUNT", 0);
         // A TARGCOUNT of 0, or no TARGETINFO at all, seeds six stock target images. Each is
         // centred at 300,300 with scale 1.
         if (count == 0)
         {
            // add some default targets
            ControlTarget.CTargetInfo t = new ControlTarget.CTargetInfo();
            t.name = "target.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
            t = new ControlTarget.CTargetInfo();
            t.name = "target2.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
             t = new ControlTarget.CTargetInfo();
            t.name = "target3.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
             t = new ControlTarget.CTargetInfo();
            t.name = "target4.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
             t = new ControlTarget.CTargetInfo();
            t.name = "target5.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
             t = new ControlTarget.CTargetInfo();
            t.name = "target6.bmp";
            t.CenterX = 300;
            t.CenterY = 300;
            t.ScaleX = 1.0f;
            t.ScaleY = 1.0f;
            mControlDatabase.mControlTarget.mTargetInfo.Add(t);
         }
         else
         {
            // Reads TARG0 through TARG(count - 1). A missing TARG element is skipped.
            for (int i = 0; i < count; i++)
            {
               XmlNode TargNode = TargetInfoRoot["TARG"+i];
               if (TargNode != null)
               {
                  ControlTarget.CTargetInfo t = new ControlTarget.CTargetInfo();
                  t.name = TargNode["Name"].InnerText;
                  t.CenterX = (float)Units.SafeStr2Double(TargNode["CenterX"].InnerText,true);
                  t.CenterY = (float)Units.SafeStr2Double(TargNode["CenterY"].InnerText,true);
                  t.ScaleX = (float)Units.SafeStr2Double(TargNode["ScaleX"].InnerText, true);
                  t.ScaleY = (float)Units.SafeStr2Double(TargNode["ScaleY"].InnerText, true);
                  mControlDatabase.mControlTarget.mTargetInfo.Add(t);
               }
            }
         }

			//FillInBallivars from database
         for(int t = 0; t< 10; t++)
         {
            // Fills the calculator control's ten slots, not this form's BalliVars array.
            XmlNode BallisticsVariablesRoot = xmlDoc.DocumentElement["BalliVars"+t];
            if (BallisticsVariablesRoot != null)
            {
               mControlDatabase.mControlBallistics.BalliVars[t].mName = BallisticsVariablesRoot["Name"].InnerText;
               mControlDatabase.mControlBallistics.BalliVars[t].mBC = Units.SafeStr2Double(BallisticsVariablesRoot["BC"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mVel = Units.SafeStr2Double(BallisticsVariablesRoot["VEL"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mWeight = Units.SafeStr2Double(BallisticsVariablesRoot["WEIGHT"].InnerText,true);
               mControlDatabase.mControlBallistics.BalliVars[t].mAlt = Units.SafeStr2Double(BallisticsVariablesRoot["ALT"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mDist = Units.SafeStr2Double(BallisticsVariablesRoot["ZERO"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mTemp =  Units.SafeStr2Double(BallisticsVariablesRoot["TEMP"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mScope = Units.SafeStr2Double(BallisticsVariablesRoot["SIGHT"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mAngle = Units.SafeStr2Double(BallisticsVariablesRoot["ANGLE"].InnerText, true);
               mControlDatabase.mControlBallistics.BalliVars[t].mColor = Int32.Parse(BallisticsVariablesRoot["COLOR"].InnerText);
            }
         }


         // iterate over firearms
         for (int i = 0; i < 1000; i++)
         {
            XmlNode FirearmRoot1 = xmlDoc.DocumentElement["Firearm"+i];
            if (FirearmRoot1 != null)
            {
               // Placeholder text. It is replaced by mDrawName once the fields are read.
               ControlDatabase.FirearmTreeNode fnode = new ControlDatabase.FirearmTreeNode(" ");
               fnode.mWeaponData = new ChooseRifle.rifle();
               fnode.mWeaponData.mDiameter = FirearmRoot1["Diameter"].InnerText;
               fnode.mWeaponData.mName = FirearmRoot1["Name"].InnerText;

               fnode.mWeaponData.mCaliber = FirearmRoot1["Caliber"].InnerText;
               fnode.mWeaponData.mModel = FirearmRoot1["Model"].InnerText;
               fnode.mWeaponData.mDate = FirearmRoot1["Date"].InnerText;
               fnode.mWeaponData.mPrice = FirearmRoot1["Price"].InnerText;
               fnode.mWeaponData.mSerial = FirearmRoot1["Serial"].InnerText;
               fnode.mWeaponData.mGrade = FirearmRoot1["Grade"].InnerText;
               fnode.mWeaponData.mAction = FirearmRoot1["Action"].InnerText;
               fnode.mWeaponData.mStyle = FirearmRoot1["Style"].InnerText;
               fnode.mWeaponData.mMfg = FirearmRoot1["Mfg"].InnerText;
               fnode.mWeaponData.mScopeMfg = FirearmRoot1["ScopeMfg"].InnerText;
               fnode.mWeaponData.mScopeDate = FirearmRoot1["ScopeDate"].InnerText;
               fnode.mWeaponData.mScopePrice = FirearmRoot1["ScopePrice"].InnerText;
               fnode.mWeaponData.mScopeSerial = FirearmRoot1["ScopeSerial"].InnerText;
               fnode.mWeaponData.mScopeModel = FirearmRoot1["ScopeModel"].InnerText;
               fnode.mWeaponData.mScopeHeight = FirearmRoot1["ScopeHeight"].InnerText;
               fnode.mWeaponData.mFirearmType = FirearmRoot1["Type"].InnerText;
               fnode.mWeaponData.mComments = FirearmRoot1["Comments"].InnerText;
               fnode.mWeaponData.mDrawName = FirearmRoot1["Name"].InnerText;

               fnode.Text = fnode.mWeaponData.mDrawName;
               double diameter = Units.SafeStr2Double(fnode.mWeaponData.mDiameter, false);
               // A diameter of 0 or above 1.0 is treated as bad and looked up from the caliber
               // name instead. For example, "30" is above 1.0, so the caliber lookup replaces it.
               if (diameter == 0 || diameter > 1.0)
               {
                  // diameter lookup by caliber name
                  string dia = mControlDatabase.mControlLoad.LookupDiaByName(fnode.mWeaponData.mCaliber);
                  // If the lookup also fails, the user is warned and the firearm, with all its
                  // loads, is left out of the tree.
                  if (dia == "")
                  {
                     
                     MessageBox.Show("A problem was detected with the following firearm\n" + "The diameter appears to be 0, contact PelbeVan.example\nfor help resolving this\n\n " +
                        fnode.mWeaponData.mCaliber, "Load Warning",
                        MessageBoxButtons.OK);

                     continue;
                  }
                  fnode.mWeaponData.mDiameter = dia;
               }

               // Each saved Selected flag reassigns SelectedNode, so the last flagged node read
               // wins.
               if (FirearmRoot1["Selected"].InnerText == "Yes")
                   mControlDatabase.TreeView.SelectedNode = fnode;
               mControlDatabase.InsertFirearmIntoTree(fnode, false);

               // loads
               for (int i2 = 0; i2 < 1000; i2++)
               {
                  XmlNode LoadRoot1 = FirearmRoot1["Load"+i2];
                  if (LoadRoot1 != null)
                  {
                     ControlDatabase.LoadTreeNode lnode = new ControlDatabase.LoadTreeNode();
                     // A load missing any required child element throws here. The catch drops that
                     // load and skips its targets.
                     try
                     {
                     lnode.mName = LoadRoot1["Name"].InnerText;
                     lnode.mLotNum = LoadRoot1["LotNum"].InnerText;

                     // Convert NaN's from ParseSLK
                     if (LoadRoot1["Velocity"].InnerText == "NaN")
                        lnode.mVelocity = "";
                     else
                        lnode.mVelocity = LoadRoot1["Velocity"].InnerText;

                     lnode.mDateLoaded = LoadRoot1["DateLoaded"].InnerText;
                     lnode.mDescription = LoadRoot1["Description"].InnerText;
                     lnode.mBulletMfg = LoadRoot1["BulletMfg"].InnerText;
                     lnode.mBulletType = LoadRoot1["BulletType"].InnerText;
                     lnode.mBulletCoating = LoadRoot1["BulletCoating"].InnerText;
                     lnode.mBulletWeight = LoadRoot1["BulletWeight"].InnerText;
                     lnode.mBC = LoadRoot1["BulletBC"].InnerText;
                     lnode.mPowderMfg = LoadRoot1["PowderMfg"].InnerText;
                     lnode.mPowderType = LoadRoot1["PowderType"].InnerText;
                     lnode.mPowderAmount = LoadRoot1["PowderAmount"].InnerText;
                     lnode.mPowderLOT = LoadRoot1["PowderLOT"].InnerText;
                     lnode.mPrimerMfg = LoadRoot1["PrimerMfg"].InnerText;
                     lnode.mPrimerType = LoadRoot1["PrimerType"].InnerText;
                     lnode.mPrimerLOT = LoadRoot1["PrimerLOT"].InnerText;
                     lnode.mCaseMfg = LoadRoot1["CaseType"].InnerText;
                     lnode.mCaseWeight = LoadRoot1["CaseWeight"].InnerText;
                     lnode.mCOL = LoadRoot1["COL"].InnerText;
                     // CompCOL is optional, and a missing element becomes "".
                     try
                     {
                        lnode.mCompCOL = LoadRoot1["CompCOL"].InnerText;
                     }
                     catch
                     {
                        lnode.mCompCOL = "";
                     }
                     lnode.mCrimp = LoadRoot1["Crimp"].InnerText;

                     lnode.Text = lnode.mName;

                     if (LoadRoot1["Selected"].InnerText == "Yes")
                        mControlDatabase.TreeView.SelectedNode = lnode;
                     fnode.Nodes.Add(lnode);
                     lnode.ImageIndex = 2;
                     lnode.SelectedImageIndex = 2;
                     }
                     catch
                     {
                        continue;
                     }


                     // now add targets (shots/RoundCounts)

                        for (int t = 0; t < 1000; t++)
                     {
                        // Each load may hold Target0 to Target999.
                        XmlNode TargetRoot1 = LoadRoot1["Target"+t];
                        if (TargetRoot1 != null)
                        {
                           ControlDatabase.TargetTreeNode tnode = new ControlDatabase.TargetTreeNode();
                           tnode.mDate =  TargetRoot1["Date"].InnerText;
                           tnode.mWind = Units.SafeStr2Double(TargetRoot1["Wind"].InnerText, true);
                           tnode.mTargDist = Units.SafeStr2Double(TargetRoot1["TargDist"].InnerText, true);
                           tnode.mTemperature = Units.SafeStr2Double(TargetRoot1["Temperature"].InnerText, true);
                           tnode.mGroupSize = Units.SafeStr2Double(TargetRoot1["Groupsize"].InnerText, true);
                           tnode.mElevation = Units.SafeStr2Double(TargetRoot1["Elevation"].InnerText, true);
                           // TargName is optional. If the named image is not in the current
                           // directory, "Target.bmp" is used instead. If the element is missing,
                           // the node keeps its own default.
                           try
                           {
                              tnode.mTargetName = TargetRoot1["TargName"].InnerText;
                              if (File.Exists(Directory.GetCurrentDirectory()+"\\"+tnode.mTargetName) == false)
                                 tnode.mTargetName = "Target.bmp";
                           }
                           catch
                           {}
                           tnode.mNotes = TargetRoot1["Notes"].InnerText;
                           tnode.mName = TargetRoot1["Name"].InnerText;
                           tnode.Text = tnode.mName;

                           if (TargetRoot1["Selected"].InnerText == "Yes")
                              mControlDatabase.TreeView.SelectedNode = tnode;

                           double sums =0;
                           double sumt =0;
                           // Only Shot0 to Shot99 are read for each target.
                           for (int s = 0; s < 100; s++)
                           {

												string shot = String.Format("Shot{0}", s);
                              XmlNode ShotsRoot1 = TargetRoot1[shot];
                              if (ShotsRoot1 != null)
                              {
                                 ControlTarget.SHOT sh = new ControlTarget.SHOT();
                                 sh.mVelocity = Units.SafeStr2Double(ShotsRoot1["Velocity"].InnerText, true);
                                 sh.mX = Units.SafeStr2Double(ShotsRoot1["XPos"].InnerText, true);
                                 sh.mY = Units.SafeStr2Double(ShotsRoot1["YPos"].InnerText, true);

                                 // Colour defaults to white and Active defaults to true. Both
                                 // elements are optional, and the catches keep the defaults when
                                 // they are absent. Only the exact text "TRUE" reads as active.
                                 sh.mColor = Color.White;
                                 try
                                 {
                                    if (ShotsRoot1["Color"].InnerText != null)
                                       sh.mColor = ControlTarget.ResolveColor(ShotsRoot1["Color"].InnerText);
                                 }
                                 catch
                                 {}
                                 
                                 sh.mActive = true;
                                 try
                                 {
                                    if (ShotsRoot1["Active"].InnerText != null)
                                       sh.mActive = (ShotsRoot1["Active"].InnerText == "TRUE");
                                 }
                                 catch
                                 { }
  
                                 tnode.mShotString.Add(sh);
                                 sums += sh.mVelocity;
                                 sumt += 1;
                              }
                           }
                           // Average velocity over the shots read. For example, 2800, 2810 and
                           // 2790 give 2800. A target with no shots keeps its existing mAvVel.
                           if (sumt > 0) tnode.mAvVel = sums/sumt;

                           lnode.Nodes.Add(tnode);
                           tnode.ImageIndex = 3;
                           tnode.SelectedImageIndex = 3;
                        }
                     }
                  }

               }
            }
         }
         mControlDatabase.TreeView.EndUpdate();

         Cursor.Current = Cursors.Default;
      }

      /// <summary>
      /// Each XmlVarReader overload returns its default when the section or value element is
      /// missing. Otherwise it parses the element text, and a parse failure throws out to the
      /// caller. The int overload also accepts a null root.
      /// </summary>
      private string XmlVarReader(XmlNode root, string section, string value, string defaultval)
      {
         XmlNode sect = root[section];
         if (sect == null || sect[value] == null)
            return Convert.ToString(defaultval);
         return sect[value].InnerText;
      }
      private Boolean XmlVarReader(XmlNode root, string section, string value, Boolean defaultval)
      {
         XmlNode sect = root[section];
         if (sect == null || sect[value] == null)
            return Convert.ToBoolean(defaultval);
         return Convert.ToBoolean(sect[value].InnerText);
      }
      private float XmlVarReader(XmlNode root, string section, string value, float defaultval)
      {
         XmlNode sect = root[section];
         if (sect == null || sect[value] == null)
            return defaultval;
         return float.Parse(sect[value].InnerText);
      }
      private double XmlVarReader(XmlNode root, string section, string value, double defaultval)
      {
         XmlNode sect = root[section];
         if (sect == null || sect[value] == null)
            return defaultval;
         return Convert.ToDouble(sect[value].InnerText);
      }

      private int XmlVarReader(XmlNode root, string section, string value, int defaultval)
      {
         if (root == null)
            return defaultval;
         XmlNode sect = root[section];
         if (sect == null || sect[value] == null)
            return defaultval;
         return Int32.Parse(sect[value].InnerText);
      }

      /// <summary>
      /// Rebuilds database.xml from scratch. It loads or creates the file, clears the root, appends
      /// settings, target images, the ten calculator slots and the firearm, load, target and shot
      /// tree in the element names ReadXML probes, then saves and reloads the file to check it. Any
      /// exception is shown through WriteError.
      /// </summary>
      private void WriteXML()
      {
         try
         {
            string filename = "database.xml";

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
               xmlDoc.Load(filename);
            }
            catch (System.IO.FileNotFoundException e)
            {
               XmlTextWriter writer = new XmlTextWriter(filename, System.Text.Encoding.UTF8);

               writer.Formatting = Formatting.Indented;
               writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

               writer.WriteStartElement("Root");

               writer.Close();

               xmlDoc.Load(filename);
            }

            XmlNode root = xmlDoc.DocumentElement;
            // Removes every child and attribute of Root, so nothing from the old file survives.
            root.RemoveAll();

            // Settings
            XmlElement OptionElement= xmlDoc.CreateElement("Settings");
            // The values written here are the ones ReadXML reads back, and in the same formats.
            AddXMLElement(xmlDoc, OptionElement, "WindowPosition",Location.X.ToString()+","+Location.Y.ToString());
            AddXMLElement(xmlDoc, OptionElement, "WindowSize",Size.Width.ToString()+","+Size.Height.ToString());
            AddXMLElement(xmlDoc, OptionElement, "WindowState", ((int)WindowState).ToString());
            AddXMLElement(xmlDoc, OptionElement, "Metric", (menu_Metric.Checked ? "TRUE" : "FALSE"));
            AddXMLElement(xmlDoc, OptionElement, "Mode", (mControlDatabase.GetMode() ? "Ballistics" : "Database"));
            AddXMLElement(xmlDoc, OptionElement, "RangeIncrements", RangeInc.ToString());
            AddXMLElement(xmlDoc, OptionElement, "MaxRange", MaxRange.ToString());
            AddXMLElement(xmlDoc, OptionElement, "TreeViewWidth", mControlDatabase.GetSplitterPanelWidth().ToString());
            AddXMLElement(xmlDoc, OptionElement, "VersionCheck", (menu_VersionCheck.Checked).ToString());
            AddXMLElement(xmlDoc, OptionElement, "DefElevation", mControlDatabase.mControlBallistics.GetDefElev().ToString());
            AddXMLElement(xmlDoc, OptionElement, "DefTemperature", mControlDatabase.mControlBallistics.GetDefTemp().ToString());
            AddXMLElement(xmlDoc, OptionElement, "DefAngle", mControlDatabase.mControlBallistics.GetDefAngle().ToString());

            root.AppendChild(OptionElement);

            XmlElement ti = xmlDoc.CreateElement("TARGETINFO");            
            // The count is written before the TARG elements, and ReadXML reads exactly that many.
            AddXMLElement(xmlDoc, ti, "TARGCOUNT", mControlDatabase.mControlTarget.mTargetInfo.Count.ToString());
            for (int i = 0; i < mControlDatabase.mControlTarget.mTargetInfo.Count; i++)
            {
               XmlElement targ = xmlDoc.CreateElement("TARG"+i);
               ControlTarget.CTargetInfo s = mControlDatabase.mControlTarget.mTargetInfo[i] as ControlTarget.CTargetInfo;
               AddXMLElement(xmlDoc, targ, "Name", s.name);
               AddXMLElement(xmlDoc, targ, "CenterX", s.CenterX.ToString());
               AddXMLElement(xmlDoc, targ, "CenterY", s.CenterY.ToString());
               AddXMLElement(xmlDoc, targ, "ScaleX", s.ScaleX.ToString());
               AddXMLElement(xmlDoc, targ, "ScaleY", s.ScaleY.ToString());
               ti.AppendChild(targ);
            }
            root.AppendChild(ti);

            // Always writes all ten calculator slots, filled or not.
            for(int t = 0; t < 10; t++)
            {
               XmlElement BallisticsVariablesElement= xmlDoc.CreateElement("BalliVars"+t.ToString());

               AddXMLElement(xmlDoc, BallisticsVariablesElement, "Name", mControlDatabase.mControlBallistics.BalliVars[t].mName);
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "BC", mControlDatabase.mControlBallistics.BalliVars[t].mBC.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "VEL", mControlDatabase.mControlBallistics.BalliVars[t].mVel.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "WEIGHT", mControlDatabase.mControlBallistics.BalliVars[t].mWeight.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "ALT", mControlDatabase.mControlBallistics.BalliVars[t].mAlt.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "ZERO", mControlDatabase.mControlBallistics.BalliVars[t].mDist.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "TEMP", mControlDatabase.mControlBallistics.BalliVars[t].mTemp.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "SIGHT", mControlDatabase.mControlBallistics.BalliVars[t].mScope.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "ANGLE", mControlDatabase.mControlBallistics.BalliVars[t].mAngle.ToString());
               AddXMLElement(xmlDoc, BallisticsVariablesElement, "COLOR", mControlDatabase.mControlBallistics.BalliVars[t].mColor.ToString());

               root.AppendChild(BallisticsVariablesElement);
            }


            // Keeps the FirearmN numbering continuous. Each child of the root is treated as a
            // grouping node and each of its children as a firearm, so the numbering flattens the
            // groups, and ReadXML leaves their placement to InsertFirearmIntoTree.
            int cnttotal=0;
            // Iterate over every firearm
				for (int j = 0; j<mControlDatabase.TreeView.Nodes[LVL_Root].Nodes.Count;j++)
				{
					TreeNode tnode = mControlDatabase.TreeView.Nodes[LVL_Root].Nodes[j];
               for(int k = 0; k < tnode.Nodes.Count; k++)
               {
                  XmlElement FirearmsElement = xmlDoc.CreateElement("Firearm"+cnttotal);
                  cnttotal++;

                  ControlDatabase.FirearmTreeNode fnode = tnode.Nodes[k] as ControlDatabase.FirearmTreeNode;
                  AddXMLElement(xmlDoc, FirearmsElement, "Caliber", fnode.mWeaponData.mCaliber);
						AddXMLElement(xmlDoc, FirearmsElement, "Diameter", fnode.mWeaponData.mDiameter);
						AddXMLElement(xmlDoc, FirearmsElement, "Name", fnode.mWeaponData.mName);
						AddXMLElement(xmlDoc, FirearmsElement, "Type", fnode.mWeaponData.mFirearmType);
						AddXMLElement(xmlDoc, FirearmsElement, "Mfg", fnode.mWeaponData.mMfg);
						AddXMLElement(xmlDoc, FirearmsElement, "Model", fnode.mWeaponData.mModel);
						AddXMLElement(xmlDoc, FirearmsElement, "Action", fnode.mWeaponData.mAction);
						AddXMLElement(xmlDoc, FirearmsElement, "Style", fnode.mWeaponData.mStyle);
						AddXMLElement(xmlDoc, FirearmsElement, "Serial", fnode.mWeaponData.mSerial);
						AddXMLElement(xmlDoc, FirearmsElement, "Date", fnode.mWeaponData.mDate);
						AddXMLElement(xmlDoc, FirearmsElement, "Price", fnode.mWeaponData.mPrice);
						AddXMLElement(xmlDoc, FirearmsElement, "Grade", fnode.mWeaponData.mGrade);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopeMfg", fnode.mWeaponData.mScopeMfg);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopeDate", fnode.mWeaponData.mScopeDate);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopePrice", fnode.mWeaponData.mScopePrice);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopeSerial", fnode.mWeaponData.mScopeSerial);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopeModel", fnode.mWeaponData.mScopeModel);
						AddXMLElement(xmlDoc, FirearmsElement, "ScopeHeight", fnode.mWeaponData.mScopeHeight);
						AddXMLElement(xmlDoc, FirearmsElement, "Comments", fnode.mWeaponData.mComments);
                  // Records whether this node is the current selection, so ReadXML can restore it.
                  AddXMLElement(xmlDoc, FirearmsElement, "Selected", (fnode == mControlDatabase.TreeView.SelectedNode ? "Yes" : "No"));

						//Insert all of the loads here 
						for (int m = 0; m<fnode.Nodes.Count;m++)
						{
							ControlDatabase.LoadTreeNode lnodetemp = fnode.Nodes[m] as ControlDatabase.LoadTreeNode;
							// Load numbering restarts at 0 for each firearm.
							XmlElement LoadsElement = xmlDoc.CreateElement("Load"+m);
							AddXMLElement(xmlDoc, LoadsElement, "Name", lnodetemp.mName);
							AddXMLElement(xmlDoc, LoadsElement, "LotNum", lnodetemp.mLotNum);
							AddXMLElement(xmlDoc, LoadsElement, "Velocity", lnodetemp.mVelocity);
							AddXMLElement(xmlDoc, LoadsElement, "DateLoaded", lnodetemp.mDateLoaded);
							AddXMLElement(xmlDoc, LoadsElement, "Description", lnodetemp.mDescription);
							AddXMLElement(xmlDoc, LoadsElement, "BulletMfg", lnodetemp.mBulletMfg);
							AddXMLElement(xmlDoc, LoadsElement, "BulletType", lnodetemp.mBulletType);
							AddXMLElement(xmlDoc, LoadsElement, "BulletCoating", lnodetemp.mBulletCoating);
							AddXMLElement(xmlDoc, LoadsElement, "BulletWeight", lnodetemp.mBulletWeight);
							AddXMLElement(xmlDoc, LoadsElement, "BulletBC", lnodetemp.mBC);
							AddXMLElement(xmlDoc, LoadsElement, "PowderMfg", lnodetemp.mPowderMfg);
							AddXMLElement(xmlDoc, LoadsElement, "PowderType", lnodetemp.mPowderType);
							AddXMLElement(xmlDoc, LoadsElement, "PowderAmount", lnodetemp.mPowderAmount);
							AddXMLElement(xmlDoc, LoadsElement, "PowderLOT", lnodetemp.mPowderLOT);
							AddXMLElement(xmlDoc, LoadsElement, "PrimerMfg", lnodetemp.mPrimerMfg);
							AddXMLElement(xmlDoc, LoadsElement, "PrimerType", lnodetemp.mPrimerType);
							AddXMLElement(xmlDoc, LoadsElement, "PrimerLOT", lnodetemp.mPrimerLOT);
							AddXMLElement(xmlDoc, LoadsElement, "CaseType", lnodetemp.mCaseMfg);
							AddXMLElement(xmlDoc, LoadsElement, "CaseWeight", lnodetemp.mCaseWeight);
							AddXMLElement(xmlDoc, LoadsElement, "COL", lnodetemp.mCOL);
							AddXMLElement(xmlDoc, LoadsElement, "CompCOL", lnodetemp.mCompCOL);
							AddXMLElement(xmlDoc, LoadsElement, "Crimp",lnodetemp.mCrimp);
                     AddXMLElement(xmlDoc, LoadsElement, "Selected", (lnodetemp == mControlDatabase.TreeView.SelectedNode ? "Yes" : "No"));
						
							//Insert all of the Targets (on the loads) here 
                     for (int l = 0; l < lnodetemp.Nodes.Count; l++)
							{
								ControlDatabase.TargetTreeNode tgtnodetemp = lnodetemp.Nodes[l] as ControlDatabase.TargetTreeNode;
								XmlElement TargetsElement = xmlDoc.CreateElement("Target"+l);
								AddXMLElement(xmlDoc, TargetsElement, "Name", tgtnodetemp.mName);
								AddXMLElement(xmlDoc, TargetsElement, "Date", tgtnodetemp.mDate);
								// The target's getter methods supply the text written for these
								// fields.
								AddXMLElement(xmlDoc, TargetsElement, "Wind", tgtnodetemp.GetWind());
								AddXMLElement(xmlDoc, TargetsElement, "TargDist", tgtnodetemp.GetTargDist());
								AddXMLElement(xmlDoc, TargetsElement, "Temperature", tgtnodetemp.GetTemp());
								AddXMLElement(xmlDoc, TargetsElement, "Elevation", tgtnodetemp.GetElev());
								AddXMLElement(xmlDoc, TargetsElement, "Groupsize", tgtnodetemp.GetGroup());
								AddXMLElement(xmlDoc, TargetsElement, "Notes", tgtnodetemp.GetNotes());
                        AddXMLElement(xmlDoc, TargetsElement, "Selected", (tgtnodetemp == mControlDatabase.TreeView.SelectedNode ?  "Yes" : "No"));
                        AddXMLElement(xmlDoc, TargetsElement, "TargName", tgtnodetemp.mTargetName);
                        // VARIABLE LENGTH
                        for(int xx = 0; xx < tgtnodetemp.mShotString.Count; xx ++)
                        {
                           ControlTarget.SHOT s = (ControlTarget.SHOT)tgtnodetemp.mShotString[xx];
									XmlElement ShotsElement = xmlDoc.CreateElement("Shot"+xx);
									AddXMLElement(xmlDoc, ShotsElement, "Velocity", s.mVelocity.ToString());
									AddXMLElement(xmlDoc, ShotsElement, "XPos", s.mX.ToString());
									AddXMLElement(xmlDoc, ShotsElement, "YPos", s.mY.ToString());
               AddXMLElement(xmlDoc, ShotsElement, "Active", (s.mActive == true ? "TRUE" : "FALSE"));

                        // Color.ToString gives "Color [Name]". Removing the first 7 characters and
                        // the last one leaves the name. For example, "Color [White]" has 13
                        // characters, and Substring(7, 5) gives "White". ReadXML turns this back
                        // into a colour through ControlTarget.ResolveColor.
                        string colorText = s.mColor.ToString();
                        string sub = colorText.Substring(7, (colorText.Length -8));
									AddXMLElement(xmlDoc, ShotsElement, "Color", sub);
									TargetsElement.AppendChild(ShotsElement);
                        }
						

                     LoadsElement.AppendChild(TargetsElement);
						

							}
							FirearmsElement.AppendChild(LoadsElement);
						}

						root.AppendChild(FirearmsElement);
               }


				}
            // Saves and then reloads to confirm the file can be read. Only FileNotFoundException
            // offers a retry, which reruns the whole method. Other errors reach the outer catch.
            xmlDoc.Save(filename);
            try
            {
               xmlDoc.Load(filename);
            }
            catch (System.IO.FileNotFoundException e)
            {
               if (MessageBox.Show(filename + " seems corrupt! Retry saving?",
                  "File Write ERROR",
                  MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                  WriteXML();
            }

         }
         catch (Exception e)
         {
            WriteError(e.ToString());
         }
      }
      /// <summary>
      /// Appends &lt;param1&gt;param2&lt;/param1&gt; to element. CreateTextNode stores the raw
      /// text, and escaping of characters such as &lt; and &amp; happens when the document is
      /// saved.
      /// </summary>
      private void AddXMLElement(XmlDocument xmlDoc, XmlElement element, String param1, String param2 )
		{
			XmlElement myElement;
			XmlText myText;
			myElement = xmlDoc.CreateElement(param1);
			myText = xmlDoc.CreateTextNode(param2);
			myElement.AppendChild(myText);
			element.AppendChild(myElement);
		}

      #region RMS
      /// <summary>
      /// Shows the full exception text in a message box titled as a write error.
      /// </summary>
      private void WriteError(string str)
      {
         MessageBox.Show(str, "File Write ERROR");
      }

      #endregion
      #endregion

				#region Stress Test Routines
		/// <summary>
		/// Replaces the tree with synthetic data: 25 firearms, each with 25 loads, each load with
		/// 25 targets of 20 shots. That is 15,625 target nodes and 312,500 shots. It also resets
		/// the range and default settings to fixed values.
		/// </summary>
		private void STRESS_POPULATE()
      {
         mControlDatabase.TreeView.BeginUpdate();
         mControlDatabase.TreeView.Nodes.Clear();
         TreeNode root = new TreeNode();
         root.Text = "Database";
         mControlDatabase.TreeView.Nodes.Add(root);
         mControlDatabase.TreeView.Nodes[0].Expand();
         root.SelectedImageIndex = 5;


         // Settings Like Registry
         menu_Metric.Checked = false;
            mControlDatabase.SetSplitterPanelWidth(178);
            RangeInc = 25;
            MaxRange = 1000;
            menu_VersionCheck.Checked = true;

            WindowState = FormWindowState.Normal;
            mControlDatabase.mControlBallistics.default_Elevation = 1500.0;
            mControlDatabase.mControlBallistics.default_Temperature = 70;
            mControlDatabase.mControlBallistics.default_Angle = 30;


            int maxFirearms = 25;
            int maxLoads = 25;
            int maxTargets = 25;
            int maxStrings = 20;
            // iterate over firearms
            for (int i = 0; i < maxFirearms; i++)
            {
               ControlDatabase.FirearmTreeNode fnode = new ControlDatabase.FirearmTreeNode("Firearm"+i);
               fnode.mWeaponData = new ChooseRifle.rifle();
               fnode.mWeaponData.mDiameter = i.ToString();
               fnode.mWeaponData.mName = "Firearm"+i.ToString();
               fnode.mWeaponData.mCaliber = "firearm"+i.ToString();
               fnode.mWeaponData.mModel = "Model"+i.ToString();
               fnode.mWeaponData.mDate = "Date"+i.ToString();
               fnode.mWeaponData.mPrice = "Price"+i.ToString();
               fnode.mWeaponData.mSerial = "Serial"+i.ToString();
               fnode.mWeaponData.mGrade =  "Grade"+i.ToString();
               fnode.mWeaponData.mAction =  "Action"+i.ToString();
               fnode.mWeaponData.mStyle =  "Style"+i.ToString();
               fnode.mWeaponData.mMfg =  "Mfg"+i.ToString();
               fnode.mWeaponData.mScopeMfg =  "ScopeMfg"+i.ToString();
               fnode.mWeaponData.mScopeDate =  "ScopeDate"+i.ToString();
               fnode.mWeaponData.mScopePrice =  "ScopePrice"+i.ToString();
               fnode.mWeaponData.mScopeSerial =  "ScopeSerial"+i.ToString();
               fnode.mWeaponData.mScopeModel =  "ScopeModel"+i.ToString();
               fnode.mWeaponData.mScopeHeight =  "ScopeHeight"+i.ToString();
               fnode.mWeaponData.mFirearmType =  "Type"+i.ToString();
               fnode.mWeaponData.mComments =  "Comments"+i.ToString();
               fnode.mWeaponData.mDrawName =  "Name"+i.ToString();

   
               fnode.Text = fnode.mWeaponData.mDrawName;
               double dia = Units.SafeStr2Double(fnode.mWeaponData.mDiameter, false);
               // Divides the index by 25 so each diameter stays below the 1.0 limit that ReadXML
               // checks. For example, firearm 10 gets 0.4.
               dia /= maxFirearms;
               fnode.mWeaponData.mDiameter = dia.ToString();
               mControlDatabase.InsertFirearmIntoTree(fnode, false);

               // loads
               for (int j = 0; j < maxLoads; j++)
               {
                  ControlDatabase.LoadTreeNode lnode = new ControlDatabase.LoadTreeNode();
                  lnode.mName =  "Name"+j.ToString();
                  lnode.mLotNum = "LotNum"+j.ToString();
                  lnode.mVelocity = "Velocity"+j.ToString();
                  lnode.mDateLoaded =   "DateLoaded"+j.ToString();
                  lnode.mDescription =  "Description"+j.ToString();
                  lnode.mBulletMfg = "BulletMfg"+j.ToString();
                  lnode.mBulletType = "BulletType"+j.ToString();
                  lnode.mBulletCoating = "BulletCoating"+j.ToString();
                  lnode.mBulletWeight = "BulletWeight"+j.ToString();
                  lnode.mBC =   "BulletBC"+j.ToString();
                  lnode.mPowderMfg =  "PowderMfg"+j.ToString();
                  lnode.mPowderType =  "PowderType"+j.ToString();
                  lnode.mPowderAmount = "PowderAmount"+j.ToString();
                  lnode.mPowderLOT =  "PowderLOT"+j.ToString();
                  lnode.mPrimerMfg =  "PrimerMfg"+j.ToString();
                  lnode.mPrimerType =  "PrimerType"+j.ToString();
                  lnode.mPrimerLOT =  "PrimerLOT"+j.ToString();
                  lnode.mCaseMfg =  "CaseType"+j.ToString();
                  lnode.mCaseWeight =  "CaseWeight"+j.ToString();
                  lnode.mCOL =  "COL"+j.ToString();
                  lnode.mCompCOL =  "CompCOL"+j.ToString();
                  lnode.mCrimp =  "Crimp"+j.ToString();
                  lnode.Text = lnode.mName;
                  fnode.Nodes.Add(lnode);
                  lnode.ImageIndex = 2;
                  lnode.SelectedImageIndex = 2;

                  // now add targets
                  for (int k = 0; k < maxTargets; k++)
                  {

                     ControlDatabase.TargetTreeNode tnode = new ControlDatabase.TargetTreeNode();
                     tnode.mDate =   "Date"+k.ToString();
                     tnode.mWind = 0;
                     tnode.mTargDist = 0;
                     tnode.mTemperature = 0;
                     tnode.mGroupSize = 0;
                     tnode.mElevation =  0;
                     tnode.mTargetName = "Target.bmp";
                     tnode.mNotes =   "Notes"+k.ToString();
                     tnode.mName =  "Name"+k.ToString();
                     tnode.Text = tnode.mName;

                     // Variable length
                     for (int s = 0; s < maxStrings; s++)
                     {
                        ControlTarget.SHOT sh = new ControlTarget.SHOT();
                        sh.mVelocity = s;
                        sh.mX = s/maxTargets;
                        sh.mY = s/maxTargets;
                        sh.mColor = Color.White;
                        tnode.mShotString.Add(sh);
                     }
                     lnode.Nodes.Add(tnode);
                     tnode.ImageIndex = 3;
                     tnode.SelectedImageIndex = 3;
                  }
               }
            }
         mControlDatabase.TreeView.EndUpdate();

         Cursor.Current = Cursors.Default;
      }
		#endregion

      /// <summary>
      /// FlushChanges runs first so that edits still held in the database control reach the tree
      /// nodes before WriteXML serialises them. The save menu item and Ctrl+S also call this
      /// handler, passing null for e, which it never reads.
      /// </summary>
      private void CPointBlank_FormClosing(object sender, FormClosingEventArgs e)
      {
         mControlDatabase.FlushChanges();
         WriteXML();
      }

      /// <summary>
      /// Saves by reusing the closing handler, without closing the form.
      /// </summary>
      private void menuItem9_Click(object sender, EventArgs e)
      {
         CPointBlank_FormClosing(sender, null);
         Console.WriteLine("saving");
      }

      /// <summary>
      /// Toggles the update check. WriteXML saves the flag, and checkVersion reads it at the next
      /// startup.
      /// </summary>
      private void menuItem10_Click(object sender, EventArgs e)
      {
         if (menu_VersionCheck.Checked)
         {
            menu_VersionCheck.Checked = false;
         }
         else
         {
            menu_VersionCheck.Checked = true;
         }
      }

      /// <summary>
      /// Prompts for the default elevation in the units currently shown. The stored value goes
      /// through ConvertFt_M for display and ConvertM_Ft on the way back, so it is always kept in
      /// the non-metric unit. The range passed to the form is -100 to 20000 in the units shown. The
      /// menu caption shows the stored value, rounded by Convert.ToInt32 to the nearest integer,
      /// with halves going to even.
      /// </summary>
      private void menuItem11_Click(object sender, EventArgs e)
      {
         UnitQueryForm ufm = new UnitQueryForm();
         ufm.SetWindowName("Default Elevation");
         ufm.SetLabelName("Enter Default Elevation");
         ufm.SetRanges(-100, 20000);
         ufm.SetValue(mControlDatabase.mControlBallistics.GetDefElev().ToString());
         if (menu_Metric.Checked)
         {
            ufm.SetValue(Units.ConvertFt_M(mControlDatabase.mControlBallistics.default_Elevation).ToString());
         }

         ufm.ShowDialog();
         if (ufm.IsValid())
         {
            mControlDatabase.mControlBallistics.default_Elevation = ufm.GetVal();
            if (menu_Metric.Checked)
            {
               mControlDatabase.mControlBallistics.default_Elevation = Units.ConvertM_Ft(mControlDatabase.mControlBallistics.default_Elevation);
            }
            MenuItem mi = sender as MenuItem;
            (sender as MenuItem).Text = "Default Elevation - "+Convert.ToInt32(mControlDatabase.mControlBallistics.default_Elevation).ToString();
            Console.WriteLine(mi.Text);
         }
      }

      /// <summary>
      /// Same flow as the elevation prompt, with ConvertF_C for display and ConvertC_F to store.
      /// The accepted range is -60 to 120.
      /// </summary>
      private void menuItem12_Click(object sender, EventArgs e)
      {
         UnitQueryForm ufm = new UnitQueryForm();
         ufm.SetWindowName("Default Temperature");
         ufm.SetLabelName("Enter Default Temperature");
         ufm.SetRanges(-60, 120);
         ufm.SetValue(mControlDatabase.mControlBallistics.GetDefTemp().ToString());
         if (menu_Metric.Checked)
         {
            ufm.SetValue(Units.ConvertF_C(mControlDatabase.mControlBallistics.default_Temperature).ToString());
         }
         ufm.ShowDialog();
         if (ufm.IsValid())
         {
            mControlDatabase.mControlBallistics.default_Temperature = ufm.GetVal();
            if (menu_Metric.Checked)
            {
               mControlDatabase.mControlBallistics.default_Temperature = Units.ConvertC_F(mControlDatabase.mControlBallistics.default_Temperature);
            }
            MenuItem mi = sender as MenuItem;
            (sender as MenuItem).Text = "Default Temperature - "+Convert.ToInt32(mControlDatabase.mControlBallistics.default_Temperature).ToString();
            Console.WriteLine(mi.Text);
         }
      }
      /// <summary>
      /// Angles are stored as entered, with no unit conversion. The accepted range is -60 to 120.
      /// </summary>
      private void menuItem13_Click(object sender, EventArgs e)
      {
         UnitQueryForm ufm = new UnitQueryForm();
         ufm.SetWindowName("Default Angle");
         ufm.SetLabelName("Enter Default Angle");
         ufm.SetRanges(-60, 120);
         ufm.SetValue(mControlDatabase.mControlBallistics.GetDefAngle().ToString());
         ufm.ShowDialog();
         if (ufm.IsValid())
         {
            mControlDatabase.mControlBallistics.default_Angle = ufm.GetVal();
            MenuItem mi = sender as MenuItem;
            (sender as MenuItem).Text = "Default Angle - "+Convert.ToInt32(mControlDatabase.mControlBallistics.default_Angle).ToString();
            Console.WriteLine(mi.Text);
         }
      }

      private void menuConvertDBase_Click(object sender, EventArgs e)
      {
         // Only constructs the importer and passes it this form. Anything it does happens inside
         // its constructor.
         DBaseImporter fm = new DBaseImporter(this);
         return;

      }

      private void menuItem4_Click(object sender, EventArgs e)
      {
         mControlDatabase.Help();
      }

      // Version Check
      public bool checkVersion()
      {
         // Short Circuit
         if (menu_VersionCheck.Checked == false)
            return true;

         // Returns true at once when version checking is off. Otherwise it reads the first line of
         // version.txt from the program site and returns true only if that line exactly equals
         // TitleName. Any other text, or an empty file, brings up the newer-version notice. A
         // connection failure shows an error. Both of those return false. This line sets the TLS
         // setting for the whole process, so it affects every later connection.
         ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
         WebClient client = new WebClient();

         bool retval = false;
         string website = "http://www.PelbeVan.example/PBData/";
         Stream st;

         try
         {
            st = client.OpenRead(website+"version.txt");
         }
         catch
         {
            MessageBox.Show("Connection to Website Failed\n\nCheck your internet connection",
               "Connection Error",
               MessageBoxButtons.OK);
            return retval;
         }
            
            StreamReader sr = new StreamReader(st);
            // Only the first line is compared. ReadLine returns null for an empty file, which
            // never equals TitleName.
            string str = sr.ReadLine();
            st.Close();

            if (str == TitleName)
            {
               return true;
            }
            MessageBox.Show("A newer version of PointBlank is available\nTo update, exit and run the patcher",
               "Notice",
               MessageBoxButtons.OK);

         return retval;
      }

      // Check PB Patcher
      public void CheckPatcher()
      {
         // If a downloaded PBPatcher.new exists, it replaces PBPatcher.exe when the two files'
         // CRC-32 values differ or the exe is missing, and is then deleted either way. Both names
         // are relative to the current directory.
         string filename = "PBPatcher";
         if (System.IO.File.Exists(filename+".new"))
         {
               // update it
               if (!AreFilesEqual(filename+".new", filename+".exe"))
               {
                  File.Copy(filename+".new", filename+".exe", true);
                  MessageBox.Show("A newer Patcher tool detected, updating",
                     "Notice",
                     MessageBoxButtons.OK);
               }
               File.Delete(filename+".new");
         }
      }

      /// <summary>
      /// CRC-32 built as a HashAlgorithm. It uses a 256-entry lookup table over a reflected
      /// polynomial and returns the final value as four big-endian bytes. The default polynomial
      /// and all-ones seed give the common CRC-32. For example, the ASCII text 123456789 hashes to
      /// CBF43926.
      /// </summary>
      public class Crc32 : HashAlgorithm
      {
         public const UInt32 DefaultPolynomial = 0xedb88320;
         public const UInt32 DefaultSeed = 0xffffffff;

         private UInt32 hash;
         private UInt32 seed;
         private UInt32[] table;

         public Crc32()
         {
            table = InitializeTable(DefaultPolynomial);
            seed = DefaultSeed;
            Initialize();
         }
         public Crc32(UInt32 polynomial, UInt32 seed)
         {
            table = InitializeTable(polynomial);
            this.seed = seed;
            Initialize();
         }
         public override void Initialize()
         {
            hash = seed;
         }
         /// <summary>
         /// CalculateHash returns an inverted value, so this inverts it again. That keeps the
         /// running state uninverted between blocks, and HashFinal applies the single final
         /// inversion.
         /// </summary>
         protected override void HashCore(byte[] buffer, int start, int length)
         {
            hash = ~CalculateHash(table, hash, buffer, start, length);
         }
         protected override byte[] HashFinal()
         {
            // Also stores the result in HashValue, so the Hash property returns it after
            // ComputeHash.
            byte[] hashBuffer = UInt32ToBigEndianBytes(~hash);
            HashValue = hashBuffer;
            return hashBuffer;
         }
         public override int HashSize
         {
            get { return 32; }
         }

         public static UInt32 Compute(UInt32 polynomial, UInt32 seed, byte[] buffer)
         {
            return CalculateHash(InitializeTable(polynomial), seed, buffer, 0, buffer.Length);
         }

         /// <summary>
         /// Each entry is its byte value shifted right eight times, XORing in the polynomial
         /// whenever the bit shifted out is 1. Entry 0 stays 0.
         /// </summary>
         private static UInt32[] InitializeTable(UInt32 polynomial)
         {
            UInt32[] createTable = new UInt32[256];
            for (int i = 0; i < 256; i++)
            {
               UInt32 entry = (UInt32)i;
               for (int j = 0; j < 8; j++)
               {
                  if ((entry & 1) == 1)
                     entry = (entry >> 1) ^ polynomial;
                  else
                     entry = entry >> 1;
               }
               createTable[i] = entry;
            }

            return createTable;
         }

         private static UInt32 CalculateHash(UInt32[] table, UInt32 seed, byte[] buffer, int start, int size)
         {
            UInt32 crc = seed;
            for (int i = start; i < size; i++)
            {
               unchecked
               {
                  // & binds tighter than ^, so the index is buffer[i] ^ (crc & 0xff), the low byte
                  // of the running value mixed with the next input byte.
                  crc = (crc >> 8) ^ table[buffer[i] ^ crc & 0xff];
               }
            }
            return ~crc;
         }
         /// <summary>
         /// Most significant byte first, so the hex string AreFilesEqual builds reads the same as
         /// the number.
         /// </summary>
         private byte[] UInt32ToBigEndianBytes(UInt32 x)
         {
            return new byte[] {
                            (byte)((x >> 24) & 0xff),
                            (byte)((x >> 16) & 0xff),
                            (byte)((x >> 8) & 0xff),
                            (byte)(x & 0xff)};
         }
      }

      /// <summary>
      /// Returns false if either file is missing. Otherwise it computes each file's CRC-32 as a
      /// lowercase hex string and compares them. Files whose checksums match are treated as equal.
      /// </summary>
      public bool AreFilesEqual(String fname1, String fname2)
      {
         if( !System.IO.File.Exists(fname2) )
            return false;
         if( !System.IO.File.Exists(fname1) )
            return false;

         Crc32 md5 = new Crc32();

         string hash1 = string.Empty;
         using( System.IO.FileStream stream = System.IO.File.Open(fname1, FileMode.Open))
         {
            foreach (byte b in md5.ComputeHash(stream))
            {
               hash1 += b.ToString("x2").ToLower();
            }  
         }

         md5 = new Crc32();

         string hash2 = string.Empty;
         using( System.IO.FileStream stream = System.IO.File.Open(fname2, FileMode.Open))
         {
            foreach (byte b in md5.ComputeHash(stream))
            {
               hash2 += b.ToString("x2").ToLower();
            }
         }
         return ( hash1 == hash2 );
      }

      /// <summary>
      /// Copies database.xml into Backups under a name made of the four-digit year, two-digit month
      /// and two-digit day, so at most one copy is made per calendar day: the one taken at that
      /// day's first start. It then sorts every file name in Backups and deletes from the front of
      /// the list until ten remain. Any other file in the folder counts toward the ten and is
      /// sorted with the rest.
      /// </summary>
      public void BackupDbase()
      {
         // Get Date, Check if latest DB has been backed up
         if (!File.Exists(Directory.GetCurrentDirectory() + "\\database.xml"))
            return;

         string bkpath = Directory.GetCurrentDirectory() + "\\Backups";
         if (!Directory.Exists(bkpath))
         {
            Directory.CreateDirectory(bkpath);
         }

         System.DateTime dt = DateTime.Now;
         string targetName = string.Format("{0:0000}{1:00}{2:00}", dt.Year, dt.Month, dt.Day);

         string targetPath = bkpath + "\\" + targetName;

         // Only create a backup every day DB is updated
         if (File.Exists(targetPath))
            return;


         // Backup DB
         File.Copy(Directory.GetCurrentDirectory() + "\\database.xml", targetPath);

         // Delete old versions if limit is exceeded
         ArrayList dateSort = new ArrayList();

         foreach (string item in System.IO.Directory.GetFiles(
            Directory.GetCurrentDirectory() + "\\Backups"))
         {
            string fname2 = System.IO.Path.GetFileName(item);
            dateSort.Add(fname2);
            Console.WriteLine(fname2);
         }
         // Zero-padded date names sort in chronological order, so index 0 is always the oldest
         // backup.
         dateSort.Sort();

         while (dateSort.Count > 10)	// up to 10 backups
         {
            Console.WriteLine(dateSort[0]);
            File.Delete(bkpath + "\\" + dateSort[0]);
            dateSort.RemoveAt(0);
         }
      

      }

      /// <summary>
      /// Opens the key download dialog modally. The token it produces is only read at the next
      /// startup.
      /// </summary>
      private void Registration_Click(object sender, EventArgs e)
      {
         RegistrationKey rk = new RegistrationKey();
         rk.ShowDialog();
      }
      /// <summary>
      /// Reads token.bin as ASCII and splits it on '|'. The second field becomes RegisteredName,
      /// and the first holds the expiry code. Two-digit day, month and year values are assembled
      /// from digit characters at fixed positions in that code. The expiry year is 2000 plus the
      /// two-digit year plus one. The token counts as registered only while the current time is
      /// before that date.
      /// </summary>
      private static void Parse_RegistrationToken()
      {
         // Read registration token, map month/day
         FileStream stream;
         try
         {
            stream = new FileStream(Directory.GetCurrentDirectory() + "\\token.bin", FileMode.Open);
         }
         catch (Exception)
         {
            // A missing or unreadable token leaves the program unregistered and expired.
            bRegistered = false;
            return;
         }
         try
         {
            int fileLength = (int)stream.Length;
            if (fileLength < 0)
               return;
            byte[] buffer = new byte[fileLength];

            stream.Read(buffer, 0, fileLength);

            String str = System.Text.Encoding.ASCII.GetString(buffer);
            Console.WriteLine(str);
            string[] tempstr = str.Split('|');
            RegisteredName = tempstr[1];
            string clean = tempstr[0];
            // A code longer than 16 characters has its first character dropped before the fixed
            // positions are read.
            if (clean.Length > 16)
            {
               clean = clean.Remove(0, 1);	// remove newline
            }

            int days = 0;
            int month = 0;
            int year = 0;
            // Subtracting 48, the code of '0', turns each digit character into its value.
            days += (clean[3] - 48) * 10;  // legacy support
            days += (clean[7] - 48);
            month += (clean[5] - 48) * 10;
            month += (clean[14] - 48);
            year += (clean[8] - 48) * 10;
            year += (clean[11] - 48);

            Expire_Year = 2000 + year + 1;
            Expire_Month = month;
            Expire_Day = days;

            // Stays expired unless the date check below passes.
            bExpired = true;
            // Validate
            try
            {
               // An impossible date, such as month 0 or day 32, makes the DateTime constructor
               // throw. The catch shows a warning, and the flags stay unregistered and expired.
               DateTime expirationdate = new DateTime(Expire_Year, Expire_Month, Expire_Day);
               DateTime currentdate = DateTime.Now;

               bRegistered = false;
               if (currentdate.Ticks < expirationdate.Ticks)
               {
                  bRegistered = true;
                  bExpired = false;
               }
            }
            catch
            {
               MessageBox.Show("Registration Token appears corrupt\n\nPlease download another one or contact the administrator of PelbeVan.example", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
         }
         finally
         {
            // Runs on every path after the file opened, including the early return.
            stream.Close();
         }


      }

      /// <summary>
      /// Builds a Windows name from the platform and version numbers, adds the service pack, then
      /// adds 32-bit or 64-bit. The constructor discards the result.
      /// </summary>
      string getOSInfo()
      {
         //Get Operating system information.
         OperatingSystem os = Environment.OSVersion;
         //Get version information about the os.
         Version vs = os.Version;

         //Variable to hold our return value
         string operatingSystem = "";

         if (os.Platform == PlatformID.Win32Windows)
         {
            //This is a pre-NT version of Windows
            switch (vs.Minor)
            {
               case 0:
                  operatingSystem = "95";
                  break;
               case 10:
                  if (vs.Revision.ToString() == "2222A")
                     operatingSystem = "98SE";
                  else
                     operatingSystem = "98";
                  break;
               case 90:
                  operatingSystem = "Me";
                  break;
               default:
                  break;
            }
         }
         else if (os.Platform == PlatformID.Win32NT)
         {
            switch (vs.Major)
            {
               case 3:
                  operatingSystem = "NT 3.51";
                  break;
               case 4:
                  operatingSystem = "NT 4.0";
                  break;
               case 5:
                  if (vs.Minor == 0)
                     operatingSystem = "2000";
                  else
                     operatingSystem = "XP";
                  break;
               // Any NT 6.x version with a minor number above 0 is named "7". Major versions above
               // 6 match no case and leave the string empty, so the method returns "".
               case 6:
                  if (vs.Minor == 0)
                     operatingSystem = "Vista";
                  else
                     operatingSystem = "7";
                  break;
               default:
                  break;
            }
         }
         //Make sure we actually got something in our OS check
         //We don't want to just return " Service Pack 2" or " 32-bit"
         //That information is useless without the OS version.
         if (operatingSystem != "")
         {
            //Got something.  Let's prepend "Windows" and get more info.
            operatingSystem = "Windows " + operatingSystem;
            //See if there's a service pack installed.
            if (os.ServicePack != "")
            {
               //Append it to the OS name.  i.e. "Windows XP Service Pack 3"
               operatingSystem += " " + os.ServicePack;
            }
            //Append the OS architecture.  i.e. "Windows XP Service Pack 3 32-bit"
            operatingSystem = operatingSystem + " " + getOSArchitecture().ToString() + "-bit";
         }
         //Return the information we've gathered.
         return operatingSystem;
      }

      //Get the OS installation type (x86 or x64)

      int getOSArchitecture()
      {
         string pa = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
         // A missing variable, or one starting with "x86" in any case, gives 32, and anything else
         // gives 64. The variable describes the architecture the process runs as.
         return ((String.IsNullOrEmpty(pa) || String.Compare(pa, 0, "x86", 0, 3, true) == 0) ? 32 : 64);
      }

      private void CPointBlank_KeyDown(object sender, KeyEventArgs e)
      {
         // KeyPreview is set in InitializeComponent, so the form sees keys before its child
         // controls. Only Ctrl+S with no other modifier saves.
         if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.S)
         {
            CPointBlank_FormClosing(sender, null);
         }
      }

      #region legacy support
      private void ConvertToXml()
      {
         if (System.IO.File.Exists("bullets_user.slk") &&
            !System.IO.File.Exists("bullets_user.xml"))
         {

         }
      }
      #endregion
   }
}
