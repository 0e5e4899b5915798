/*
 * Shows a dialog title as a Label docked to the top and 32 pixels high, and paints all of it
 * itself. It clears to its back colour, fills a small rounded accent bar centred vertically at the
 * left edge, draws the text to the right of the bar, and ends with a one-pixel border line along
 * the bottom.
 */
namespace ObleLix.Ui.Controls;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObleLix.Ui;

/// <summary>
/// The dialog title: an accent mark and the text, bolded.
/// </summary>
public sealed class HeaderBar : Label
{
    public HeaderBar(string text)
    {
        Text = text;
        Dock = DockStyle.Top;
        Height = 32;
        BackColor = Theme.Back;
        ForeColor = Theme.Text;
        Font = Theme.Ui(9f, FontStyle.Bold);
        // Double buffering hides the clear-then-draw sequence. ResizeRedraw repaints on every
        // resize, so the centred bar and the bottom line follow the new size.
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.Clear(BackColor);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        // The bar size and the text gap pass through Theme.S with this control. The corner radius
        // is half the bar width and at least 1, so a width of 4 gives a radius of 2 and fully
        // rounded ends.
        int barW = Theme.S(this, 4);
        int barH = Theme.S(this, 16);
        using (var bar = new SolidBrush(Theme.Accent))
        using (var shape = Theme.RoundRect(new Rectangle(0, (Height - barH) / 2, barW, barH), Math.Max(1, barW / 2)))
        {
            g.FillPath(bar, shape);
        }

        // The text y is (Height - Font.Height) / 2, so a height of 32 and a 15-pixel font give y =
        // 8. NoPadding drops TextRenderer's side padding, which keeps the gap after the bar exact.
        TextRenderer.DrawText(
            g,
            Text,
            Font,
            new Point(barW + Theme.S(this, 10), (Height - Font.Height) / 2),
            ForeColor,
            TextFormatFlags.NoPadding);
        using var pen = new Pen(Theme.Border);
        // The line is drawn last, at Height - 1, which is the bottom visible row, so it sits on
        // top of the bar and the text.
        g.DrawLine(pen, 0, Height - 1, Width, Height - 1);
    }
}
