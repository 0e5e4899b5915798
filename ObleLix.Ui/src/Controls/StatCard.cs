/*
 * Draws a fixed-layout dashboard tile. It fills a rounded panel, then draws a vertical accent
 * strip on the left edge, a small dim caption and a large bold value below it. Every property
 * change triggers a repaint.
 */
using System.Drawing.Drawing2D;

namespace ObleLix.Ui.Controls;

/// <summary>Small dashboard tile with an accent bar, caption and large value text.</summary>
public sealed class StatCard : Control
{
    /// <summary>
    /// Each setter calls Invalidate, so assigning a new caption, value or colour redraws the tile
    /// on the next paint.
    /// </summary>
    public string Caption { get; set { field = value; Invalidate(); } } = "";
    public string Value { get; set { field = value; Invalidate(); } } = "—";
    public Color AccentBar { get; set { field = value; Invalidate(); } } = Theme.Accent;

    public StatCard()
    {
        // UserPaint with double buffering keeps repaints flicker-free, and ResizeRedraw repaints
        // the whole tile when its size changes.
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        Size = new Size(180, 88);
        Font = Theme.Ui(9f);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        // Clearing with the parent's colour makes the corners outside the rounded path match the
        // background.
        if (Parent != null) g.Clear(Parent.BackColor);

        // Width - 1 and Height - 1 keep the right and bottom border stroke inside the client area.
        using (var path = Theme.RoundRect(new Rectangle(0, 0, Width - 1, Height - 1), Theme.S(this, 12)))
        using (var fill = new SolidBrush(Theme.Surface))
        {
            g.FillPath(fill, path);
            using (var pen = new Pen(Theme.Border)) g.DrawPath(pen, path);
        }

        using (var accent = new SolidBrush(AccentBar))
            g.FillRectangle(accent, 0, Theme.S(this, 14), Theme.S(this, 4), Height - Theme.S(this, 28));

        TextRenderer.DrawText(g, Caption, Theme.Ui(8f), new Rectangle(Theme.S(this, 16), Theme.S(this, 14), Width - 24, 20),
            Theme.TextDim, TextFormatFlags.NoPadding);
        TextRenderer.DrawText(g, Value, Theme.Ui(16f, FontStyle.Bold), new Rectangle(Theme.S(this, 16), Theme.S(this, 36), Width - 24, 36),
            Theme.Text, TextFormatFlags.NoPadding);
    }
}
