/*
 * Shows one load record from the database tree and lets it be edited, backed by component lists
 * read from SLK files. LoadData fills the caliber, powder, bullet, case and primer lists, which
 * SetData, ProcessArrays, InitDiameters and the selection handlers then read, so LoadData has to
 * run before any of them. SetData copies a load node's fields into the controls and fills the pick
 * lists; SaveChanges writes the controls back to that same node unless the control is read-only.
 * The bullet combos form a chain: a diameter narrows the weights, a weight narrows the
 * manufacturers, a manufacturer narrows the types, and a type sets the BC box. Powder and primer
 * manufacturers each narrow their own type list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PointBlank
{
	public partial class ControlLoad : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the last SetIsReadOnly argument; SaveChanges writes nothing while it is true, and
		/// it starts true so a control that never received data never saves.
		/// </summary>
		private bool bReadOnly = true;
		/// <summary>
		/// The load being shown, assigned by SetData and written by SaveChanges and NameChanged;
		/// null until SetData runs.
		/// </summary>
		ControlDatabase.LoadTreeNode nodeRef;
		/// <summary>
		/// Parent firearm of nodeRef; its mWeaponData.mDiameter picks the initial diameter and the
		/// weights ProcessArrays lists.
		/// </summary>
		ControlDatabase.FirearmTreeNode nodeFirearm;
		/// <summary>
		/// Last value passed to OnMetric; only the five unit boxes receive it.
		/// </summary>
		private bool bIsMetric = true;
		/// <summary>
		/// These five lists are filled by LoadData and read by every other method; they are null
		/// until LoadData runs.
		/// </summary>
		public ArrayList mCalibers;
		public ArrayList mPowderList;
		public ArrayList mBulletList;
		public ArrayList mCaseList;
		public ArrayList mPrimerList;

		private System.ComponentModel.IContainer components;

		public ControlLoad()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Setup needs the boxes InitializeComponent created, so these calls follow it. The
			// unit types pair two units (grains/grams, inch/cm, fps/ms) and are the boxes OnMetric
			// switches; the string boxes hold free text.
			mCustomBulletCoating.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Bullet Coating");
			mCustomBulletBC.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Bullet BC");
			mCustomPowderAmount.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_GRAINS_GRAMS, "Powder Amount");
			mCustomPowderLot.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Powder Lot#");
			mCustomPrimerLot.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Primer Lot#");
			mCustomCaseWeight.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_GRAINS_GRAMS, "Case Weight");
			mCustomCartridgeCOL.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "COL");
			mCustomCartridgeCompCOL.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "Comparator COL");
			mCustomCartridgeCrimp.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_STRING, "Crimp");
			mCustomVelocity.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_FPS_MS, "Velocity");

			SetToolTips();
		}

		/// <summary>
		/// Text boxes are toggled through ReadOnly and combos through Enabled, so read-only combos
		/// are greyed out. comboBulletDiameter is not touched here and stays selectable either way.
		/// </summary>
		public void SetIsReadOnly( bool b )
		{
			bReadOnly = b;
			
			this.edLotNum.ReadOnly = b;
			this.edDateLoaded.ReadOnly = b;
			this.edLoadTitle.ReadOnly = b;
			this.edLoadDesc.ReadOnly = b;
			comboBulletWeight.Enabled = !b;
			comboBulletMfg.Enabled = !b;
			comboBulletType.Enabled = !b;
			comboPowMfg.Enabled = !b;
			comboPowderType.Enabled = !b;
			comboPrimerMfg.Enabled = !b;
			comboPrimerType.Enabled = !b;
			comboCase.Enabled = !b;

			mCustomBulletCoating.SetIsReadOnly(b);
			mCustomBulletBC.SetIsReadOnly(b);
			mCustomPowderAmount.SetIsReadOnly(b);
			mCustomPowderLot.SetIsReadOnly(b);
			mCustomPrimerLot.SetIsReadOnly(b);
			mCustomCaseWeight.SetIsReadOnly(b);
			mCustomCartridgeCOL.SetIsReadOnly(b);
			mCustomCartridgeCompCOL.SetIsReadOnly(b);
			mCustomCartridgeCrimp.SetIsReadOnly(b);
			mCustomVelocity.SetIsReadOnly(b);
		}

		public void SetData( ControlDatabase.LoadTreeNode node )
		{
			// Loading data always turns editing on; a caller wanting a read-only view must call
			// SetIsReadOnly(true) afterwards.
			SetIsReadOnly(false);
			// nodeRef is set before edLoadTitle.Text below, because that assignment raises
			// TextChanged and NameChanged writes through nodeRef.
			nodeRef = node;
			// The node's parent must be a FirearmTreeNode: otherwise the cast yields null and
			// reading the diameter further down throws NullReferenceException.
			nodeFirearm = node.Parent as ControlDatabase.FirearmTreeNode;

			edLoadTitle.Text = nodeRef.mName;
			edLotNum.Text = nodeRef.mLotNum;
			edDateLoaded.Text = nodeRef.mDateLoaded;
			edLoadDesc.Text = nodeRef.mDescription;
			
			mCustomVelocity.SetDataField( nodeRef.mVelocity );
			
			comboBulletWeight.Text = nodeRef.mBulletWeight;
			comboBulletMfg.Text = nodeRef.mBulletMfg;
			comboBulletType.Text = nodeRef.mBulletType;
			mCustomBulletCoating.SetDataField( nodeRef.mBulletCoating );
			mCustomBulletBC.SetDataField( nodeRef.mBC );

			comboPowMfg.Text = nodeRef.mPowderMfg;
			comboPowderType.Text = nodeRef.mPowderType;
			mCustomPowderAmount.SetDataField( nodeRef.mPowderAmount );
			mCustomPowderLot.SetDataField( nodeRef.mPowderLOT );

			comboPrimerMfg.Text = nodeRef.mPrimerMfg;
			comboPrimerType.Text = nodeRef.mPrimerType;
			mCustomPrimerLot.SetDataField( nodeRef.mPrimerLOT );

			// Only the two COL boxes are switched to three decimal places, each before its value
			// is assigned.
			mCustomCartridgeCOL.SetUse3DecimalPlaces( true );
			mCustomCartridgeCOL.SetDataField( nodeRef.mCOL );

			mCustomCartridgeCompCOL.SetUse3DecimalPlaces( true );
			mCustomCartridgeCompCOL.SetDataField( nodeRef.mCompCOL );

			mCustomCartridgeCrimp.SetDataField( nodeRef.mCrimp );

			comboCase.Text = nodeRef.mCaseMfg;
			mCustomCaseWeight.SetDataField( nodeRef.mCaseWeight );

			
			// A COL, comparator COL, powder amount or case weight that parses to zero is shown as
			// an empty box rather than 0; SaveChanges applies the same rule when storing.
			if( Units.SafeStr2Double(nodeRef.mCOL, true) == 0 ) {
				mCustomCartridgeCOL.SetDataField("");
			}
			if( Units.SafeStr2Double(nodeRef.mCompCOL, true) == 0 )	{
				mCustomCartridgeCompCOL.SetDataField("");
			}
			if( Units.SafeStr2Double(nodeRef.mPowderAmount, true) == 0 )	{
				mCustomPowderAmount.SetDataField("");
			}
			if( Units.SafeStr2Double(nodeRef.mCaseWeight, true) == 0 )	{
				mCustomCaseWeight.SetDataField("");
			}

			// ProcessArrays adds only the manufacturer names not yet listed and rebuilds the
			// weights, so calling SetData again for another load repeats no entry.
			ProcessArrays();

			// Commas become points before the diameter is matched, by exact string comparison,
			// against the entries InitDiameters builds. Selecting a match raises
			// comboBulletDiameter_SelectedIndexChanged, which rebuilds the weight list
			// ProcessArrays has just filled.
			string dia = nodeFirearm.mWeaponData.mDiameter;
			dia = dia.Replace( ",", ".");
			InitDiameters( dia );
		}

		public	void SaveChanges()
		{
			// Returns without writing before any SetData or while read-only.
			if ( nodeRef == null || bReadOnly )	{
				return;
			}

			nodeRef.mName = edLoadTitle.Text;
			nodeRef.mLotNum = edLotNum.Text;
			nodeRef.mDateLoaded = edDateLoaded.Text;
			nodeRef.mDescription = edLoadDesc.Text;
			
			// Unit boxes are read through GetValue and stored as its ToString text; string boxes
			// are read through GetString.
			nodeRef.mVelocity = mCustomVelocity.GetValue().ToString();

			nodeRef.mBulletMfg = comboBulletMfg.Text;
			nodeRef.mBulletType = comboBulletType.Text;
			nodeRef.mBulletWeight = comboBulletWeight.Text;
			nodeRef.mBulletCoating = mCustomBulletCoating.GetString();
			nodeRef.mBC = mCustomBulletBC.GetString();

			nodeRef.mPowderMfg = comboPowMfg.Text;
			nodeRef.mPowderType = comboPowderType.Text;
			nodeRef.mPowderAmount = mCustomPowderAmount.GetValue().ToString();
			nodeRef.mPowderLOT = mCustomPowderLot.GetString();

			nodeRef.mPrimerMfg = comboPrimerMfg.Text;
			nodeRef.mPrimerType = comboPrimerType.Text;
			nodeRef.mPrimerLOT = mCustomPrimerLot.GetString();
						
			nodeRef.mCaseMfg = comboCase.Text;
			nodeRef.mCaseWeight = mCustomCaseWeight.GetValue().ToString();
			
			nodeRef.mCOL = mCustomCartridgeCOL.GetValue().ToString();
			nodeRef.mCompCOL = mCustomCartridgeCompCOL.GetValue().ToString();
			nodeRef.mCrimp = mCustomCartridgeCrimp.GetString();

			// Zero values are stored as empty strings, so a load saved with a 0 COL, comparator
			// COL, powder amount or case weight reads back blank in SetData.
			if( Units.SafeStr2Double(nodeRef.mCOL, true) == 0 ) {
				nodeRef.mCOL = "";
			}
			if( Units.SafeStr2Double(nodeRef.mCompCOL, true) == 0 )	{
				nodeRef.mCompCOL = "";
			}
			if( Units.SafeStr2Double(nodeRef.mPowderAmount, true) == 0 )	{
				nodeRef.mPowderAmount = "";
			}
			if( Units.SafeStr2Double(nodeRef.mCaseWeight, true) == 0 )	{
				nodeRef.mCaseWeight = "";
			}
		}


		/// <summary>
		/// Only boxes with a unit type are switched; string boxes and combos are unaffected. Tool
		/// tips are then set again.
		/// </summary>
		public void OnMetric( bool isMetric )
		{
			bIsMetric = isMetric;
			mCustomPowderAmount.SetIsMetric( bIsMetric );
			mCustomCaseWeight.SetIsMetric( bIsMetric );
			mCustomCartridgeCOL.SetIsMetric( bIsMetric );
			mCustomCartridgeCompCOL.SetIsMetric( bIsMetric );
			mCustomVelocity.SetIsMetric( bIsMetric );

			SetToolTips();
		}

		/// <summary>
		/// Plain text boxes and combos get their tips from toolTip1; the unit boxes take a string
		/// through SetToolTipString instead.
		/// </summary>
		public void SetToolTips()
		{
			toolTip1.SetToolTip( edLoadTitle, "Title of this Load" );
			toolTip1.SetToolTip( edLotNum, "Lot # of this load" );
			toolTip1.SetToolTip( edDateLoaded, "Date Loaded" );
			toolTip1.SetToolTip( edLoadDesc, "Description / Comments" );

			toolTip1.SetToolTip( comboBulletWeight, "Bullet Weight in Grains" );
			toolTip1.SetToolTip( comboBulletMfg, "Bullet Manufacturer" );
			toolTip1.SetToolTip( comboBulletType, "Bullet Model / Type" );

			toolTip1.SetToolTip( comboPowMfg, "Powder Manufacturer" );
			toolTip1.SetToolTip( comboPowderType, "Powder Type" );

			toolTip1.SetToolTip( comboPrimerMfg, "Primer Manufacturer" );
			toolTip1.SetToolTip( comboPrimerType, "Primer Type" );

			toolTip1.SetToolTip( comboCase, "Case Manufacturer" );

			mCustomBulletCoating.SetToolTipString( "Coating Used" );
			mCustomBulletBC.SetToolTipString( "Ballistic Coefficient" );
			mCustomPowderAmount.SetToolTipString( "Powder Amount" );
			mCustomPowderLot.SetToolTipString( "Powder Lot #" );
			mCustomPrimerLot.SetToolTipString( "Primer Lot #" );
			mCustomCaseWeight.SetToolTipString( "Case Weight" );
			mCustomCartridgeCOL.SetToolTipString( "Over all Length" );
			mCustomCartridgeCompCOL.SetToolTipString( "Comparator COL" );
			mCustomCartridgeCrimp.SetToolTipString( "Crimp Used" );
			mCustomVelocity.SetToolTipString( "Average Velocity" );
		}

		/// <summary>
		/// Each category has a base file and a _user file, both loaded into one fresh reader; the
		/// list is parsed when at least one loaded, otherwise it stays empty. Paths use
		/// Directory.GetCurrentDirectory, the process working directory, which need not be the
		/// program folder. Every call replaces all five lists with new ones.
		/// </summary>
		public void LoadData()
		{
			this.mCalibers = new ArrayList();
			SlkReader.CSlkReader reader = new SlkReader.CSlkReader();
			bool b = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\calibers.slk");
			bool b2 = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\calibers_user.slk");
			if( b || b2 ){
				reader.ParseDataintoCalibers( this.mCalibers );
			}

			this.mPowderList = new ArrayList();
			reader = new SlkReader.CSlkReader();
			b = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\powders.slk");
			b2 = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\powders_user.slk");
			if( b || b2 ){
				reader.ParseDataintoPowders( this.mPowderList );
			}
	
			this.mBulletList = new ArrayList();
			reader = new SlkReader.CSlkReader();
			b = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\bullets.slk");
			b2 = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\bullets_user.slk");
			if( b || b2 ){
				reader.ParseDataintoBullets( this.mBulletList );
			}

			this.mCaseList = new ArrayList();
			reader = new SlkReader.CSlkReader();
			b = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\cases.slk");
			b2 = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\cases_user.slk");
			if( b || b2 ){
				reader.ParseDataintoCases( this.mCaseList );
			}

			this.mPrimerList = new ArrayList();
			reader = new SlkReader.CSlkReader();
			b = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\primers.slk");
			b2 = reader.LoadSLK(Directory.GetCurrentDirectory()+"\\primers_user.slk");
			if( b || b2 ){
				reader.ParseDataintoPrimers( this.mPrimerList );
			}
		}

		/// <summary>
		/// Powder, case and primer manufacturer combos gain each name not already present, compared
		/// with case-sensitive CompareTo; existing items are never removed. The weight combo is
		/// instead cleared and refilled with the distinct weights of bullets whose diameter equals
		/// the firearm's, deduplicated ignoring case. Needs LoadData and SetData first, since it
		/// reads the lists and nodeFirearm.
		/// </summary>
		public void ProcessArrays()
		{
			comboPowMfg.SuspendLayout();
			for( int x = 0; x < this.mPowderList.Count; x++ ){
				CPointBlank.POWDER p = this.mPowderList[x] as CPointBlank.POWDER;
				bool b = false;
				for( int y = 0; y < comboPowMfg.Items.Count; y++ ){
					if( p.mfg.CompareTo( comboPowMfg.Items[y].ToString() )== 0 ){
						b = true;
					}

				}
				if( b == false ){
					comboPowMfg.Items.Add( p.mfg );
				}
			}
			comboPowMfg.ResumeLayout();

			comboCase.SuspendLayout();
			for( int x = 0; x < this.mCaseList.Count; x++ ){
				CPointBlank.CASE p = this.mCaseList[x] as CPointBlank.CASE;
				bool b = false;
				for( int y = 0; y < comboCase.Items.Count; y++ ){
					if( p.mfg.CompareTo( comboCase.Items[y].ToString() )== 0 ){
						b = true;
					}

				}
				if( b == false ){
					comboCase.Items.Add( p.mfg );
				}
			}
			comboCase.ResumeLayout();

			comboPrimerMfg.SuspendLayout();
			for( int x = 0; x < this.mPrimerList.Count; x++ ){
				CPointBlank.PRIMER p = this.mPrimerList[x] as CPointBlank.PRIMER;
				bool b = false;
				for( int y = 0; y < comboPrimerMfg.Items.Count; y++ ){
					if( p.mfg.CompareTo( comboPrimerMfg.Items[y].ToString() )== 0 ){
						b = true;
					}

				}
				if( b == false ){
					comboPrimerMfg.Items.Add( p.mfg );
				}
			}
			comboPrimerMfg.ResumeLayout();

			comboBulletWeight.SuspendLayout();
			comboBulletWeight.Items.Clear();
			ArrayList list = new ArrayList();
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				double diaa = Units.SafeStr2Double( p.dia, true );
				double dib = Units.SafeStr2Double( nodeFirearm.mWeaponData.mDiameter, true );

				if( diaa == dib ){
					string weight = p.weight;
					bool b = false;
					for( int z = 0; z < list.Count; z++ ){
						Custbullet c = list[z] as Custbullet;
						if( String.Compare( weight, c.data, true) == 0 ){
							b = true;
						}
					}
					if( b == false ){
						Custbullet d = new Custbullet();
						d.data = weight;
						list.Add(d);
					}
				}
			}
			// Custbullet sorts by numeric value, so weights "55", "150", "40" are listed 40, 55,
			// 150, where a plain string sort would give 150, 40, 55.
			list.Sort();
			foreach( Custbullet x in list ){
				comboBulletWeight.Items.Add( x.data );
			}
			comboBulletWeight.ResumeLayout();

		}

		/// <summary>
		/// Linear scan returning the diameter of the first caliber whose name matches exactly, case
		/// included; returns an empty string when none matches or the list is empty.
		/// </summary>
		public string LookupDiaByName( string name )
		{
			foreach( CPointBlank.calDesc x in this.mCalibers ){
				if( x.name == name ){
					return x.dia;
				}
			}
			return "";
		}

		/// <summary>
		/// Builds the diameter list from the bullets and selects the entry equal to selectedDia.
		/// </summary>
		private void InitDiameters(string selectedDia)
		{
			ArrayList diaarray = new ArrayList();
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				// Short diameters are rewritten to three decimals without a leading zero: a value
				// parsing to 0.3 formats as "0.300" and becomes ".300". This changes p.dia in the
				// shared bullet list, so later handlers see the new text; strings of four or more
				// characters are kept as written.
				if( p.dia.Length < 4 ){
					string dia = string.Format("{0:0.000}", Units.SafeStr2Double( p.dia, true ));
					char[] chars = dia.ToCharArray(0, dia.Length);
					if( chars[0] == '0' ){
						dia = dia.Substring(1, dia.Length-1);
					}
					p.dia = dia;
				}
				diaarray.Add(  p.dia );
			}
			// Sorting places equal strings next to each other, so the loop only compares
			// neighbours. On a match it removes the left one and steps x back so the same position
			// is checked again: [".308", ".308", ".308"] shrinks to a single entry.
			diaarray.Sort();

			for( int x = 0; x < diaarray.Count-1; x++ ){
				string a = diaarray[x] as string;
				string b = diaarray[x+1] as string;
				if( string.Compare( a, b) == 0 ){
					diaarray.RemoveAt(x);
					x--;
				}
			}

			// The diameters come from the bullet list alone, so they are listed once.
			if( this.comboBulletDiameter.Items.Count == 0 )
			for( int x =0; x < diaarray.Count; x++ ){
				string d = diaarray[x] as string;
				this.comboBulletDiameter.Items.Add(d);
			}

			Console.WriteLine("erqwreq");
			// Matching is exact string comparison; if no entry matches, SelectedIndex is not set
			// here and no handler runs.
			for( int x = 0; x < this.comboBulletDiameter.Items.Count; x++ ){
				if( string.Compare(this.comboBulletDiameter.Items[x].ToString(), selectedDia) == 0 ){
					this.comboBulletDiameter.SelectedIndex = x;
					break;
				}
			}

		}

		/// <summary>
		/// First link of the bullet chain: lists the distinct weights of bullets whose parsed
		/// diameter equals the parsed selected diameter, compared as doubles, then sorts them
		/// numerically through Custbullet as ProcessArrays does.
		/// </summary>
		private void comboBulletDiameter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.comboBulletWeight.SuspendLayout();
			this.comboBulletWeight.Items.Clear();
			ArrayList list = new ArrayList();
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				double diaa = Units.SafeStr2Double( p.dia, true );
				double dib = Units.SafeStr2Double( this.comboBulletDiameter.SelectedItem.ToString(), true );

				if( diaa == dib ){
					string weight = p.weight;
					bool b = false;
					for( int z = 0; z < list.Count; z++ ){
						Custbullet c = list[z] as Custbullet;
						if( String.Compare( weight, c.data, true) == 0 ){
							b = true;
						}
					}
					if( b == false ){
						Custbullet d = new Custbullet();
						d.data = weight;
						list.Add(d);
					}
				}
			}
			list.Sort();
			foreach( Custbullet x in list ){
				comboBulletWeight.Items.Add( x.data );
			}
			comboBulletWeight.ResumeLayout();
		}

		/// <summary>
		/// Lists, once each ignoring case, the manufacturers of bullets with the selected diameter
		/// and a weight equal to the weight text, which must match exactly. Manufacturer, type and
		/// BC are then blanked because they belonged to the previous weight.
		/// </summary>
		private void comboBulletWeight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBulletMfg.SuspendLayout();
			comboBulletMfg.Items.Clear();
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				double diaa = Units.SafeStr2Double( p.dia, true );
				double dib = Units.SafeStr2Double( this.comboBulletDiameter.SelectedItem.ToString(), true );

				if( diaa == dib ){
					string weight = p.weight;
					if( comboBulletWeight.Text.CompareTo(weight)==0 ){
					
						bool b = false;
						for( int y = 0; y < comboBulletMfg.Items.Count; y++ ){
							if( string.Compare( p.mfg, comboBulletMfg.Items[y].ToString(), true) == 0){
								b = true;
							}
						}
						if( b == false ){
							comboBulletMfg.Items.Add( p.mfg );
						}
					}
				}
			}
			comboBulletMfg.ResumeLayout();
			comboBulletMfg.SelectedIndex = -1;
			comboBulletMfg.Text = "";
			comboBulletType.Text = "";
			mCustomBulletBC.SetDataField("");
		}

		/// <summary>
		/// Lists the model names of bullets with the selected diameter whose manufacturer and
		/// weight match the combo texts, ignoring case; names are not deduplicated. The type
		/// selection and BC are reset for the new manufacturer.
		/// </summary>
		private void comboBulletMfg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBulletType.Items.Clear();
			comboBulletType.SuspendLayout();
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				double diaa = Units.SafeStr2Double( p.dia, true );
				double dib = Units.SafeStr2Double( this.comboBulletDiameter.SelectedItem.ToString(), true );

				if( diaa == dib ){
					string weight = p.weight;
					if( string.Compare(comboBulletMfg.Text, p.mfg, true) == 0 
						&& string.Compare( comboBulletWeight.Text, weight, true) == 0 ){
						comboBulletType.Items.Add( p.name );
					}
				}
			}
			comboBulletType.ResumeLayout();
			comboBulletType.SelectedIndex = -1;
			mCustomBulletBC.SetDataField("");
		}

		/// <summary>
		/// Copies the BC of the first bullet whose manufacturer, weight and name all match the
		/// combo texts, ignoring case; diameter is not checked here. If none matches, the BC box
		/// keeps its current text.
		/// </summary>
		private void comboBullet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			for( int x = 0; x < this.mBulletList.Count; x++ ){
				CPointBlank.BULLET p = this.mBulletList[x] as CPointBlank.BULLET;
				string weight = p.weight;
				if( string.Compare( comboBulletMfg.Text, p.mfg, true)==0 
					&& string.Compare( comboBulletWeight.Text, weight, true)==0 
					&& string.Compare( comboBulletType.Text, p.name, true) == 0 ){
					this.mCustomBulletBC.SetDataField( p.bc );
					break;
				}
			}
		}

		/// <summary>
		/// Lists powder names of the chosen manufacturer by exact, case-sensitive match, then
		/// selects the first so a type is chosen whenever the list is not empty.
		/// </summary>
		private void comboPowMfg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboPowderType.Items.Clear();
			comboPowderType.SuspendLayout();
			for( int x = 0; x < this.mPowderList.Count; x++ ){
				CPointBlank.POWDER p = this.mPowderList[x] as CPointBlank.POWDER;
				if( comboPowMfg.Text.CompareTo( p.mfg ) == 0 ){
					comboPowderType.Items.Add( p.name );
				}
			}
			comboPowderType.ResumeLayout();
			if( comboPowderType.Items.Count > 0 ){
				comboPowderType.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Works like the powder handler: primer names of the chosen manufacturer, with the first
		/// selected when the list is not empty.
		/// </summary>
		private void comboPrimerMfg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboPrimerType.SuspendLayout();
			comboPrimerType.Items.Clear();
			for( int x = 0; x < this.mPrimerList.Count; x++ ){
				CPointBlank.PRIMER p = this.mPrimerList[x] as CPointBlank.PRIMER;
				if( comboPrimerMfg.Text.CompareTo( p.mfg ) == 0 ){
					comboPrimerType.Items.Add( p.name );
				}
			}
			comboPrimerType.ResumeLayout();
			if( comboPrimerType.Items.Count > 0 ){
				comboPrimerType.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Keeps the tree node's label equal to the title as it is typed, ahead of SaveChanges
		/// copying the title into mName.
		/// </summary>
		private void NameChanged(object sender, System.EventArgs e)
		{
			nodeRef.Text = edLoadTitle.Text;
		}

		/// <summary>
		/// Ordering helper for weight strings, compared by their numeric value.
		/// </summary>
		public class Custbullet : IComparable
		{
			public string data;

			/// <summary>
			/// Orders by the parsed numeric value of data, so "9" sorts before "10"; obj must be a
			/// Custbullet.
			/// </summary>
			public int CompareTo( object obj )
			{
				double other = Units.SafeStr2Double( (obj as Custbullet).data, true );
				return Units.SafeStr2Double( data, true ).CompareTo( other );
			}
		}
	}
}
