/*
 * Edits the header and footer text kept in config.xml: the constructor loads both nodes into the
 * text boxes, the confirm button writes them back and saves, and the cancel button closes without
 * writing.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace RalreRio
{
    public partial class HeaderandFooter : Form
    {
        // The same file and nodes that ScreenAreaControl.getImage() reads on every copy and save.
        private string file = AppDomain.CurrentDomain.BaseDirectory + "\\config.xml";
        private XmlDocument xmlDoc = new XmlDocument();

        public HeaderandFooter()
        {
            InitializeComponent();
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            // Both nodes must exist, or SelectSingleNode returns null and the constructor throws;
            // PreserveWhitespace keeps the file's layout when it is saved.
            xmlDoc.Load(file);
            textBox1.Text = xmlDoc.SelectSingleNode("root/HeaderandFooter/Header").InnerText;
            textBox2.Text = xmlDoc.SelectSingleNode("root/HeaderandFooter/Footer").InnerText;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            xmlDoc.SelectSingleNode("root/HeaderandFooter/Header").InnerText = textBox1.Text;
            xmlDoc.SelectSingleNode("root/HeaderandFooter/Footer").InnerText = textBox2.Text;
            xmlDoc.Save(file);
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
