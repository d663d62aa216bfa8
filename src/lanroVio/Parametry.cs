/*
 * Holds static settings shared across the application: an enumeration of report kinds and a table
 * that maps key combinations to accelerator actions. The static constructor fills the table once,
 * before the class is first used.
 */
using System.Collections;
using System.Windows.Forms;

namespace lanroVio
{
    public static class Parametry
    {
        /// <summary>
        /// Members take implicit values in declaration order, starting at 0 for BezWyboru, so
        /// inserting a member shifts the numbers of every member after it.
        /// </summary>
        public enum zest
        {
            BezWyboru,
            ZatowKierowcy,
            ZatowWgKlientow,
            ZatowWgKlientowTab,
            ProdWOkresie,
            ProdWDniu,
            ZamWOkresie,
            ZamIProdWOkresie,
            ZapMatWOKresie,
            ProdiWyd,
            ZamWOkrKlientami,
            ZuzMatWgReceptury,
            PolproduktyDoProd,
            WykazNieprzypisanychZam,
            AnalizaCenDostaw,
            Wydanie,
            KalkulacjaMaterialowa,
            WykazPozycjiTowarowych,
            DokMag,
            StanMag,
        }

        /// <summary>
        /// Hashtable is untyped, so a lookup returns object and must be cast to Accelerators.
        /// Because the property is settable, assigning a new table drops every binding added below.
        /// </summary>
        public static Hashtable accelHash { get; set; } = new Hashtable();

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so two AcceleratorKey values that compare equal
        /// would make this constructor fail.
        /// </summary>
        static Parametry()
        {
            accelHash.Add(new AcceleratorKey(Keys.F10),                                      Accelerators.Exit);
            accelHash.Add(new AcceleratorKey(Keys.Z | Keys.Alt),                             Accelerators.Save);
            accelHash.Add(new AcceleratorKey(Keys.F2),                                       Accelerators.Insert);
            accelHash.Add(new AcceleratorKey(Keys.F3),                                       Accelerators.Edit);
            accelHash.Add(new AcceleratorKey(Keys.F4),                                       Accelerators.Cancel);
            accelHash.Add(new AcceleratorKey(Keys.F8),                                       Accelerators.Delete);
            accelHash.Add(new AcceleratorKey(Keys.F5),                                       Accelerators.Print);
            accelHash.Add(new AcceleratorKey(Keys.Alt | Keys.F),                             Accelerators.Filter);
            accelHash.Add(new AcceleratorKey(Keys.F6),                                       Accelerators.Refresh);
        }
    }
}
