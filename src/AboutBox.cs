/*
 * Shows the About dialog: the constructor fills its three labels from the executing assembly's
 * product, version and description attributes, and OK closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace VelleMex
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            // The assembly must carry an AssemblyProduct attribute, since the lookup gives null
            // without it and this line then throws.
            this.labelProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product;
            this.labelVersion.Text = "Version " + asm.GetName().Version.ToString();
            this.labelDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyDescriptionAttribute))).Description;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
