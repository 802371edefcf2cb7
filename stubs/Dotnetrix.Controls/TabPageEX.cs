// Stands in for the third-party Dotnetrix TabPageEX: the pages of TabControlEX. MainForm uses only
// standard TabPage members.
using System.Windows.Forms;

namespace Dotnetrix.Controls
{
    public class TabPageEX : TabPage
    {
    }
}
