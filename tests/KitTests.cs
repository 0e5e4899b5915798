namespace ObleLix.Tests;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;
using Xunit;

/// <summary>The kit's controls and icons; WinForms tests share one collection so none run in parallel.</summary>
[Collection("WinForms")]
public class KitTests
{
    /// <summary>Raises a protected On… handler, as the mouse or focus would.</summary>
    internal static void Raise(Control control, string handler, EventArgs e) =>
        control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, new object[] { e });

    /// <summary>
    /// Renders off screen with DrawToBitmap, so no form has to be shown; x and y must fall inside
    /// the control's size.
    /// </summary>
    private static Color Paint(Control control, int x, int y)
    {
        using var bitmap = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
        return bitmap.GetPixel(x, y);
    }

    [Fact]
    public void EveryIconDrawsAndLeavesTheGraphicsAsFound()
    {
        using var bitmap = new Bitmap(48, 48);
        using var g = Graphics.FromImage(bitmap);
        // Non-default transform and smoothing catch an icon that resets Graphics state instead of
        // restoring it.
        g.TranslateTransform(1, 2);
        g.SmoothingMode = SmoothingMode.None;
        foreach (IconKind kind in Enum.GetValues(typeof(IconKind)))
        {
            g.Clear(Color.White);
            // A 44 square shifted by (1, 2) still fits the 48 bitmap.
            Icons.Draw(g, kind, new Rectangle(0, 0, 44, 44), Color.Black);
            bool inked = false;
            for (var x = 0; x < 48 && !inked; x++)
            {
                for (var y = 0; y < 48 && !inked; y++)
                {
                    // Any pixel darker than mid-grey counts as ink; both loops stop at the first
                    // one.
                    inked = bitmap.GetPixel(x, y).R < 128;
                }
            }

            Assert.True(inked, kind + " drew nothing");
            // The identity matrix plus the (1, 2) offset set above.
            Assert.Equal(new[] { 1f, 0f, 0f, 1f, 1f, 2f }, g.Transform.Elements);
            Assert.Equal(SmoothingMode.None, g.SmoothingMode);
        }

        // An undefined kind throws rather than drawing nothing.
        Assert.Throws<ArgumentOutOfRangeException>(() => Icons.Draw(g, (IconKind)999, new Rectangle(0, 0, 24, 24), Color.Black));
    }

    [Fact]
    public void PrimaryButtonTakesTheHoverToneAndGivesItBack()
    {
        using var button = new PrimaryButton();
        Raise(button, "OnMouseEnter", EventArgs.Empty);
        Assert.Equal(Theme.AccentHover, button.BackColor);
        Raise(button, "OnMouseLeave", EventArgs.Empty);
        Assert.Equal(Theme.Accent, button.BackColor);
    }

    [Fact]
    public void FieldBoxIsTintedWhileFocused()
    {
        using var field = new FieldBox();
        Raise(field, "OnEnter", EventArgs.Empty);
        Assert.Equal(Theme.FieldFocus, field.BackColor);
        Raise(field, "OnLeave", EventArgs.Empty);
        Assert.Equal(Theme.Field, field.BackColor);
    }

    [Fact]
    public void IconButtonFillPutsSelectedOverPressedOverHover()
    {
        using var parent = new Panel { BackColor = Color.White, Size = new Size(100, 50) };
        var button = new IconButton { Parent = parent, Size = new Size(80, 36) };
        // (40, 18) is the centre of the 80×36 button; with no state set it shows the parent's
        // white.
        Assert.Equal(Color.White.ToArgb(), Paint(button, 40, 18).ToArgb());
        Raise(button, "OnMouseEnter", EventArgs.Empty);
        var hover = Paint(button, 40, 18);
        Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 40, 18, 0));
        var pressed = Paint(button, 40, 18);
        // Each state darkens the fill: white, then hover, then pressed.
        Assert.True(hover.R < 255 && pressed.R < hover.R, $"hover {hover}, pressed {pressed}");
        button.Selected = true;
        // Selected wins while the mouse is still down.
        Assert.Equal(Theme.SidebarHot.ToArgb(), Paint(button, 40, 18).ToArgb());
    }

    [Fact]
    public void PaintedControlsShowTheirAccentAtDesignScale()
    {
        using var form = new Form { BackColor = Theme.Back };
        var card = new StatCard { Parent = form, Caption = "Kart", Value = "12", AccentBar = Theme.Ok };
        var header = new HeaderBar("Başlık") { Parent = form };
        var section = new Section { Parent = form, Size = new Size(120, 60) };
        // At this scale S returns its argument unchanged, so the pixel positions below are design
        // units.
        Assert.Equal(12, Theme.S(card, 12));
        // Column 1 lies inside the card's left accent bar.
        Assert.Equal(Theme.Ok.ToArgb(), Paint(card, 1, card.Height / 2).ToArgb());
        Assert.Equal(Theme.Accent.ToArgb(), Paint(header, 2, header.Height / 2).ToArgb());
        Assert.Equal(Theme.Surface.ToArgb(), Paint(section, 60, 30).ToArgb());
    }
}
