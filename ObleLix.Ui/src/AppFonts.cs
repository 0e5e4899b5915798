namespace ObleLix.Ui;

using System.Drawing;
using System.Drawing.Text;
using System.Linq;

/// <summary>Chooses the font family that Theme.Ui hands out.</summary>
public static class AppFonts
{
    private const string Preferred = "Segoe UI";

    /// <summary>The system's sans-serif until Initialize runs, so controls made before it still get a font.</summary>
    internal static FontFamily Family { get; private set; } = FontFamily.GenericSansSerif;

    /// <summary>Takes the kit's preferred UI family where it is installed, else the system's sans-serif.</summary>
    public static void Initialize()
    {
        using var installed = new InstalledFontCollection();
        Family = installed.Families.Any(f => f.Name == Preferred) ? new FontFamily(Preferred) : FontFamily.GenericSansSerif;
    }
}
