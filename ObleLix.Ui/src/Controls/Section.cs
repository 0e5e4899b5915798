/*
 * Draws a Panel as a rounded card. It clears to the parent's back colour so the area outside the
 * curved corners matches the parent, fills the rounded path with Theme.Surface, and strokes the
 * path with Theme.Border. CornerRadius passes through Theme.S before it is used, and changing it
 * does not repaint by itself.
 */
namespace ObleLix.Ui.Controls;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObleLix.Ui;

/// <summary>
/// A rounded card with a border, painted over the parent's background.
/// </summary>
public sealed class Section : Panel
{
    public int CornerRadius { get; set; } = 12;

    public Section()
    {
        BackColor = Theme.Surface;
        SetStyle(
            ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
            | ControlStyles.ResizeRedraw,
            true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        if (Parent is not null)
        {
            g.Clear(Parent.BackColor);
        }

        // The path is one pixel smaller than the control, which keeps the border's right and
        // bottom edges inside the client area.
        using var path = Theme.RoundRect(new Rectangle(0, 0, Width - 1, Height - 1), Theme.S(this, CornerRadius));
        // The fill reads Theme.Surface directly, not BackColor. The constructor sets BackColor to
        // the same colour, so child controls that inherit the ambient BackColor match the card.
        using (var fill = new SolidBrush(Theme.Surface))
        {
            g.FillPath(fill, path);
        }

        using var border = new Pen(Theme.Border);
        g.DrawPath(border, path);
    }
}
