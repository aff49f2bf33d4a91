// Stand-in for the QWhale editor library, which can't be had here: a plain multi-line text box
// with the members DormeNix calls, and the parser components its form declares.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QWhale.Editor
{
    public class SyntaxEdit : TextBox
    {
        public SyntaxEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            ScrollBars = ScrollBars.Both;
        }

        public SyntaxPaint SyntaxPaint { get; } = new SyntaxPaint();

        // Mono does not lay out a docked text box whose tab page has not been shown yet.
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) Parent?.PerformLayout();
        }
    }

    public class SyntaxPaint
    {
        public bool DrawColumnsIndent { get; set; }
    }
}

namespace QWhale.Syntax
{
    public class Parser : Component
    {
    }

    public class XmlParser : Parser
    {
    }
}
