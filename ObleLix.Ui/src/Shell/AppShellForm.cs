namespace ObleLix.Ui.Shell;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;

/// <summary>
/// The main window: a sidebar of navigation entries on the left and the selected entry's page in
/// the content area.
/// </summary>
public sealed class AppShellForm : Form
{
    private const int SidebarWidth = 240;

    private readonly Func<string, Control> _createPage;
    private readonly Panel _content = new() { Dock = DockStyle.Fill, BackColor = Theme.Back };
    private readonly List<IconButton> _entries = new();
    private Control? _page;

    /// <summary>Pages come from createPage by the entry's id, each when its entry is selected.</summary>
    public AppShellForm(string title, string subtitle, NavItem[] nav, Func<string, Control> createPage)
    {
        _createPage = createPage;
        Text = title;
        BackColor = Theme.Back;
        Font = Theme.Ui(9f);
        StartPosition = FormStartPosition.CenterScreen;
        var sidebar = new Panel { Dock = DockStyle.Left, Width = SidebarWidth, BackColor = Theme.Surface, AutoScroll = true };
        sidebar.Controls.Add(new Label { Text = title, Bounds = new Rectangle(16, 14, SidebarWidth - 32, 26), Font = Theme.Ui(12f, FontStyle.Bold), ForeColor = Theme.Text });
        sidebar.Controls.Add(new Label { Text = subtitle, Bounds = new Rectangle(16, 40, SidebarWidth - 32, 20), Font = Theme.Ui(9f), ForeColor = Theme.TextDim });
        int y = 68;
        string? group = null;
        foreach (var item in nav)
        {
            // A caption opens each run of entries that share a group.
            if (item.Group is not null && item.Group != group)
            {
                sidebar.Controls.Add(new Label { Text = item.Group, Bounds = new Rectangle(16, y + 8, SidebarWidth - 32, 20), Font = Theme.Ui(8f, FontStyle.Bold), ForeColor = Theme.Muted });
                y += 28;
            }

            group = item.Group;
            var entry = new IconButton { Icon = item.Icon, Text = item.Title, ShowText = true, SelectedBar = Theme.SidebarBar, Bounds = new Rectangle(0, y, SidebarWidth, 36) };
            entry.Click += (_, _) => Open(entry, item.Id);
            sidebar.Controls.Add(entry);
            _entries.Add(entry);
            y += 36;
        }

        // Docking runs from the last added control, so the sidebar takes the left edge before the
        // content fills the rest.
        Controls.Add(_content);
        Controls.Add(sidebar);
        ClientSize = new Size(1100, y + 16);
        Open(_entries[0], nav[0].Id);
    }

    /// <summary>Selects entry alone and shows a newly built page for id in place of the last one.</summary>
    private void Open(IconButton entry, string id)
    {
        foreach (var other in _entries)
        {
            other.Selected = other == entry;
            other.Invalidate();
        }

        var page = _createPage(id);
        page.Dock = DockStyle.Fill;
        _content.Controls.Add(page);
        _page?.Dispose();
        _page = page;
    }
}
