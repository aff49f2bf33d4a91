using System.Windows.Forms;

namespace DormeNix
{
    public class MyTreeView : TreeView
    {
    }
}
