using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PointBlank
{
	/// <summary>
	/// Editor for the selected firearm, shown in the right pane. Works like ControlLoad: SetData
	/// binds a node and SaveChanges writes the fields back to it.
	/// </summary>
	public partial class ControlFirearm : System.Windows.Forms.UserControl
	{
		ControlDatabase.FirearmTreeNode nodeRef;

		public ControlFirearm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mCustomScopeHeight.Setup( ControlUnitEditBox.CONTROL_TYPES.TYPE_INCH_CM, "Scope Height");
			mCustomScopeHeight.SetToolTipString( "Sight Height above bore" );
			mCustomScopeHeight.SetIsReadOnly( false );
		}

		/// <summary>
		/// Caliber and diameter are shown but not edited; they come from the caliber chosen when
		/// the firearm was created.
		/// </summary>
		public void SetData( ControlDatabase.FirearmTreeNode node )
		{
			nodeRef = node;
			ChooseRifle.rifle r = nodeRef.mWeaponData;

			edName.Text = r.mName;
			comboType.Text = r.mFirearmType;
			edMfg.Text = r.mMfg;
			edModel.Text = r.mModel;
			edStyle.Text = r.mStyle;
			edAction.Text = r.mAction;
			edCaliber.Text = r.mCaliber;
			edDiameter.Text = r.mDiameter;
			edGrade.Text = r.mGrade;
			edSerial.Text = r.mSerial;
			edPrice.Text = r.mPrice;
			edDate.Text = r.mDate;
			edScopeMfg.Text = r.mScopeMfg;
			edScopeModel.Text = r.mScopeModel;
			edScopeSerial.Text = r.mScopeSerial;
			edScopePrice.Text = r.mScopePrice;
			edScopeDate.Text = r.mScopeDate;
			mCustomScopeHeight.SetDataField( r.mScopeHeight );
			edComments.Text = r.mComments;

			// The node shows the name even when the box already held the same text.
			NameChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Does nothing until SetData has bound a firearm. The scope height is stored in inches.
		/// </summary>
		public void SaveChanges()
		{
			if ( nodeRef == null ) {
				return;
			}

			ChooseRifle.rifle r = nodeRef.mWeaponData;
			r.mName = edName.Text;
			r.mDrawName = edName.Text;
			r.mFirearmType = comboType.Text;
			r.mMfg = edMfg.Text;
			r.mModel = edModel.Text;
			r.mStyle = edStyle.Text;
			r.mAction = edAction.Text;
			r.mGrade = edGrade.Text;
			r.mSerial = edSerial.Text;
			r.mPrice = edPrice.Text;
			r.mDate = edDate.Text;
			r.mScopeMfg = edScopeMfg.Text;
			r.mScopeModel = edScopeModel.Text;
			r.mScopeSerial = edScopeSerial.Text;
			r.mScopePrice = edScopePrice.Text;
			r.mScopeDate = edScopeDate.Text;
			r.mScopeHeight = mCustomScopeHeight.GetValue().ToString();
			r.mComments = edComments.Text;
		}

		public void OnMetric( bool isMetric )
		{
			mCustomScopeHeight.SetIsMetric( isMetric );
		}

		/// <summary>
		/// Keeps the tree node's caption in step with the name as it is typed.
		/// </summary>
		private void NameChanged(object sender, System.EventArgs e)
		{
			if ( nodeRef == null ) {
				return;
			}

			nodeRef.Text = edName.Text;
			nodeRef.mWeaponData.mDrawName = edName.Text;
		}
	}
}
