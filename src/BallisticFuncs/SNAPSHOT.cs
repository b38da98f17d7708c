using System;

namespace BallisticFuncs
{
	/// <summary>
	/// One sample of a computed trajectory, as CalculateBallistics fills it at each range step.
	/// </summary>
	public struct SNAPSHOT
	{
		public int Range;
		public double Elevation;
		public double Velocity;
		public double Energy;
		public double TimeofFlight;
		public double Drop;
		public double EstMaxY;
		public double Deflection_10mphwind;
		public double AngledElevation;
		public double Lead_5mph;
		public double Lead_10mph;
		public double Lead_15mph;
		public double Lead_20mph;
		public double Lead_25mph;
		public double Lead_30mph;
		public double Lead_35mph;
		public double Lead_40mph;
		public double Lead_45mph;
		public double Lead_50mph;
		public double Lead_55mph;
		public double Lead_60mph;
	}
}
