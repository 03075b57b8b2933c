namespace NorviDor.Objs
{
    using System.Drawing.Printing;

    /// <summary>
    /// Printer settings per print format. The printer name of a format is kept in the user
    /// settings under "PRINTER_" + format (e.g. PRINTER_FOIL); with no name saved, the system's
    /// default printer is used.
    /// </summary>
    public class PrinterSettingsObj
    {
        public static PrinterSettings LoadPrinterSettings(PrintFormatType type)
        {
            PrinterSettings settings = new PrinterSettings();
            string name = fmPPP.userSettings == null ? "" : fmPPP.userSettings.Get("PRINTER_" + type);
            if (name != "")
            {
                settings.PrinterName = name;
            }
            return settings;
        }
    }
}
