namespace P1Simulator
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            // Applies visual style and DPI settings before the form is built.
            Application.Run(new FrmP1PortSimulator());
        }
    }
}
