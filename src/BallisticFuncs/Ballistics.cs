/*
 * Builds a ballistic trajectory table. CalculateBallistics copies its inputs into fields and uses
 * do_table1 to pick a velocity band, so it can evaluate two quadratic curves (an s-value and a
 * t-value) at muzzle velocity. zero_angle and the per-step loop then add a distance term to the
 * s-value, pick the matching band with do_table2, and invert the s quadratic to get the remaining
 * velocity. All intermediate values live in instance fields that these private methods read and
 * overwrite, so they must run in the order CalculateBallistics uses. Each step fills one SNAPSHOT
 * slot, and then CalcLeads and CalcAngledElevation add derived columns.
 */
using System;

namespace BallisticFuncs
{
	/// <summary>
	/// Holds all per-run state in fields, and its constructor sets nothing; CalculateBallistics is
	/// the only public method and assigns every input field before it is read.
	/// </summary>
	public class Ballistics
	{

		public Ballistics()
		{

		}

		/// <summary>
		/// Picks the velocity band that contains velocity and loads that band's midpoint vb with
		/// two quadratic coefficient sets (aS, bs, cs for the s-value and at, bt, ct for the
		/// t-value). The bands are half-open [low, high) and contiguous from 300 upward, and a
		/// successful branch rewrites all seven fields together and returns 0.
		/// </summary>
		private int do_table1(double velocity)
		{
			// Example: a velocity of 3100 fails every test until the [3000, 3500) branch, which
			// sets vb to 3250, so later terms use v - vb = -150.
			if (velocity >= 300.0 && velocity < 400.0)
			{
				vb = 350.0;
				aS = 39663.0;
				bs = -63.768;
				cs = 0.04758391;
				at = 49.669;
				bt = -0.1845;
				ct = 0.000482396;
			}
			else
			{
				if (velocity >= 400.0 && velocity < 500.0)
				{
					vb = 450.0;
					aS = 33958.1;
					bs = -51.756;
					cs = 0.0473157;
					at = 35.269;
					bt = -0.115879;
					ct = 0.000234824;
				}
				else
				{
					if (velocity >= 500.0 && velocity < 600.0)
					{
						vb = 550.0;
						aS = 29218.7;
						bs = -43.64;
						cs = 0.035161;
						at = 25.733;
						bt = -0.079629;
						ct = 0.000136695;
					}
					else
					{
						if (velocity >= 600.0 && velocity < 700.0)
						{
							vb = 650.0;
							aS = 25192.0;
							bs = -37.095;
							cs = 0.0311391;
							at = 18.9904;
							bt = -0.057305;
							ct = 9.20586E-05;
						}
						else
						{
							if (velocity >= 700.0 && velocity < 800.0)
							{
								vb = 750.0;
								aS = 21792.0;
								bs = -30.896;
								cs = 0.0313196;
								at = 14.1144;
								bt = -0.041349;
								ct = 6.9381E-05;
							}
							else
							{
								if (velocity >= 800.0 && velocity < 900.0)
								{
									vb = 850.0;
									aS = 19020.1;
									bs = -24.4588;
									cs = 0.0330303;
									at = 10.6366;
									bt = -0.0288527;
									ct = 5.58719E-05;
								}
								else
								{
									if (velocity >= 900.0 && velocity < 1000.0)
									{
										vb = 950.0;
										aS = 16906.5;
										bs = -17.8388;
										cs = 0.0325134;
										at = 8.27886;
										bt = -0.01884;
										ct = 4.41677E-05;
									}
									else
									{
										if (velocity >= 1000.0 && velocity < 1050.0)
										{
											vb = 1025.0;
											aS = 15747.2;
											bs = -13.2423;
											cs = 0.0276581;
											at = 7.10211;
											bt = -0.0129298;
											ct = 3.32035E-05;
										}
										else
										{
											if (velocity >= 1050.0 && velocity < 1075.0)
											{
												vb = 1062.5;
												aS = 15288.1;
												bs = -11.3183;
												cs = 0.023346;
												at = 6.66207;
												bt = -0.0106524;
												ct = 2.68757E-05;
											}
											else
											{
												if (velocity >= 1075.0 && velocity < 1100.0)
												{
													vb = 1087.5;
													aS = 15019.2;
													bs = -10.2383;
													cs = 0.0199585;
													at = 6.41183;
													bt = -0.00941688;
													ct = 2.2611E-05;
												}
												else
												{
													if (velocity >= 1100.0 && velocity < 1110.0)
													{
														vb = 1105.0;
														aS = 14846.0;
														bs = -9.58136;
														cs = 0.0164795;
														at = 6.25378;
														bt = -0.00866849;
														ct = 2.0396E-05;
													}
													else
													{
														if (velocity >= 1110.0 && velocity < 1120.0)
														{
															vb = 1115.0;
															aS = 14751.9;
															bs = -9.23136;
															cs = 0.0165939;
															at = 6.16907;
															bt = -0.00828369;
															ct = 1.83284E-05;
														}
														else
														{
															if (velocity >= 1120.0 && velocity < 1130.0)
															{
																vb = 1125.0;
																aS = 14661.2;
																bs = -8.93002;
																cs = 0.0147629;
																at = 6.08802;
																bt = -0.00793184;
																ct = 1.70991E-05;
															}
															else
															{
																if (velocity >= 1130.0 && velocity < 1150.0)
																{
																	vb = 1140.0;
																	aS = 14530.6;
																	bs = -8.482;
																	cs = 0.0116909;
																	at = 5.97274;
																	bt = -0.00745342;
																	ct = 1.50953E-05;
																}
																else
																{
																	if (velocity >= 1150.0 && velocity < 1250.0)
																	{
																		vb = 1200.0;
																		aS = 14062.5;
																		bs = -7.2568;
																		cs = 0.00850001;
																		at = 5.57228;
																		bt = -0.006058;
																		ct = 9.6174E-06;
																	}
																	else
																	{
																		if (velocity >= 1250.0 && velocity < 1500.0)
																		{
																			vb = 1375.0;
																			aS = 12977.5;
																			bs = -5.5464;
																			cs = 0.00306207;
																			at = 4.72557;
																			bt = -0.00405656;
																			ct = 3.72586E-06;
																		}
																		else
																		{
																			if (velocity >= 1500.0 && velocity < 2000.0)
																			{
																				vb = 1750.0;
																				aS = 11189.1;
																				bs = -4.31589;
																				cs = 0.000960342;
																				at = 3.56969;
																				bt = -0.00249074;
																				ct = 1.27366E-06;
																			}
																			else
																			{
																				if (velocity >= 2000.0 && velocity < 2500.0)
																				{
																					vb = 2250.0;
																					aS = 9222.06;
																					bs = -3.66916;
																					cs = 0.00045401;
																					at = 2.57801;
																					bt = -0.00163915;
																					ct = 5.68494E-07;
																				}
																				else
																				{
																					if (velocity >= 2500.0 && velocity < 3000.0)
																					{
																						vb = 2750.0;
																						aS = 7492.73;
																						bs = -3.26733;
																						cs = 0.000371407;
																						at = 1.88267;
																						bt = -0.0011924;
																						ct = 3.52828E-07;
																					}
																					else
																					{
																						if (velocity >= 3000.0 && velocity < 3500.0)
																						{
																							vb = 3250.0;
																							aS = 5950.45;
																							bs = -2.90704;
																							cs = 0.000348885;
																							at = 1.36656;
																							bt = -0.000897071;
																							ct = 2.45908E-07;
																						}
																						else
																						{
																							if (velocity >= 3500.0 && velocity < 4000.0)
																							{
																								vb = 3750.0;
																								aS = 4582.38;
																								bs = -2.57414;
																								cs = 0.000310524;
																								at = 0.974457;
																								bt = -0.000688003;
																								ct = 1.74925E-07;
																							}
																							else
																							{
																								// The top band has no upper limit, so every velocity
																								// of 4000 or more is evaluated around vb 4250.
																								if (velocity >= 4000.0)
																								{
																									vb = 4250.0;
																									aS = 3369.09;
																									bs = -2.29123;
																									cs = 0.000257709;
																									at = 0.670381;
																									bt = -0.000540083;
																									ct = 1.24357E-07;
																								}
																								else
																								{
																									// Reached for velocities under 300 and for NaN,
																									// which fails every comparison; no field is written,
																									// so the previous band's coefficients remain.
																									return -1;
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Holds the same coefficient sets as do_table1 but selects by an s-value instead of a
		/// velocity. The bands are (low, high] and descend, so a larger su selects a slower band;
		/// this is how distance, which only ever raises su, moves the lookup toward lower
		/// velocities.
		/// </summary>
		private int do_table2(double vel)
		{
			// The largest accepted su is 43041, paired with the slowest band (vb 350).
			if (vel <= 43041.0 && vel > 36664.2)
			{
				vb = 350.0;
				aS = 39663.0;
				bs = -63.768;
				cs = 0.04758391;
				at = 49.669;
				bt = -0.1845;
				ct = 0.000482396;
			}
			else
			{
				if (vel <= 36664.2 && vel > 31488.6)
				{
					vb = 450.0;
					aS = 33958.1;
					bs = -51.756;
					cs = 0.0473157;
					at = 35.269;
					bt = -0.115879;
					ct = 0.000234824;
				}
				else
				{
					if (vel <= 31488.6 && vel > 27124.6)
					{
						vb = 550.0;
						aS = 29218.7;
						bs = -43.64;
						cs = 0.035161;
						at = 25.733;
						bt = -0.079629;
						ct = 0.000136695;
					}
					else
					{
						if (vel <= 27124.6 && vel > 23415.1)
						{
							vb = 650.0;
							aS = 25192.0;
							bs = -37.095;
							cs = 0.0311391;
							at = 18.9904;
							bt = -0.057305;
							ct = 9.20586E-05;
						}
						else
						{
							if (vel <= 23415.1 && vel > 20325.5)
							{
								vb = 750.0;
								aS = 21792.0;
								bs = -30.896;
								cs = 0.0313196;
								at = 14.1144;
								bt = -0.041349;
								ct = 6.9381E-05;
							}
							else
							{
								if (vel <= 20325.5 && vel > 17879.9)
								{
									vb = 850.0;
									aS = 19020.1;
									bs = -24.4588;
									cs = 0.0330303;
									at = 10.6366;
									bt = -0.0288527;
									ct = 5.58719E-05;
								}
								else
								{
									if (vel <= 17879.9 && vel > 16095.6)
									{
										vb = 950.0;
										aS = 16906.5;
										bs = -17.8388;
										cs = 0.0325134;
										at = 8.27886;
										bt = -0.01884;
										ct = 4.41677E-05;
									}
									else
									{
										if (vel <= 16095.6 && vel > 15433.3)
										{
											vb = 1025.0;
											aS = 15747.2;
											bs = -13.2423;
											cs = 0.0276581;
											at = 7.10211;
											bt = -0.0129298;
											ct = 3.32035E-05;
										}
										else
										{
											if (vel <= 15433.3 && vel > 15150.3)
											{
												vb = 1062.5;
												aS = 15288.1;
												bs = -11.3183;
												cs = 0.023346;
												at = 6.66207;
												bt = -0.0106524;
												ct = 2.68757E-05;
											}
											else
											{
												if (vel <= 15150.3 && vel > 14894.3)
												{
													vb = 1087.5;
													aS = 15019.2;
													bs = -10.2383;
													cs = 0.0199585;
													at = 6.41183;
													bt = -0.00941688;
													ct = 2.2611E-05;
												}
												else
												{
													if (vel <= 14894.3 && vel > 14798.5)
													{
														vb = 1105.0;
														aS = 14846.0;
														bs = -9.58136;
														cs = 0.0164795;
														at = 6.25378;
														bt = -0.00866849;
														ct = 2.0396E-05;
													}
													else
													{
														if (vel <= 14798.5 && vel > 14706.2)
														{
															vb = 1115.0;
															aS = 14751.9;
															bs = -9.23136;
															cs = 0.0165939;
															at = 6.16907;
															bt = -0.00828369;
															ct = 1.83284E-05;
														}
														else
														{
															if (vel <= 14706.2 && vel > 14616.9)
															{
																vb = 1125.0;
																aS = 14661.2;
																bs = -8.93002;
																cs = 0.0147629;
																at = 6.08802;
																bt = -0.00793184;
																ct = 1.70991E-05;
															}
															else
															{
																if (vel <= 14616.9 && vel > 14447.0)
																{
																	vb = 1140.0;
																	aS = 14530.6;
																	bs = -8.482;
																	cs = 0.0116909;
																	at = 5.97274;
																	bt = -0.00745342;
																	ct = 1.50953E-05;
																}
																else
																{
																	if (vel <= 14447.0 && vel > 13720.5)
																	{
																		vb = 1200.0;
																		aS = 14062.5;
																		bs = -7.2568;
																		cs = 0.00850001;
																		at = 5.57228;
																		bt = -0.006058;
																		ct = 9.6174E-06;
																	}
																	else
																	{
																		if (vel <= 13720.5 && vel > 12330.3)
																		{
																			vb = 1375.0;
																			aS = 12977.5;
																			bs = -5.5464;
																			cs = 0.00306207;
																			at = 4.72557;
																			bt = -0.00405656;
																			ct = 3.72586E-06;
																		}
																		else
																		{
																			if (vel <= 12330.3 && vel > 10168.1)
																			{
																				vb = 1750.0;
																				aS = 11189.1;
																				bs = -4.31589;
																				cs = 0.000960342;
																				at = 3.56969;
																				bt = -0.00249074;
																				ct = 1.27366E-06;
																			}
																			else
																			{
																				if (vel <= 10168.1 && vel > 8332.83)
																				{
																					vb = 2250.0;
																					aS = 9222.06;
																					bs = -3.66916;
																					cs = 0.00045401;
																					at = 2.57801;
																					bt = -0.00163915;
																					ct = 5.68494E-07;
																				}
																				else
																				{
																					if (vel <= 8332.83 && vel > 6699.05)
																					{
																						vb = 2750.0;
																						aS = 7492.73;
																						bs = -3.26733;
																						cs = 0.000371407;
																						at = 1.88267;
																						bt = -0.0011924;
																						ct = 3.52828E-07;
																					}
																					else
																					{
																						if (vel <= 6699.05 && vel > 5245.45)
																						{
																							vb = 3250.0;
																							aS = 5950.45;
																							bs = -2.90704;
																							cs = 0.000348885;
																							at = 1.36656;
																							bt = -0.000897071;
																							ct = 2.45908E-07;
																						}
																						else
																						{
																							if (vel <= 5245.45 && vel > 3958.11)
																							{
																								vb = 3750.0;
																								aS = 4582.38;
																								bs = -2.57414;
																								cs = 0.000310524;
																								at = 0.974457;
																								bt = -0.000688003;
																								ct = 1.74925E-07;
																							}
																							else
																							{
																								// The smallest accepted su is just above 2812.29,
																								// paired with the fastest band (vb 4250); unlike
																								// do_table1, this band is bounded.
																								if (vel <= 3958.11 && vel > 2812.29)
																								{
																									vb = 4250.0;
																									aS = 3369.09;
																									bs = -2.29123;
																									cs = 0.000257709;
																									at = 0.670381;
																									bt = -0.000540083;
																									ct = 1.24357E-07;
																								}
																								else
																								{
																									// An su of 2812.29 or less, above 43041, or NaN
																									// returns -1 without touching the fields; the main
																									// loop stops on this result.
																									return -1;
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Runs one trajectory step at the zero distance r0 and turns its drop into the
		/// per-distance slope e0, which the main loop multiplies by x. It needs sv, tv, v, c1, ro,
		/// r0 and h set first, and it leaves the band fields at the band for r0.
		/// </summary>
		private void zero_angle()
		{
			// The s-value grows linearly with distance, scaled by ro / c1; the same formula
			// appears in the loop with x instead of r0.
			su = sv + 3.0 * r0 / (c1 / ro);
			do_table2(su);
			// Solves cs*w^2 + bs*w + (aS - su) = 0 for w = u - vb using the minus root, which
			// inverts the band's s quadratic back to a velocity; a negative discriminant makes
			// Math.Sqrt return NaN.
			u = vb + (-bs - Math.Sqrt(Math.Pow(bs, 2.0) - 4.0 * cs * (aS - su))) / (2.0 * cs);
			// A quadratic factor in u / v - 0.65; at u / v = 0.65 it equals 14.0069, and it feeds
			// the drop d.
			f = 14.0069 + 6.59285 * (u / v - 0.65) - 1.94051 * Math.Pow(u / v - 0.65, 2.0);
			tu = at + bt * (u - vb) + ct * Math.Pow(u - vb, 2.0);
			// The difference of t-values between the current and muzzle velocities, scaled by c1 /
			// ro; it is zero when u equals v.
			t = c1 / ro * (tu - tv);
			d = 12.0 * f * Math.Pow(t, 2.0);
			// Guards the division below; with r0 of zero, e0 is 0 and elevation reduces to h - d
			// at every step.
			if (r0 == 0.0)
			{
				e0 = 0.0;
				return;
			}
			// This slope makes the loop's e = x*e0 - d + h equal zero at x = r0: r0*(d - h)/r0 - d
			// + h cancels when the loop's d matches this one.
			e0 = (d - h) / r0;
		}

		/// <summary>
		/// snaps must be indexable up to the largest range written and up to maxDistance - 1,
		/// because CalcLeads and CalcAngledElevation visit every index below maxDistance.
		/// </summary>
		public void CalculateBallistics(SNAPSHOT[] snaps,
										double BallisticCoeff,
										double BulletWeight,
										double Velocity,
										double TargetZeroDistance,
										double ScopeHeight,
										double Temperature,
										double Altitude,
										double Angle,
										int maxDistance,
										int dx)
		{
            b_BallisticCoeff = BallisticCoeff;
            b_BulletWeight = BulletWeight;
            b_Velocity = Velocity;

			int i = 0;
            int range = 0;
			c1 = BallisticCoeff;
			g = BulletWeight;
			v = Velocity;
			r0 = TargetZeroDistance;
			// Stored negated, so h starts as a negative offset; at x = 0 both e and hm equal it.
			h = -ScopeHeight;
			tf = Temperature;
			al = Altitude;
			mx = 3000.0;
			// A quadratic in altitude that equals 1 at altitude 0 and falls as altitude rises (the
			// linear term dominates at moderate values).
			af = 1.0 - 3.59596E-05 * al + 4.7741E-10 * Math.Pow(al, 2.0);
			// Equals 1 when Temperature is 59, since 459.67 + 59 = 518.67; higher temperatures
			// make it smaller. ro is the product of both factors.
			rf = 518.67 / (459.67 + tf);
			ro = af * rf;
			x = 0.0;
			// This must come before sv and tv, which use the band it selects; its return value is
			// not checked here.
			do_table1(v);
			// sv and tv are the curve values at muzzle velocity; they are kept in fields because
			// zero_angle and do_table2 later replace the band coefficients.
			sv = aS + bs * (v - vb) + cs * Math.Pow(v - vb, 2.0);
			tv = at + bt * (v - vb) + ct * Math.Pow(v - vb, 2.0);
			// e0 must exist before the loop, which uses it from the first step.
			zero_angle();
            do
			{
				// Example with c1 0.493 and ro 1: at x = 100 the term is 300 / 0.493 ≈ 608.5; with
				// v 3100 (sv ≈ 6394.4), su ≈ 7002.9, which do_table2 places in the vb 2750 band.
				su = sv + 3.0 * x / (c1 / ro);
				// The band must be loaded before u is computed; i ends the loop when su leaves
				// every band, but only after this step's row is written.
				i = do_table2(su);
				// Continuing the example (su ≈ 7002.9, vb 2750): the discriminant is ≈ 9.948, its
				// root ≈ 3.154, and u ≈ 2750 + 0.1133 / 0.000743 ≈ 2903. At x = 0, when bs +
				// 2*cs*(v - vb) is negative and both tables pick the same band, u comes back
				// exactly as v.
				u = vb + (-bs - Math.Sqrt(Math.Pow(bs, 2.0) - 4.0 * cs * (aS - su))) / (2.0 * cs);
				// Scales with the square of velocity and with bullet weight: u = 3100 and g = 150
				// give 9,610,000 * 150 / 450400 ≈ 3200.5.
				en = Math.Pow(u, 2.0) * g / 450400.0;
				f = 14.0069 + 6.59285 * (u / v - 0.65) - 1.94051 * Math.Pow(u / v - 0.65, 2.0);
				tu = at + bt * (u - vb) + ct * Math.Pow(u - vb, 2.0);
				t = c1 / ro * (tu - tv);
				d = 12.0 * f * Math.Pow(t, 2.0);
				ym = 48.599999999999994 * Math.Pow(t, 2.0);
                // Proportional to how much t exceeds 3*x/v, so it is zero when flight time equals
                // 3*x/v.
                df = 176.0 * (t - 3.0 * x / v);
				// Adds the zero slope to the drop and offset; it is h at x = 0 and about zero at x
				// = r0.
				e = x * e0 - d + h;
				hm = ym + 0.4 * h;
				// At the first row hm is exactly h, not the formula's value.
				if (x == 0.0)
				{
					hm = h;
				}
				// Each factor is 1.0, so the stored values equal the computed ones.
				double cfElevation = 1.0;
				double cfVelocity = 1.0;
				double cfEnergy = 1.0;

				// The slot index equals the range, so with dx greater than 1 only every dx-th slot
				// is written here.
				snaps[range].Range = range;
				snaps[range].Elevation = e * cfElevation;
				snaps[range].Velocity = u * cfVelocity;
				snaps[range].Energy = en * cfEnergy;
				snaps[range].TimeofFlight = t;
				snaps[range].Drop = -d * cfElevation;
				snaps[range].EstMaxY = hm * cfElevation;
				snaps[range].Deflection_10mphwind = df;

				// range and x advance together; dx must be positive for the loop to progress
				// toward mx or maxDistance.
				range += dx;
				x += dx;
			} while (x <= mx && i == 0 && range < maxDistance);

            FixWindDrift(snaps, maxDistance + 1);

			// These run over every index below maxDistance, including slots this loop skipped.
			CalcLeads(snaps, maxDistance);
			CalcAngledElevation(snaps, Angle, maxDistance);
		}

		/// <summary>
		/// Fills the twelve lead columns, each proportional to TimeofFlight. Each factor is 1.46666
		/// times the speed in its field name, so doubling the flight time doubles every lead.
		/// </summary>
		private void CalcLeads(SNAPSHOT[] snaps, int maxDistance)
		{
			for (int i = 0; i < maxDistance; i++)
			{
				snaps[i].Lead_5mph = snaps[i].TimeofFlight * 7.3333;
				snaps[i].Lead_10mph = snaps[i].TimeofFlight * 14.6666;
				snaps[i].Lead_15mph = snaps[i].TimeofFlight * 22.0;
				snaps[i].Lead_20mph = snaps[i].TimeofFlight * 29.3333;
				snaps[i].Lead_25mph = snaps[i].TimeofFlight * 36.6666;
				snaps[i].Lead_30mph = snaps[i].TimeofFlight * 44.0;
				snaps[i].Lead_35mph = snaps[i].TimeofFlight * 51.3333;
				snaps[i].Lead_40mph = snaps[i].TimeofFlight * 58.6666;
				snaps[i].Lead_45mph = snaps[i].TimeofFlight * 66.0;
				snaps[i].Lead_50mph = snaps[i].TimeofFlight * 73.3333;
				snaps[i].Lead_55mph = snaps[i].TimeofFlight * 80.6666;
				snaps[i].Lead_60mph = snaps[i].TimeofFlight * 88.0;
			}
		}

		/// <summary>
		/// Adds part of the drop to the elevation for a shot angle in degrees, for every slot below
		/// maxDistance.
		/// </summary>
		private void CalcAngledElevation(SNAPSHOT[] snaps, double Angle, int maxDistance)
		{
			// Example: 60 degrees gives 1 - 0.5 = 0.5, and 0 degrees gives 0, which leaves
			// AngledElevation equal to Elevation.
			double adjustment = 1.0 - Math.Cos(Angle * (Math.PI / 180.0));

			for (int i = 0; i < maxDistance; i++)
			{
				// Drop is stored as -d, and Math.Abs makes the added amount non-negative whatever
				// its sign.
				snaps[i].AngledElevation = snaps[i].Elevation + Math.Abs(snaps[i].Drop * adjustment);
			}
		}

        private void FixWindDrift(SNAPSHOT[] snaps, int maxDistance)
		{
		}

		/// <summary>
		/// The midpoint of the current band; v - vb or u - vb is the offset fed into both
		/// quadratics. It and the six coefficient fields below always change together.
		/// </summary>
		private double vb;

		private double aS;

		private double bs;

		private double cs;

		private double at;

		private double bt;

		private double ct;

		/// <summary>
		/// The s-value at muzzle velocity, computed once per run from the do_table1 band.
		/// </summary>
		private double sv;

		private double tv;

		/// <summary>
		/// The s-value at the current distance; it only grows with x, which moves do_table2 toward
		/// slower bands.
		/// </summary>
		private double su;

		private double x;

		private double f, af, df, rf;

		private double ro;

		private double u;

		private double en;

		private double tu;

		private double t;

		private double d;

		private double ym;

		private double hm;

		/// <summary>
		/// e is the elevation of the current row; e0 is the per-distance slope that zero_angle
		/// sets.
		/// </summary>
		private double e, e0;

		public const int _MAXDISTANCE = 3001;

		/// <summary>
		/// CalculateBallistics assigns v, g, h, c1, r0, al, tf and mx before they are read, so
		/// these starting values are replaced on each run.
		/// </summary>
		private double v = 3100.0;

		private double g = 150.0;

		private double h = -1.5;

		private double c1 = 0.493;

		private double r0 = 250.0;

		private double al = 500.0;

		private double tf = 50.0;

		private double mx = 1000.0;

        private double b_BallisticCoeff;
        private double b_BulletWeight;
        private double b_Velocity;
    }
}
