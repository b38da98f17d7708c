/*
 * A form holding a web browser control; while the form is constructed it downloads a fixed HTTP
 * address and writes the response body to the console as ASCII text. The browser's navigation
 * events each write a fixed line to the console.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PointBlank
{
    public partial class Advertizing : Form
    {
        public Advertizing()
        {
            // The download starts only after the controls exist; it blocks the constructor, and
            // any request failure propagates out of it.
            InitializeComponent();
            
            FetchAdvert();
        }

        public void FetchAdvert()
        {
            StringBuilder stringBuilder = new StringBuilder();
            byte[] buf = new byte[8192];

            // GetResponse blocks until the server answers.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.adserver.example");
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
            System.IO.Stream resStream = response.GetResponseStream();

            
            // if something's there, add it to the string builder
            string tempString = null;
            // Read returns 0 only at the end of the stream, which is what ends the loop; a smaller
            // positive count is a partial chunk.
            int count = 0;

            do
            {
                // fill the buffer with data
                count = resStream.Read(buf, 0, buf.Length);

                // make sure there was something
                if (count != 0)
                {
                    // translate from bytes to ASCII text
                    tempString = System.Text.Encoding.ASCII.GetString(buf, 0, count);
                    // continue building
                    stringBuilder.Append(tempString);
                }
            }
            while (count > 0); // any more data to read?

            // The text goes only to the console; nothing in this file passes it to the browser
            // control.
            Console.WriteLine(stringBuilder.ToString());
        }

        /// <summary>
        /// Both browser handlers write the same fixed text to the console.
        /// </summary>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            Console.WriteLine("sdfsdfsd");
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Console.WriteLine("sdfsdfsd");
        }
    }
    
}
