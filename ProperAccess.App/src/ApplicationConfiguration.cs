internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        System.Windows.Forms.Application.EnableVisualStyles();
        // Must run before any window is created, or WinForms throws.
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
#if NET
        // System-aware scaling uses the primary monitor's DPI.
        System.Windows.Forms.Application.SetHighDpiMode(System.Windows.Forms.HighDpiMode.SystemAware);
#endif
    }
}
