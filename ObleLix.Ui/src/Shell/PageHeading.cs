namespace ObleLix.Ui.Shell;

using System.Drawing;
using System.Windows.Forms;
using ObleLix.Ui;

/// <summary>The large bold title and dim subtitle that head every page.</summary>
internal static class PageHeading
{
    /// <summary>
    /// Top-docked controls stack from the last added down, so a page calls this after adding the
    /// parts that stand below the heading.
    /// </summary>
    internal static void Add(Control page, string title, string subtitle)
    {
        page.Controls.Add(new Label { Text = subtitle, Dock = DockStyle.Top, Height = 32, Font = Theme.Ui(9.5f), ForeColor = Theme.TextDim });
        page.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 40, Font = Theme.Ui(18f, FontStyle.Bold), ForeColor = Theme.Text });
    }
}
