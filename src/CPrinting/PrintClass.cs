using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CPrinting
{

public class PrintClass
{
		public PrintDocument printDoc = new PrintDocument();

		PageSettings pgSettings = new  PageSettings();
		PrinterSettings prtSettings = new PrinterSettings();

		public PrintClass()
		{}


		public void eventPrint(Object sender, EventArgs e)
		{
			// take printdoc settings
			printDoc.DefaultPageSettings = pgSettings;
			// printdialog open
			PrintDialog pd = new PrintDialog();
			pd.Document = printDoc;
			if(pd.ShowDialog() == DialogResult.OK)
			{
				// here print ok print execute
				printDoc.Print();
			}
		}

		public void eventPrintPreview(Object sender, EventArgs e)
		{
			// print preview dialog open
			// Mono's preview keeps using the controller it finds on the document, so each
			// preview starts from a fresh one to collect its own pages.
			printDoc.PrintController = new StandardPrintController();
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			ppd.Document = printDoc;
			ppd.ClientSize = new Size(600,480);
			ppd.ShowDialog();
		}

		public void eventPageSetup(Object sender, EventArgs e)
		{
			// page setup dialog open
			PageSetupDialog psd = new PageSetupDialog();
			// The dialog edits pgSettings in place, and eventPrint applies them later. Preview
			// does not take them until a print has been run.
			psd.PageSettings = pgSettings;
			psd.PrinterSettings = prtSettings;
			psd.AllowOrientation = true;
			psd.AllowMargins = true;
			psd.ShowDialog();
		}

}
}
