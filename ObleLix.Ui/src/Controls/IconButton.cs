/*
 * Draws a clickable control that keeps hover and press in two private flags and calls Invalidate
 * on every mouse enter, leave, down and up. OnPaint redraws everything. It picks one fill by
 * priority, then paints it either square or as a rounded path with an optional border. After that
 * it adds an optional left accent bar, the icon through Icons.Draw, and the text after the icon
 * when ShowText is set. The look comes from auto-properties, and setting one of them does not call
 * Invalidate.
 */
namespace ObleLix.Ui.Controls;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObleLix.Ui;

/// <summary>
/// A clickable button: a highlight fill on hover and an optional stroked icon, optional label.
/// </summary>
public class IconButton : Control
{
    /// <summary>
    /// _hot is true from mouse enter to mouse leave, and _down from mouse down to mouse up. Leave
    /// also clears _down, so the pressed fill ends once the pointer leaves.
    /// </summary>
    private bool _hot;
    private bool _down;

    public IconButton()
    {
        // UserPaint together with AllPaintingInWmPaint makes OnPaint draw the background as well.
        // Selectable and TabStop let the control take keyboard focus.
        SetStyle(
            ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
            | ControlStyles.Selectable | ControlStyles.ResizeRedraw,
            true);
        Cursor = Cursors.Hand;
        Size = new Size(40, 36);
        Font = Theme.Ui(9f, FontStyle.Regular);
        ForeColor = Theme.Text;
        TabStop = true;
    }

    public IconKind? Icon { get; set; }

    public Color IconColor { get; set; } = Theme.TextDim;

    public int IconSize { get; set; } = 18;

    /// <summary>Fill when at rest.</summary>
    public Color Normal { get; set; } = Color.Transparent;

    public Color Hover { get; set; } = Color.FromArgb(40, 100, 116, 139);

    public Color PressedColor { get; set; } = Color.FromArgb(70, 100, 116, 139);

    /// <summary>Corner radius; 0 is square.</summary>
    public int Radius { get; set; }

    /// <summary>When set, a rounded button gets a hairline border.</summary>
    public bool Outlined { get; set; }

    public bool ShowText { get; set; }

    /// <summary>
    /// When Selected is set, it overrides pressed and hover for the fill and switches the icon and
    /// text to Theme's sidebar colours.
    /// </summary>
    public bool Selected { get; set; }

    /// <summary>Accent bar on the left edge when selected; transparent hides it.</summary>
    public Color SelectedBar { get; set; } = Color.Transparent;

    public Color BorderColor { get; set; } = Theme.Grid;

    protected override void OnMouseEnter(EventArgs e)
    {
        _hot = true;
        Invalidate();
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        _hot = false;
        _down = false;
        Invalidate();
        base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        _down = true;
        Invalidate();
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        _down = false;
        Invalidate();
        base.OnMouseUp(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        // With no parent, nothing clears the old pixels. Only the fill below covers them, and on a
        // rounded button the corners stay as they were.
        if (Parent is not null)
        {
            g.Clear(Parent.BackColor);
        }

        // The fill priority is Selected, then pressed, then hover (only while Enabled), and
        // otherwise Normal.
        var fill = Selected ? Theme.SidebarHot :
            _down ? PressedColor :
            _hot && Enabled ? Hover : Normal;
        // Using Width - 1 and Height - 1 keeps the right and bottom edges of the path, and the pen
        // stroke drawn on it, inside the client area.
        var rect = new Rectangle(0, 0, Width - 1, Height - 1);
        // A Radius of 0 or less takes the square branch. That branch fills the whole
        // ClientRectangle and never draws a border, even when Outlined is set.
        int radius = Radius > 0 ? Theme.S(this, Radius) : 0;
        if (radius > 0)
        {
            using var shape = Theme.RoundRect(rect, radius);
            using (var brush = new SolidBrush(fill))
            {
                g.FillPath(brush, shape);
            }

            if (Outlined)
            {
                using var pen = new Pen(BorderColor);
                g.DrawPath(pen, shape);
            }
        }
        else
        {
            using var brush = new SolidBrush(fill);
            g.FillRectangle(brush, ClientRectangle);
        }

        if (Selected && SelectedBar.A > 0)
        {
            using var accent = new SolidBrush(SelectedBar);
            // The bar is 3 pixels wide and inset 6 pixels at the top and bottom, without going
            // through Theme.S. On a 36-pixel-high button the bar is 24 pixels tall.
            g.FillRectangle(accent, 0, 6, 3, Height - 12);
        }

        int pad = Theme.S(this, 12);
        int iconSize = Theme.S(this, IconSize);
        // Being disabled overrides Selected, so both the icon and the text turn Theme.Muted.
        var tone = Enabled ? (Selected ? Theme.SidebarBar : IconColor) : Theme.Muted;
        if (Icon is { } kind)
        {
            // The icon box sits pad from the left and is centred vertically: a height of 36 with
            // an iconSize of 18 puts it at y = 9.
            var iconBox = new Rectangle(pad, (Height - iconSize) / 2, iconSize, iconSize);
            Icons.Draw(g, kind, iconBox, tone, 2f);
        }

        if (ShowText && !string.IsNullOrEmpty(Text))
        {
            // Without an icon the text starts at pad. With an icon it starts after the icon plus a
            // gap of 10 passed through Theme.S. The text box stops 8 pixels short of the right
            // edge, and EndEllipsis cuts off text that doesn't fit.
            int left = Icon is null ? pad : pad + iconSize + Theme.S(this, 10);
            var textColor = Enabled ? (Selected ? Theme.SidebarText : ForeColor) : Theme.Muted;
            TextRenderer.DrawText(
                g,
                Text,
                Font,
                new Rectangle(left, 0, Width - left - 8, Height),
                textColor,
                TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
