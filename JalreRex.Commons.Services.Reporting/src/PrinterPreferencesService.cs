/*
 * Holds one printer preferences object, created on first access as ManualPrinterPreferences, and
 * applies incoming preferences to it on request. SavePrinterPreferences first raises
 * GetPrinterPreferences with the held object. Only if a subscriber marks that event handled does
 * it update the paper size and then raise SavingPrinterPreferences with the incoming preferences.
 * Without a subscriber, nothing changes.
 */
using JalreRex.Presentation.Reporting;
using System;

namespace JalreRex.Commons.Services.Reporting
{
    public class PrinterPreferencesService
    {
        private PrinterPreferences pprinterPreferences;
        public PrinterPreferences PrinterPreferences { get { return pprinterPreferences ?? (pprinterPreferences = new ManualPrinterPreferences());} }

        public System.EventHandler<PrinterPreferencesEventArgs> GetPrinterPreferences;
        public System.EventHandler<PrinterPreferencesEventArgs> SavingPrinterPreferences;

        private bool OnGetPrinterPreferences(PrinterPreferences printerPreferences) {
            PrinterPreferencesEventArgs e = new PrinterPreferencesEventArgs(printerPreferences);
            if (GetPrinterPreferences != null) GetPrinterPreferences(this, e);
            return e.Handled;
        }

        public void SavePrinterPreferences(IPrinterPreferences printerPreferences) {
            if (OnGetPrinterPreferences(this.PrinterPreferences)) {
                UpdatePrinterPreferences(printerPreferences);
                OnSavePrinterPreferences(printerPreferences);
            }
        }

        /// <summary>
        /// Only the Manual printer type is applied, and only while the held object is a
        /// ManualPrinterPreferences; anything else leaves it untouched. The 10x14 option overrides
        /// the configured height and width.
        /// </summary>
        private void UpdatePrinterPreferences(IPrinterPreferences printerPreferences) {
            switch (printerPreferences.PrinterType) {
                case PrinterType.Manual: {
                        if (this.PrinterPreferences is ManualPrinterPreferences) {
                            var manualPrinterPreferences = this.PrinterPreferences as ManualPrinterPreferences;
                            if (printerPreferences.Demand10cx14) {
                                manualPrinterPreferences.PaperHeight = ConvertCenOfInchesToDmOfMilimeters(1400);
                                manualPrinterPreferences.PaperWidth = ConvertCenOfInchesToDmOfMilimeters(1000);
                            } else {
                                manualPrinterPreferences.PaperHeight = printerPreferences.ManualPaperHeightConfiguration;
                                manualPrinterPreferences.PaperWidth = printerPreferences.ManualPaperWithConfiguration;
                            }
                        }
                    }
                    break;
            }
        }

        private void OnSavePrinterPreferences(IPrinterPreferences printerPreferences) {
            if (SavingPrinterPreferences != null) {
                PrinterPreferencesEventArgs e = new PrinterPreferencesEventArgs(printerPreferences);
                SavingPrinterPreferences(this, e);
            }
        }

        /// <summary>
        /// Hundredths of an inch are cut to whole inches by integer division, then divided by
        /// inches per millimetre and rounded. 1400 gives 14 and about 355.6, so 356, and 1000 gives
        /// 254.
        /// </summary>
        private int ConvertCenOfInchesToDmOfMilimeters(int censOfinches) {
            return Convert.ToInt32((censOfinches / 100) / 0.039370079f);
        }
    }

    public class PrinterPreferencesEventArgs : EventArgs
    {
        #region memberVariables
        // True si ja hem gestionat l'event mitjançant el guardat propi. False significa que deixem fer al servei per defecte.
        private bool handled;
        // Configuració d'impressió actualitzada.
        private IPrinterPreferences printerPreferences;
        #endregion
        /// <summary>
        /// Handlers get the service's held preferences from GetPrinterPreferences and the incoming
        /// ones from SavingPrinterPreferences.
        /// </summary>
        public PrinterPreferencesEventArgs(IPrinterPreferences printerPreferences) {
            this.printerPreferences = printerPreferences;
        }

        public bool Handled { get { return handled; } set { handled = true; } }
        public IPrinterPreferences PrinterPreferences { get { return printerPreferences; } private set { printerPreferences = value; } }

    }

}
