namespace ObleLix.Ui.Shell;

using System;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;

/// <summary>A module page: title, subtitle, a row of action buttons and an optional body below.</summary>
public sealed class ModulePage : UserControl
{
    private Control? _body;

    /// <summary>The first action gets the primary button, the others the outlined one.</summary>
    public ModulePage(string title, string subtitle, params (string Text, EventHandler Click)[] actions)
    {
        BackColor = Theme.Back;
        Padding = new Padding(24);
        var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(0, 0, 0, 16) };
        for (var i = 0; i < actions.Length; i++)
        {
            Button button = i == 0 ? new PrimaryButton() : new GhostButton();
            button.Text = actions[i].Text;
            button.AutoSize = true;
            button.Margin = new Padding(0, 0, 8, 0);
            button.Click += actions[i].Click;
            bar.Controls.Add(button);
        }

        Controls.Add(bar);
        PageHeading.Add(this, title, subtitle);
    }

    /// <summary>Shows body filling the page below the buttons, in place of any earlier body.</summary>
    public void SetBody(Control body)
    {
        if (_body is not null)
        {
            Controls.Remove(_body);
        }

        _body = body;
        body.Dock = DockStyle.Fill;
        Controls.Add(body);
        // The fill is laid out last, into the room the top-docked heading and buttons leave.
        body.BringToFront();
    }
}
