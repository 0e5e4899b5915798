namespace ObleLix.Ui.Shell;

using System.Drawing;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;

/// <summary>A home page: title, subtitle and a row of stat cards in the given order.</summary>
public sealed class DashboardPage : UserControl
{
    public DashboardPage(string title, string subtitle, params (string Caption, string Value, Color Accent)[] cards)
    {
        BackColor = Theme.Back;
        Padding = new Padding(24);
        var row = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        foreach (var card in cards)
        {
            row.Controls.Add(new StatCard { Caption = card.Caption, Value = card.Value, AccentBar = card.Accent, Margin = new Padding(0, 0, 16, 16) });
        }

        Controls.Add(row);
        PageHeading.Add(this, title, subtitle);
    }
}
