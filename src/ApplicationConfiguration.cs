namespace DALNEVO
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            // Programın temel ayarlarını başlatır
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
#if NET
            System.Windows.Forms.Application.SetHighDpiMode(System.Windows.Forms.HighDpiMode.SystemAware);
#endif
        }
    }
}
