using System.Windows.Forms;

namespace Exchange
{
    /// <summary>
    /// Base of the project's forms: a data helper that is ready before a subclass's
    /// constructor body runs, and the name under which MainForm knows the window.
    /// </summary>
    public class MyForm : Form
    {
        public DataClass objDataClass = new DataClass();

        public string MYFormName { get; set; }

        public MyForm()
        {
            // The forms handle Esc, Delete and their shortcuts on the form itself.
            this.KeyPreview = true;
        }
    }
}
