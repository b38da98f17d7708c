/*
 * Prints a ListView as a grid of bordered cells over as many pages as needed, with each column
 * drawn at 1.2 times its on-screen width. Initialize resets the state, and the first PrintListView
 * call after it runs CalcLayout. CalcLayout splits the columns into bands that fit the page width
 * and splits each band into row ranges that fit the page height. Each call then draws one stored
 * page, and IsCompleted turns true once the last page has been drawn.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace PrintListView
{
	class CPrintListView
	{
		SolidBrush whiteBrush;
		SolidBrush greyBrush;

		Pen greyPen;
		Pen blackPen;

		StringFormat drawFormat;
		Font drawFont;
		SolidBrush drawBrush;

		/// <summary>
		/// Holds the last measured header text size; both methods use its Height as the row height.
		/// </summary>
		SizeF stringSize;

		bool PrintingCompleted;
		bool bCalcLayout;

		int printpagenum;

		/// <summary>
		/// startRow and endRow are the first and last row indexes. startCol and endCol are the
		/// start (inclusive) and end (exclusive) column indexes.
		/// </summary>
		class printPageVars
		{
			public int startRow;
			public int endRow;
			public int startCol;
			public int endCol;
		}

		/// <summary>
		/// Holds one printPageVars per page, in print order: all row ranges of the first column
		/// band, then those of the next band.
		/// </summary>
		ArrayList pages;

		public CPrintListView()
		{
			whiteBrush = new SolidBrush(Color.White);
			greyBrush = new SolidBrush(Color.LightGray);
			greyPen = new Pen(Color.LightGray,1);
			blackPen = new Pen(Color.Black,1);

			drawFormat = new StringFormat();
			drawFont = new Font("Arial",10);
			drawBrush = new SolidBrush(System.Drawing.Color.Black);

			stringSize = new SizeF();

			pages = new ArrayList();
		}

		public void Initialize()
		{
			pages.Clear();
			printpagenum = 0;
			bCalcLayout = true;
			PrintingCompleted = false;
		}

		public bool IsCompleted()
		{
			return (PrintingCompleted);
		}

		/// <summary>
		/// Example with startX 50, right margin 500 and column widths 100, 200, 300, 100: the
		/// scaled edges reach 170, 410, then 770, which closes band 0 to 2. The edge restarts at
		/// 410 for column 2, reaches 530 on the last column, and band 2 to 4 follows.
		/// </summary>
		public void CalcLayout(PrintPageEventArgs e, ListView lv, float startX, float startY)
		{
			float rightX = startX;
			float colWidthScale = 1.2f;

			printPageVars localpv;

			Graphics g = e.Graphics;
			int colStart = 0;
			for (int colCnt = 0; colCnt < lv.Columns.Count; colCnt++)
			{
				stringSize = g.MeasureString(lv.Columns[colCnt].Text, drawFont);
				rightX += lv.Columns[colCnt].Width * colWidthScale;

				if ((rightX > e.MarginBounds.Right) || (colCnt == lv.Columns.Count - 1))
				{
					// Pushing the index to Count puts the last column inside the band's exclusive
					// end, even when that column overflows the margin.
					if (colCnt == lv.Columns.Count - 1)
						colCnt++;

					// reset Y coordinates and row cnt
					float lastY = startY;
					int rowCnt = 0;
					int lastrowCnt = rowCnt;
					while (rowCnt < lv.Items.Count)
					{
						// The first row counts double to leave room for the header drawn above it.
						if (rowCnt == 0)
							lastY += stringSize.Height * 2;
						else
							lastY += stringSize.Height;
						rowCnt++;

						// The row that crosses the bottom margin stays on the closed page as its
						// last row, and the next page starts after it.
						if (lastY > e.MarginBounds.Bottom)
						{
							localpv = new printPageVars();
							localpv.startRow = lastrowCnt;
							localpv.endRow = rowCnt - 1;
							localpv.startCol = colStart;
							localpv.endCol = colCnt;
							pages.Add(localpv);


							lastY = startY;
							lastrowCnt = rowCnt;
						}
					}


					// With no items, or with a break on the final row, this page has startRow past
					// endRow and draws no rows.
					localpv = new printPageVars();
					localpv.startRow = lastrowCnt;
					// endRow is stored inclusive, here and in the page break above.
					localpv.endRow = rowCnt - 1;
					localpv.startCol = colStart;
					localpv.endCol = colCnt;
					pages.Add(localpv);


					if (colCnt < lv.Columns.Count)
						rightX = startX + lv.Columns[colCnt].Width * colWidthScale;
					colStart = colCnt;
				}
			}
		}

		public float PrintListView(PrintPageEventArgs e, ListView lv, float startX, float startY, float height, float width)
		{
			float rightX = startX;

			float colWidthScale = 1.2f;

			Graphics g = e.Graphics;


			// The layout needs this page's Graphics and margins, so it is built on the first page
			// event after Initialize.
			if (bCalcLayout)
			{
				bCalcLayout = false;
				CalcLayout(e, lv, startX, startY);
			}

			// get page to print
			printPageVars localpv = pages[printpagenum] as printPageVars;

			// for each row/record
			for (int rowCnt = localpv.startRow; rowCnt <= localpv.endRow; rowCnt++)
			{
				if (rowCnt < lv.Items.Count)
				{
					// Add the header if the first column
					if (rowCnt == 0)
					{
						// Only row 0 gets a header, so the header shows only on the first page of
						// each column band.
						for (int colcnt = localpv.startCol; colcnt < localpv.endCol; colcnt++)
						{
							// Draw Header
							stringSize = g.MeasureString(lv.Columns[colcnt].Text, drawFont);
							g.FillRectangle(greyBrush, rightX, startY, lv.Columns[colcnt].Width * colWidthScale, stringSize.Height);
							g.DrawRectangle(blackPen, rightX, startY, lv.Columns[colcnt].Width * colWidthScale, stringSize.Height);

							drawFormat.Alignment = StringAlignment.Center;
							g.DrawString(lv.Columns[colcnt].Text, drawFont, Brushes.Black, rightX + lv.Columns[colcnt].Width * colWidthScale / 2, startY, drawFormat);

							rightX += lv.Columns[colcnt].Width * colWidthScale;
						}
						startY += stringSize.Height;
					}

					// Reset the X to left side
					rightX = startX;

					// For each Column in the Row we wish to print
					for (int colcnt = localpv.startCol; colcnt < localpv.endCol; colcnt++)
					{
						// Draw each Column for the row
						stringSize = g.MeasureString(lv.Columns[colcnt].Text, drawFont);
						stringSize.Width *= 1.2f;
						// Cell height follows the header text measure, not the item text.
						g.FillRectangle(whiteBrush, rightX, startY, lv.Columns[colcnt].Width * colWidthScale, stringSize.Height);
						g.DrawRectangle(blackPen, rightX, startY, lv.Columns[colcnt].Width * colWidthScale, stringSize.Height);

						drawFormat.Alignment = StringAlignment.Center;
						// Every item needs a subitem for each column in the band, because SubItems
						// is indexed by the column number.
						g.DrawString(lv.Items[rowCnt].SubItems[colcnt].Text, drawFont, Brushes.Black, rightX + lv.Columns[colcnt].Width * colWidthScale / 2, startY, drawFormat);

						rightX += lv.Columns[colcnt].Width * colWidthScale;
					}

					//Increment Y do a new line
					startY += stringSize.Height;
				}

			}
			// Wrapping to zero lets the same layout be drawn again from its first page without
			// calling Initialize.
			printpagenum++;

			PrintingCompleted = false;
			if (printpagenum == pages.Count)
			{
				PrintingCompleted = true;
				printpagenum = 0;
			}
			return (startY);
		}
	}
}
