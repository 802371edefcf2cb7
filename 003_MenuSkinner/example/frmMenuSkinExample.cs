// One short example of MenuSkin: the form's MainMenu and ContextMenu are skinned;
// File > Plain menus calls UnSkin on both.
using System;
using System.Drawing;
using System.Windows.Forms;
using MenuSkinner;

namespace MenuSkinExample
{
    public class frmMenuSkinExample : Form
    {
        public frmMenuSkinExample()
        {
            InitializeComponent();
        }

        /// <summary>
        /// mnuPlain_Click is wired through the MenuItem constructor. Only mnuOpen gets an icon,
        /// through SetIcon, and menuSkin is tied to this form through ParentForm.
        /// </summary>
        private void InitializeComponent()
        {
            mnuOpen = new MenuItem("&Open", null, Shortcut.CtrlO);
            mnuChecked = new MenuItem("&Checked") { Checked = true };
            mnuRadio = new MenuItem("&Radio") { Checked = true, RadioCheck = true };
            mnuPlain = new MenuItem("&Plain menus", mnuPlain_Click);
            mnuMain = new MainMenu(new[] { new MenuItem("&File", new[] { mnuOpen, new MenuItem("-"), mnuChecked, mnuRadio, mnuPlain }) });
            mnuContext = new ContextMenu(new[] { new MenuItem("Co&py"), new MenuItem("&Paste") });
            menuSkin = new MenuSkin();
            menuSkin.SetIcon(mnuOpen, SystemIcons.Information.ToBitmap());
            menuSkin.ParentForm = this;

            ClientSize = new Size(320, 200);
            ContextMenu = mnuContext;
            Menu = mnuMain;
            Name = "frmMenuSkinExample";
            Text = "MenuSkin example";
        }

        /// <summary>
        /// Both the main menu and the context menu are passed to UnSkin, so neither keeps the skin.
        /// </summary>
        private void mnuPlain_Click(object sender, EventArgs e)
        {
            menuSkin.UnSkin(mnuMain);
            menuSkin.UnSkin(mnuContext);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its menus, dialogs and clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMenuSkinExample());
        }

        private MainMenu mnuMain;
        private ContextMenu mnuContext;
        private MenuItem mnuOpen;
        private MenuItem mnuChecked;
        private MenuItem mnuRadio;
        private MenuItem mnuPlain;
        public MenuSkin menuSkin;
    }
}
