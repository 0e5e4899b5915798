/*
 * Draws stroked line icons with GDI+. Every shape is written in coordinates on a 24 by 24 grid,
 * and Draw maps that grid onto the target rectangle with a translate and a scale. Render then
 * strokes the shape chosen by IconKind. Draw saves the Graphics state first and restores it after
 * Render returns, which brings back the caller's transform and modes. Small helpers turn flat
 * coordinate lists into polylines, polygons, circles, dots and rounded boxes, and a few icons
 * compute their points in their own methods.
 */
namespace ObleLix.Ui.Controls;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>Stroked line icons on a 24-unit grid.</summary>
public static class Icons
{
    /// <summary>
    /// Every coordinate in Render and the icon methods is in these units. Draw scales by box size
    /// divided by 24, so a 48-pixel box doubles each unit.
    /// </summary>
    private const float Grid = 24f;

    public static void Draw(Graphics g, IconKind kind, Rectangle box, Color color, float stroke = 2f)
    {
        var state = g.Save();
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
        g.TranslateTransform(box.X, box.Y);
        // Width and height are scaled separately, so a box that isn't square stretches the icon.
        // The pen width is in grid units too: a stroke of 2 in an 18-pixel box draws about 1.5
        // pixels.
        g.ScaleTransform(box.Width / Grid, box.Height / Grid);
        using var pen = new Pen(color, stroke) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round };
        using var fill = new SolidBrush(color);
        Render(g, kind, pen, fill);
        // If Render throws, this Restore is never reached. The using declarations still dispose
        // the pen and the brush.
        g.Restore(state);
    }

    private static void Lines(Graphics g, Pen p, params float[] xy) => g.DrawLines(p, Points(xy));

    /// <summary>
    /// Pairs a flat list x0, y0, x1, y1 and so on into points. Integer division drops an odd
    /// trailing value, so 5 numbers give 2 points.
    /// </summary>
    private static PointF[] Points(float[] xy)
    {
        var pts = new PointF[xy.Length / 2];
        for (var i = 0; i < pts.Length; i++)
        {
            pts[i] = new PointF(xy[i * 2], xy[(i * 2) + 1]);
        }

        return pts;
    }

    private static void Poly(Graphics g, Pen p, params float[] xy) => g.DrawPolygon(p, Points(xy));

    private static void Segment(Graphics g, Pen p, float x1, float y1, float x2, float y2) =>
        g.DrawLine(p, x1, y1, x2, y2);

    private static void Circle(Graphics g, Pen p, float cx, float cy, float r) =>
        g.DrawEllipse(p, cx - r, cy - r, r * 2, r * 2);

    private static void Dot(Graphics g, Brush b, float cx, float cy, float r) =>
        g.FillEllipse(b, cx - r, cy - r, r * 2, r * 2);

    /// <summary>
    /// Builds a closed rounded rectangle from four arcs of diameter 2r, going clockwise from the
    /// top-left corner. GraphicsPath joins each arc's end to the next arc's start with a straight
    /// edge, and CloseFigure adds the left edge.
    /// </summary>
    private static void RoundBox(Graphics g, Pen p, float x, float y, float w, float h, float r)
    {
        using var path = new GraphicsPath();
        float d = r * 2f;
        path.AddArc(x, y, d, d, 180, 90);
        path.AddArc(x + w - d, y, d, d, 270, 90);
        path.AddArc(x + w - d, y + h - d, d, d, 0, 90);
        path.AddArc(x, y + h - d, d, d, 90, 90);
        path.CloseFigure();
        g.DrawPath(p, path);
    }

    /// <summary>
    /// Each case draws its strokes in grid units under the transform Draw set. Any kind without a
    /// case throws ArgumentOutOfRangeException.
    /// </summary>
    private static void Render(Graphics g, IconKind kind, Pen p, Brush f)
    {
        switch (kind)
        {
            case IconKind.Home:
                // The roof is an open polyline. The walls are a closed box whose top edge runs
                // under the roof line, and three segments make the door.
                Lines(g, p, 3, 12, 12, 4, 21, 12);
                Poly(g, p, 6, 12, 6, 20.5f, 18, 20.5f, 18, 12);
                Segment(g, p, 10, 20.5f, 10, 14.5f);
                Segment(g, p, 14, 20.5f, 14, 14.5f);
                Segment(g, p, 10, 14.5f, 14, 14.5f);
                break;
            case IconKind.Map:
                // A closed outline of eight points forms three folded panels. The two fold lines
                // are drawn separately at x 9 and x 15.
                Poly(g, p, 9, 4, 3, 6, 3, 20, 9, 18, 15, 20, 21, 18, 21, 4, 15, 6);
                Segment(g, p, 9, 4, 9, 18);
                Segment(g, p, 15, 6, 15, 20);
                break;
            case IconKind.Plus:
                Segment(g, p, 12, 5, 12, 19);
                Segment(g, p, 5, 12, 19, 12);
                break;
            case IconKind.Minus:
                Segment(g, p, 5, 12, 19, 12);
                break;
            case IconKind.Close:
                Segment(g, p, 6, 6, 18, 18);
                Segment(g, p, 18, 6, 6, 18);
                break;
            case IconKind.Check:
                Lines(g, p, 5, 12.5f, 10, 17.5f, 19, 7);
                break;
            case IconKind.Up:
                Lines(g, p, 6, 15, 12, 9, 18, 15);
                break;
            case IconKind.Down:
                Lines(g, p, 6, 9, 12, 15, 18, 9);
                break;
            case IconKind.ArrowRight:
                Segment(g, p, 4, 12, 20, 12);
                Lines(g, p, 14, 6, 20, 12, 14, 18);
                break;
            case IconKind.ArrowLeft:
                Segment(g, p, 20, 12, 4, 12);
                Lines(g, p, 10, 6, 4, 12, 10, 18);
                break;
            case IconKind.ArrowRightAll:
                Lines(g, p, 4, 6, 10, 12, 4, 18);
                Lines(g, p, 11, 6, 17, 12, 11, 18);
                Segment(g, p, 20.5f, 5, 20.5f, 19);
                break;
            case IconKind.ArrowLeftAll:
                Lines(g, p, 20, 6, 14, 12, 20, 18);
                Lines(g, p, 13, 6, 7, 12, 13, 18);
                Segment(g, p, 3.5f, 5, 3.5f, 19);
                break;
            case IconKind.Trash:
                Segment(g, p, 4, 7, 20, 7);
                Lines(g, p, 9, 7, 9, 4, 15, 4, 15, 7);
                Lines(g, p, 6, 7, 7, 20, 17, 20, 18, 7);
                Segment(g, p, 10.5f, 11, 10.5f, 16);
                Segment(g, p, 13.5f, 11, 13.5f, 16);
                break;
            case IconKind.Save:
                Poly(g, p, 4, 3, 16.5f, 3, 21, 7.5f, 21, 21, 4, 21);
                Lines(g, p, 17, 21, 17, 13, 7, 13, 7, 21);
                Lines(g, p, 7, 3, 7, 8, 14, 8);
                break;
            case IconKind.Download:
                Segment(g, p, 12, 4, 12, 15);
                Lines(g, p, 7, 10.5f, 12, 15.5f, 17, 10.5f);
                Lines(g, p, 4.5f, 15, 4.5f, 20, 19.5f, 20, 19.5f, 15);
                break;
            case IconKind.Refresh:
                RefreshIcon(g, p);
                break;
            case IconKind.Search:
                Circle(g, p, 10.5f, 10.5f, 6.5f);
                Segment(g, p, 15.5f, 15.5f, 20, 20);
                break;
            case IconKind.Gear:
                GearIcon(g, p);
                break;
            case IconKind.Document:
                Lines(g, p, 6, 3, 14, 3, 19, 8, 19, 21, 6, 21, 6, 3);
                Lines(g, p, 14, 3, 14, 8, 19, 8);
                Segment(g, p, 9, 13, 16, 13);
                Segment(g, p, 9, 17, 16, 17);
                break;
            case IconKind.BarChart:
                Segment(g, p, 3.5f, 20.5f, 20.5f, 20.5f);
                Poly(g, p, 6, 12, 9.5f, 12, 9.5f, 20.5f, 6, 20.5f);
                Poly(g, p, 10.5f, 7, 14, 7, 14, 20.5f, 10.5f, 20.5f);
                Poly(g, p, 15, 3.5f, 18.5f, 3.5f, 18.5f, 20.5f, 15, 20.5f);
                break;
            case IconKind.Table:
                RoundBox(g, p, 3.5f, 4, 17, 16, 2);
                Segment(g, p, 3.5f, 10, 20.5f, 10);
                Segment(g, p, 3.5f, 15, 20.5f, 15);
                Segment(g, p, 9.5f, 4, 9.5f, 20);
                break;
            case IconKind.Print:
                Lines(g, p, 7, 8, 7, 3, 17, 3, 17, 8);
                RoundBox(g, p, 3.5f, 8, 17, 9, 2);
                Poly(g, p, 7, 14, 17, 14, 17, 21, 7, 21);
                break;
            case IconKind.Eye:
                // Two cubic Béziers meeting at (2, 12) and (22, 12) form the upper and lower
                // halves of the outline.
                g.DrawBezier(p, 2, 12, 7, 5, 17, 5, 22, 12);
                g.DrawBezier(p, 22, 12, 17, 19, 7, 19, 2, 12);
                Circle(g, p, 12, 12, 3);
                break;
            case IconKind.Folder:
                Poly(g, p, 3, 6, 9.5f, 6, 11.5f, 8.5f, 21, 8.5f, 21, 19, 3, 19);
                break;
            case IconKind.Clock:
                Circle(g, p, 12, 12, 9);
                Lines(g, p, 12, 7, 12, 12, 15.5f, 14);
                break;
            case IconKind.Lock:
                RoundBox(g, p, 5, 11, 14, 10, 2);
                // The shackle is the top half of an 8 by 9 ellipse, drawn from 180 to 360 degrees.
                // Its ends are at x 8 and x 16, where the two short verticals take it down to the
                // body at y 11.
                g.DrawArc(p, 8, 3.5f, 8, 9, 180, 180);
                Segment(g, p, 8, 8, 8, 11);
                Segment(g, p, 16, 8, 16, 11);
                Dot(g, f, 12, 16, 1.3f);
                break;
            case IconKind.Plug:
                Segment(g, p, 9, 3, 9, 8);
                Segment(g, p, 15, 3, 15, 8);
                Lines(g, p, 6, 8, 18, 8, 18, 12);
                // In GDI+ angles run clockwise with y pointing down, so 0 to 180 degrees is the
                // lower half of this 12-unit circle.
                g.DrawArc(p, 6, 6, 12, 12, 0, 180);
                Segment(g, p, 6, 12, 6, 8);
                Segment(g, p, 12, 18, 12, 22);
                break;
            case IconKind.Usb:
                UsbIcon(g, p, f);
                break;
            case IconKind.ClearList:
                Segment(g, p, 4, 6, 14, 6);
                Segment(g, p, 4, 12, 10, 12);
                Segment(g, p, 4, 18, 14, 18);
                Segment(g, p, 14.5f, 12.5f, 20.5f, 18.5f);
                Segment(g, p, 20.5f, 12.5f, 14.5f, 18.5f);
                break;
            case IconKind.Sparkle:
                // The star alternates between four tips, 9 units from (12, 12), and four inner
                // corners at 9.8 and 14.2.
                Poly(g, p, 12, 3, 14.2f, 9.8f, 21, 12, 14.2f, 14.2f, 12, 21, 9.8f, 14.2f, 3, 12, 9.8f, 9.8f);
                break;
            case IconKind.Route:
                Circle(g, p, 6, 18, 2.5f);
                Circle(g, p, 18, 6, 2.5f);
                g.DrawBezier(p, 8.5f, 18, 19, 18, 5, 6, 15.5f, 6);
                break;
            case IconKind.Person:
                Circle(g, p, 12, 8, 4);
                g.DrawArc(p, 4.5f, 14, 15, 14, 180, 180);
                break;
            case IconKind.Pin:
                PinIcon(g, p);
                break;
            case IconKind.Alert:
                Poly(g, p, 12, 3.5f, 21.5f, 20, 2.5f, 20);
                Segment(g, p, 12, 9.5f, 12, 14);
                Dot(g, f, 12, 17, 1.2f);
                break;
            case IconKind.CircleSlash:
                Circle(g, p, 12, 12, 9);
                Segment(g, p, 5.6f, 5.6f, 18.4f, 18.4f);
                break;
            case IconKind.Bolt:
                Poly(g, p, 13, 2.5f, 4.5f, 13.5f, 11, 13.5f, 10, 21.5f, 19.5f, 10, 13, 10);
                break;
            case IconKind.Pulse:
                Lines(g, p, 2.5f, 12, 7, 12, 10, 4.5f, 14, 19.5f, 17, 12, 21.5f, 12);
                break;
            case IconKind.Shield:
                Lines(g, p, 4.5f, 11, 4.5f, 5.5f, 12, 3, 19.5f, 5.5f, 19.5f, 11);
                g.DrawBezier(p, 19.5f, 11, 19.5f, 16, 16, 19.5f, 12, 21);
                g.DrawBezier(p, 12, 21, 8, 19.5f, 4.5f, 16, 4.5f, 11);
                break;
            case IconKind.Monitor:
                RoundBox(g, p, 3, 4, 18, 12, 2);
                Segment(g, p, 12, 16, 12, 20);
                Segment(g, p, 8, 20, 16, 20);
                break;
            case IconKind.Door:
                Lines(g, p, 6, 21, 6, 3, 18, 3, 18, 21);
                Segment(g, p, 3.5f, 21, 20.5f, 21);
                Dot(g, f, 15, 12.5f, 1.3f);
                break;
            case IconKind.Parking:
                RoundBox(g, p, 3.5f, 3.5f, 17, 17, 3);
                // The bowl of the P is the right half of a 5.5-unit circle from the top of the
                // stem down to its middle.
                Lines(g, p, 9.5f, 17, 9.5f, 7, 12.5f, 7);
                // The arc's centre x is 9.75 + 2.75 = 12.5. Its top end therefore meets the bar
                // from the stem at (12.5, 7), and its bottom end is at (12.5, 12.5), where the
                // next segment returns to the stem.
                g.DrawArc(p, 9.75f, 7, 5.5f, 5.5f, 270, 180);
                Segment(g, p, 12.5f, 12.5f, 9.5f, 12.5f);
                break;
            case IconKind.Food:
                // Fork on the left: three tines joined by a half ellipse above its handle.
                Segment(g, p, 5.5f, 3, 5.5f, 7);
                Segment(g, p, 9.5f, 3, 9.5f, 7);
                Segment(g, p, 7.5f, 3, 7.5f, 21);
                // The lower half of a 4 by 6 ellipse centred at (7.5, 7) has its ends at (5.5, 7)
                // and (9.5, 7), the bottoms of the outer tines.
                g.DrawArc(p, 5.5f, 4, 4, 6, 0, 180);
                // Knife on the right: a straight back with the blade bulging out.
                Segment(g, p, 16.5f, 3, 16.5f, 21);
                g.DrawBezier(p, 16.5f, 3, 19.5f, 5, 19.5f, 11, 16.5f, 13);
                break;
            case IconKind.Elevator:
                RoundBox(g, p, 4, 3, 16, 18, 2);
                Poly(g, p, 12, 6.5f, 15, 10, 9, 10);
                Poly(g, p, 9, 14, 15, 14, 12, 17.5f);
                break;
            case IconKind.Building:
                Lines(g, p, 4.5f, 21, 4.5f, 3.5f, 14, 3.5f, 14, 21);
                Lines(g, p, 14, 9, 19.5f, 9, 19.5f, 21);
                Segment(g, p, 2.5f, 21, 21.5f, 21);
                Dot(g, f, 7.5f, 7.5f, 1.1f);
                Dot(g, f, 11, 7.5f, 1.1f);
                Dot(g, f, 7.5f, 12, 1.1f);
                Dot(g, f, 11, 12, 1.1f);
                Dot(g, f, 7.5f, 16.5f, 1.1f);
                Dot(g, f, 11, 16.5f, 1.1f);
                Dot(g, f, 16.75f, 13, 1.1f);
                Dot(g, f, 16.75f, 17, 1.1f);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(kind));
        }
    }

    private static void RefreshIcon(Graphics g, Pen p)
    {
        // A 270-degree arc of radius 7 about (12, 12) runs from 45 degrees to 315 degrees, leaving
        // a quarter-circle gap on the right.
        g.DrawArc(p, 5, 5, 14, 14, 45, 270);
        // The arrow tip sits at the arc's end, 315 degrees: tx = 12 + 7·cos 315° ≈ 16.95 and ty =
        // 12 + 7·sin 315° ≈ 7.05.
        double theta = 315 * Math.PI / 180;
        float tx = 12 + (7 * (float)Math.Cos(theta));
        float ty = 12 + (7 * (float)Math.Sin(theta));
        // Atan2(cos θ, -sin θ) is the direction in which the arc is moving at θ. Adding π turns it
        // backwards: at 315 degrees that tangent is 45 degrees and back is 225 degrees, so both
        // wings trail behind the tip.
        double back = Math.Atan2(Math.Cos(theta), -Math.Sin(theta)) + Math.PI;
        // Each wing is 5 units long and lies 0.75 radians (about 43 degrees) to either side of
        // back.
        const double wingSpread = 0.75;
        PointF Wing(double spread) =>
            new(tx + (5 * (float)Math.Cos(back + spread)), ty + (5 * (float)Math.Sin(back + spread)));
        g.DrawLines(p, new[] { Wing(-wingSpread), new PointF(tx, ty), Wing(wingSpread) });
    }

    private static void GearIcon(Graphics g, Pen p)
    {
        var pts = new List<PointF>();
        // The gear has eight teeth, 45 degrees apart. Each tooth adds four points: roots at ±11
        // degrees on radius 7 and tips at ±7 degrees on radius 9.8. The straight edge from one
        // tooth's +11-degree root to the next tooth's root at 34 degrees forms the gap between
        // teeth.
        for (var i = 0; i < 8; i++)
        {
            double a = i * 45 * Math.PI / 180;
            foreach (var (deg, r) in new[] { (-11.0, 7.0), (-7.0, 9.8), (7.0, 9.8), (11.0, 7.0) })
            {
                double dr = deg * Math.PI / 180;
                pts.Add(new PointF(12 + (float)(r * Math.Cos(a + dr)), 12 + (float)(r * Math.Sin(a + dr))));
            }
        }

        g.DrawPolygon(p, pts.ToArray());
        Circle(g, p, 12, 12, 3);
    }

    private static void UsbIcon(Graphics g, Pen p, Brush f)
    {
        Segment(g, p, 12, 20, 12, 3.5f);
        Lines(g, p, 9.3f, 6.5f, 12, 3.5f, 14.7f, 6.5f);
        Lines(g, p, 12, 15, 6.5f, 11.5f, 6.5f, 9.5f);
        // The circle's bottom point, (6.5, 9.5), is where the left arm ends.
        Circle(g, p, 6.5f, 8, 1.5f);
        Lines(g, p, 12, 12, 17.5f, 9, 17.5f, 7.5f);
        // The centre of the square's bottom edge is (17.5, 7.5), the end of the right arm.
        g.DrawRectangle(p, 16, 4.5f, 3, 3);
        Dot(g, f, 12, 20, 2.3f);
    }

    private static void PinIcon(Graphics g, Pen p)
    {
        using var path = new GraphicsPath();
        // The arc of a 12-unit circle centred at (12, 9.5) runs 240 degrees from 150 degrees to 30
        // degrees, passing over the top. Its ends, (6.8, 12.5) and (17.2, 12.5), are where the two
        // lines to the point (12, 21) start and end, so the outline is closed without gaps.
        path.AddArc(6f, 3.5f, 12f, 12f, 150, 240);
        path.AddLine(17.2f, 12.5f, 12, 21);
        path.AddLine(12, 21, 6.8f, 12.5f);
        path.CloseFigure();
        g.DrawPath(p, path);
        Circle(g, p, 12, 9.5f, 2.2f);
    }
}
