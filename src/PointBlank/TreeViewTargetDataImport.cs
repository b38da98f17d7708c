/*
 * Takes target data pasted as XML and adds it as a new target node under the load node given
 * through SetParentNode, which must be called before Import is clicked. The Import handler parses
 * the text, reads the session fields and the numbered shot elements by name through XmlVarReader,
 * and closes the form on success. Malformed XML aborts with a message before anything is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace PointBlank
{
    public class TreeViewTargetDataImport : System.Windows.Forms.Form
    {
        private ControlDatabase.LoadTreeNode m_lnode;
        private IContainer components = null;
        private TextBox m_data;
        private Label label1;
        private Button btnImport;
        
        public void SetParentNode(ControlDatabase.LoadTreeNode lnode) { m_lnode = lnode; }

        public string GetData() { return m_data.Text; }

        public TreeViewTargetDataImport()
        {
            InitializeComponent();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Empty text skips parsing, so the form still reports Import Completed and closes, but
            // adds no node.
            if (m_data.Text.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities or DTDs referenced by the pasted text are
                // not fetched.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(m_data.Text);
                }
                catch (XmlException)
                {
                    MessageBox.Show("The pasted text is not target data, import Aborted", "Import Error");
                    return;
                }
                XmlNode root = doc.DocumentElement;
                string name = XmlVarReader(root, "Name", "");
                string date = XmlVarReader(root, "Date", ""); ;
                string wind = XmlVarReader(root, "Wind", "");
                string gun = XmlVarReader(root, "Gun", "");// no place for this yet
                string cal = XmlVarReader(root, "Caliber", "");// no place for this yet
                string load = XmlVarReader(root, "Bullet", "");
                string temp = XmlVarReader(root, "Temp", "");
                string elev = XmlVarReader(root, "Angle", ""); // no place for this yet
                string targ_dist = XmlVarReader(root, "Dist", "");
                string powder = XmlVarReader(root, "Powder", "");
                               
                ControlDatabase.TargetTreeNode tn = new ControlDatabase.TargetTreeNode();

                tn.mName           = name;
                tn.Text            = name;
                tn.mDate           = date;
                tn.mWind           = Units.SafeStr2Double(wind, false);
                tn.mTemperature    = Units.SafeStr2Double(temp, false);
                tn.mTargDist       = Units.SafeStr2Double(targ_dist, false);

                // The node is attached before the shots are read, so an error in the shot loop
                // leaves it in the tree holding the shots read so far.
                m_lnode.Nodes.Add(tn);

                
                // Shots are looked up by the names shot0 through shot999. A missing number is
                // skipped, so gaps are allowed, and anything past shot999 is ignored.
                for (int i = 0; i < 1000; i++)
                {
                    string nodename = string.Format("shot{0}", i);
                    try
                    {
                        XmlNode n = root[nodename];
                        if (n != null)
                        {
                            string x = XmlVarReader(n, "x", "0.0");
                            string y = XmlVarReader(n, "y", "0.0");
                            string v = XmlVarReader(n, "v", "0.0");
                            ControlTarget.SHOT s = new ControlTarget.SHOT();
                            s.mVelocity = Units.SafeStr2Double(v, false);
                            s.mX = Units.SafeStr2Double(x, false);
                            s.mY = Units.SafeStr2Double(y, false);
                            s.mActive = true;
                            s.mColor = Color.White;
                            tn.mShotString.Add(s);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Internal Error, import Aborted\n\nIf this occurs, please email your external load data to the admin",
                            "Internal Error");
                        return;
                    }

                }
                
            }
            MessageBox.Show("Import Completed", "Success");
            Close();
        }

        /// <summary>
        /// Returns the text of the first direct child element named section, so
        /// &lt;Dist&gt;100&lt;/Dist&gt; gives "100", or defaultval when there is no such child.
        /// </summary>
        private string XmlVarReader(XmlNode root, string section, string defaultval)
        {
            XmlNode n = root[section];
            if (n != null)
            {
                return n.InnerText;

            }
            else
            {
                return defaultval;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_data = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_data
            // 
            this.m_data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_data.Location = new System.Drawing.Point(15, 25);
            this.m_data.Multiline = true;
            this.m_data.Name = "m_data";
            this.m_data.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_data.Size = new System.Drawing.Size(401, 252);
            this.m_data.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(273, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Copy the target data from your source and paste it below";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(170, 283);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import!";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // TreeViewTargetDataImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 318);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_data);
            this.Name = "TreeViewTargetDataImport";
            this.Text = "TreeViewTargetDataImport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
