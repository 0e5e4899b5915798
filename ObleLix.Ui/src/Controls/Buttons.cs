/*
 * Sets up three WinForms controls in their constructors with colours and a font from Theme: a
 * borderless flat Button on the accent fill, a flat Button with a one-pixel border on the surface
 * fill, and a single-line TextBox. Both buttons are 36 pixels high. The borderless button changes
 * its back colour on pointer enter and leave, and the text box changes its back colour on focus
 * enter and leave. The bordered button keeps one fill.
 */
namespace ObleLix.Ui.Controls;

using System;
using System.Drawing;
using System.Windows.Forms;
using ObleLix.Ui;

/// <summary>The two kit button tones: primary and outlined. Both 36px high.</summary>
public sealed class PrimaryButton : Button
{
    public PrimaryButton()
    {
        FlatStyle = FlatStyle.Flat;
        // A border size of 0 removes the flat-style outline, so the accent fill reaches every
        // edge.
        FlatAppearance.BorderSize = 0;
        BackColor = Theme.Accent;
        ForeColor = Theme.OnAccent;
        Font = Theme.Ui(9f, FontStyle.Bold);
        Cursor = Cursors.Hand;
        Height = 36;
        // Only the left and right padding are set, to 12 each, which keeps the label off the
        // sides.
        Padding = new Padding(12, 0, 12, 0);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        // BackColor changes before base runs, so MouseEnter handlers already see the hover colour.
        // OnMouseLeave writes Theme.Accent back rather than the earlier value, so a BackColor set
        // from outside lasts only until the first hover.
        BackColor = Theme.AccentHover;
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        BackColor = Theme.Accent;
        base.OnMouseLeave(e);
    }
}

public sealed class GhostButton : Button
{
    public GhostButton()
    {
        FlatStyle = FlatStyle.Flat;
        FlatAppearance.BorderColor = Theme.Border;
        FlatAppearance.BorderSize = 1;
        BackColor = Theme.Surface;
        ForeColor = Theme.Text;
        Font = Theme.Ui(9f, FontStyle.Regular);
        Cursor = Cursors.Hand;
        Height = 36;
    }
}

/// <summary>Single-line text box with the kit field fill, tinted on focus.</summary>
public sealed class FieldBox : TextBox
{
    public FieldBox()
    {
        BorderStyle = BorderStyle.FixedSingle;
        BackColor = Theme.Field;
        ForeColor = Theme.Text;
        Font = Theme.Ui(9f, FontStyle.Regular);
    }

    protected override void OnEnter(EventArgs e)
    {
        // On leave, Theme.Field is written back, not whatever BackColor was before focus.
        BackColor = Theme.FieldFocus;
        base.OnEnter(e);
    }

    protected override void OnLeave(EventArgs e)
    {
        BackColor = Theme.Field;
        base.OnLeave(e);
    }
}
