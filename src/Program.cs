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
            // Applies visual styles and the text rendering setting before the form is built.
            ApplicationConfiguration.Initialize();
            Application.Run(new FrmP1PortSimulator());
        }
    }
}
