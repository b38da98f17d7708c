/*
 * Reads a SYLK spreadsheet file into rows of text values and turns those rows into caliber, case,
 * powder, primer and bullet records for the PointBlank lists. LoadSLK keeps only cell records and
 * row-carrying format records, and ParseSLKData walks them to fill MasterData with one list of
 * non-empty values per row. Each ParseDatainto method reads MasterData, skips rows whose first
 * value starts with ';', \\ or //, and adds records to the list passed in. MasterData is never
 * cleared, so a second LoadSLK appends its rows to those already held.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace SlkReader
{
	public class CSlkReader
	{
		/// <summary>
		/// Holds one ArrayList of value strings per spreadsheet row; every ParseDatainto method and
		/// DupCheck read it.
		/// </summary>
		ArrayList MasterData;

		public CSlkReader()
		{
			MasterData = new ArrayList();
		}

		/// <summary>
		/// Returns false when the file is missing or reading it throws; otherwise it parses the
		/// kept lines and returns true.
		/// </summary>
		public bool LoadSLK(string filename)
		{
			ArrayList slkRaw = new ArrayList();
			
			if (!File.Exists(filename))
				return(false);

			try
			{
				StreamReader slkreader = new StreamReader(filename);
				string rowData = "";

				while (rowData != null)
				{
					rowData = slkreader.ReadLine();
					if (!string.IsNullOrEmpty(rowData))
					{
						// F lines carrying ;Y are kept because ParseSLKData starts a new row for
						// each of them; lines of other record types are dropped.
						if (rowData.Substring(0, 1).CompareTo("F") == 0 && rowData.IndexOf(";Y") > -1)
						{
							slkRaw.Add(rowData);
						}
						if (rowData.Substring(0, 1).CompareTo("C") == 0)
						{
							slkRaw.Add(rowData);
						}
					}
				}
				slkreader.Close();
			}
			catch
			{
				return (false);
			}

			ParseSLKData(slkRaw);
			return (true);
		}

		/// <summary>
		/// Example: C;Y2;X1;K"Acme" starts a new row holding Acme, and a following C;X2;K.308 adds
		/// .308 to that same row, because only Y and F start rows. X is skipped, so a blank cell
		/// leaves no gap and later values shift left.
		/// </summary>
		private void ParseSLKData(ArrayList slkRaw)
		{
			ArrayList rowData = new ArrayList();
			// This first list collects any values seen before the first Y or F.
			MasterData.Add(rowData);

			foreach (string rowstr in slkRaw)
			{
				char[] localStr = rowstr.ToCharArray(0, rowstr.Length);

				int index = 0;
				while (index < localStr.Length && localStr[index]!='\0')
				{
				switch (localStr[index])
				{
					case 'C':
						index += 2;
						continue;
					case 'X':
						// X and Y values are skipped up to and past their terminating ';'.
						index++;
						while (localStr[index] != ';')
							index++;
						index++;
						continue;
					case 'F':
						// The rest of an F record is ignored; the record only starts a new row.
						index = localStr.Length;
						rowData = new ArrayList();
						MasterData.Add(rowData);
						continue;
					case 'Y':
						index++;
						while (localStr[index] != ';')
							index++;
						index++;
						rowData = new ArrayList();
						MasterData.Add(rowData);
						continue;

					case 'K':
						char[] tempstr = new char[localStr.Length];
						index++;

						int i = 0;
						// A quoted value runs to the closing quote, and the index++ below steps
						// over that quote, leaving the scan on the next ';'.
						if (localStr[index] == '"')
						{
							for (index++; index < localStr.Length; tempstr[i++] = localStr[index++])
							  if (localStr[index] == '"')
								break;
							}
							else
							{
							  // An unquoted value ends at ';' or at either of two control
							  // characters.
							  for (; index < localStr.Length && localStr[index] != ';' && localStr[index] != (char)16 && localStr[index] != (char)19; tempstr[i++] = localStr[index++])
							  {
							  }
							}
						

						string xstr = new string(tempstr, 0, i);

						// Empty values are dropped, so positions within a row count only non-empty
						// cells.
						if (xstr.Length > 0)
						{
							rowData.Add(xstr);
						}
						index++;
						continue;
				}
				
					// Any other field, such as a formula, is skipped up to its ';', so letters in
					// it are not taken for field markers.
					while (index < localStr.Length && localStr[index] != ';')
						index++;
					index++;
				}
			}
		}
		
		/// <summary>
		/// Each caliber row needs at least two values: the diameter, then the name.
		/// </summary>
		public void ParseDataintoCalibers(ArrayList calibersList)
		{
			foreach (ArrayList arrLocal in MasterData)
			{
				if (arrLocal.Count > 1)
				{
					string localStr = arrLocal[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						PointBlank.CPointBlank.calDesc aCalDesc = new PointBlank.CPointBlank.calDesc();
                         
						aCalDesc.dia = arrLocal[0].ToString() ;
						aCalDesc.name = arrLocal[1].ToString();

						double value = PointBlank.Units.SafeStr2Double(aCalDesc.dia, true);
						// The diameter is normalised through a double; with a '.' separator, 0.308
						// formats as .308 and 7 as 7.000.
						aCalDesc.dia = string.Format("{0:.000}", value);
						chars = aCalDesc.dia.ToCharArray(0, aCalDesc.dia.Length);
						if (chars[0] == '0')
							aCalDesc.dia = aCalDesc.dia.Substring(1, aCalDesc.dia.Length - 1);

						// keep calibers sorted
						int recNum = -1;
						// The new entry goes just before the first entry with the same diameter
						// text, otherwise it is appended, so equal diameters end up together with
						// the newest first.
						foreach (PointBlank.CPointBlank.calDesc bCalDesc in calibersList)
						{
							if (bCalDesc.dia == aCalDesc.dia)
							{
								recNum = calibersList.IndexOf(bCalDesc);
								break;
							}
						}
						if (recNum == -1)
							calibersList.Add(aCalDesc);
						else
							calibersList.Insert(recNum, aCalDesc);
					}
				}
			}
		}

		public void ParseDataintoCases(ArrayList caseList)
		{
			foreach (ArrayList arrLocal in MasterData)
			{
				// A case row needs only one value, the manufacturer.
				if (arrLocal.Count != 0)
				{
					string localStr = arrLocal[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						PointBlank.CPointBlank.CASE _case = new PointBlank.CPointBlank.CASE();

						_case.mfg = arrLocal[0].ToString();
					
						caseList.Add(_case);
					}
				}
			}
		}

		public void ParseDataintoPowders(ArrayList powderList)
		{
			foreach (ArrayList currArrLocal in MasterData)
			{
				// Powder and primer rows need a manufacturer and a name.
				if (currArrLocal.Count > 1)
				{
					string localStr = currArrLocal[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						PointBlank.CPointBlank.POWDER powder = new PointBlank.CPointBlank.POWDER();

						powder.mfg = currArrLocal[0].ToString();
						powder.name = currArrLocal[1].ToString();
					
						powderList.Add(powder);
					}
				}
			}
		}

		public void ParseDataintoPrimers(ArrayList primersList)
		{
			foreach (ArrayList currArrLocal in MasterData)
			{
				if (currArrLocal.Count > 1)
				{
					// split of CSV Header
					string localStr = currArrLocal[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						PointBlank.CPointBlank.PRIMER primer = new PointBlank.CPointBlank.PRIMER();

						primer.mfg = currArrLocal[0].ToString();
						primer.name = currArrLocal[1].ToString();
					
						primersList.Add(primer);
					}
				}
			}
		}

		public void ParseDataintoBullets(ArrayList BulletList)
		{
			foreach (ArrayList currArrLocal in MasterData)
			{
				if (currArrLocal.Count != 0)
				{
					// split of CSV Header
					string localStr = currArrLocal[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						// skip over commented out lines
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						// A bullet row needs six values in this order: manufacturer, diameter,
						// weight, model, bc and sd. Shorter rows are shown to the user and
						// skipped.
						if (currArrLocal.Count < 6) // test for a fully completed
						{
							string msg = "There appears to be a problem with a the bullet entry. Missing a required Field, skipping the entry" + Environment.NewLine + Environment.NewLine;
							for (int loc = 0; loc < currArrLocal.Count; loc++)
							{
								msg += currArrLocal[loc]?.ToString() + Environment.NewLine;
							}

							MessageBox.Show(msg,"Load Error");
						}
						else
						{
							PointBlank.CPointBlank.BULLET bullet = new PointBlank.CPointBlank.BULLET();

							bullet.mfg = currArrLocal[0].ToString(); //Mfg
							bullet.name = currArrLocal[3].ToString(); // desc/Model
							
							bullet.dia = currArrLocal[1].ToString(); // diameter
							bullet.weight = currArrLocal[2].ToString(); // weight
							bullet.bc = currArrLocal[4].ToString(); //bc
							bullet.sd = currArrLocal[5].ToString(); // sd

							if (bullet.mfg != "" || bullet.name != "" || bullet.dia != "")
							{
								// Trim off any leading zero
								chars = bullet.bc.ToCharArray(0, bullet.bc.Length);
								// With the leading zero trimmed, 0.308 is stored as .308.
								if (chars[0] == '0')
									bullet.bc = bullet.bc.Substring(1, bullet.bc.Length - 1);

								chars = bullet.dia.ToCharArray(0, bullet.dia.Length);
								if (chars[0] == '0')
									bullet.dia = bullet.dia.Substring(1, bullet.dia.Length - 1);

								// An sd of 0 is replaced by the sectional density: weight in
								// grains over 7000 gives pounds, which is then divided by the
								// diameter squared. For 150 grains at .308 this is 0.021429 /
								// 0.094864, which rounds to 0.226.
								if (bullet.sd.CompareTo("0") == 0)
									bullet.sd = Math.Round(PointBlank.Units.SafeStr2Double(bullet.weight, true) / 7000 / (PointBlank.Units.SafeStr2Double(bullet.dia, true) * PointBlank.Units.SafeStr2Double(bullet.dia, true)), 3).ToString();

								// Rounds bc to three places and rewrites it with double.ToString,
								// so .47512 becomes 0.475 in the current culture's format.
								bullet.bc = Math.Round(PointBlank.Units.SafeStr2Double(bullet.bc, true), 3).ToString();

								// keep diameters sorted
								bullet.ddia = PointBlank.Units.SafeStr2Double(bullet.dia, true);
								int recNum = -1;
								// The new bullet goes before the first entry whose diameter is
								// equal or larger, so a list filled only here stays in ascending
								// order. With .224 and .308 present, a .264 bullet lands at index
								// 1.
								foreach (PointBlank.CPointBlank.BULLET bBullet in BulletList)
								{
									if (bBullet.ddia == bullet.ddia || bBullet.ddia > bullet.ddia)
									{
										recNum = BulletList.IndexOf(bBullet);
										break;
									}
								}
								if (recNum == -1)
									BulletList.Add(bullet);
								else
									BulletList.Insert(recNum, bullet);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes to the console each pair of non-comment rows whose first six values match, once
		/// for each order of the pair; both rows must hold at least six values.
		/// </summary>
		void DupCheck()
		{
			for (int i = 0; i < MasterData.Count; i++)
			{
				ArrayList aData = MasterData[i] as ArrayList;
				if (aData.Count != 0)
				{
					// split of CSV Header
					string localStr = aData[0].ToString();
					char[] chars = localStr.ToCharArray(0, localStr.Length);
					if (chars[0] != ';')
					{
						if (chars[0] == '\\' && chars[1] == '\\')
							continue;
						if (chars[0] == '/' && chars[1] == '/')
							continue;

						for (int j = 0; j < MasterData.Count; j++)
						{
							if (j != i)
							{
								ArrayList bData = MasterData[j] as ArrayList;
								if (bData.Count != 0)
								{
									// split of CSV Header
									localStr = bData[0].ToString();
									chars = localStr.ToCharArray(0, localStr.Length);
									if (chars[0] != ';')
									{
										// These continue statements skip only the row j being
										// compared, not row i.
										if (chars[0] == '\\' && chars[1] == '\\')
											continue;
										if (chars[0] == '/' && chars[1] == '/')
											continue;


										// check for duplicates
										if (aData[0].ToString().CompareTo(bData[0].ToString()) == 0 &&
											aData[1].ToString().CompareTo(bData[1].ToString()) == 0 &&
											aData[2].ToString().CompareTo(bData[2].ToString()) == 0 &&
											aData[3].ToString().CompareTo(bData[3].ToString()) == 0 &&
											aData[4].ToString().CompareTo(bData[4].ToString()) == 0 &&
											aData[5].ToString().CompareTo(bData[5].ToString()) == 0)
											Console.WriteLine("DUPLICATE: " +
												aData[0].ToString() +" "+ // Mfg
												aData[1].ToString() +" "+ // diameter
												aData[2].ToString() +" "+ // weight
												aData[3].ToString() +" "+// desc/Model
												aData[4].ToString() +" "+ // bc
												aData[5].ToString()	 // sd
												);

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
