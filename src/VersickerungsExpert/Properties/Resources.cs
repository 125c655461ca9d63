/*
 * Hands out the report images by name. Each property reads the PNG embedded in the assembly as
 * VersickerungsExpert.Resources.<name>.png and wraps it in a new Bitmap on every access, so
 * nothing is cached and each caller gets its own image.
 */
using System.Drawing;

namespace VersickerungsExpert.Properties
{
    /// <summary>
    /// The bitmaps of the report pages, each read anew from the image of the same name in
    /// Resources/, which is built into the assembly.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap getBitmap(string name)
        {
            // GetManifestResourceStream gives null for a name the assembly does not embed, and the
            // Bitmap constructor then throws instead of returning an image. The stream stays open
            // because a Bitmap built from a stream needs it for the image's lifetime.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("VersickerungsExpert.Resources." + name + ".png"));
        }

        /// <summary>
        /// Each string must match the embedded file name exactly, case included, because manifest
        /// resource names are compared case-sensitively.
        /// </summary>
        internal static Bitmap BSRINNEB => getBitmap("BSRINNEB");
        internal static Bitmap BSRINNEV => getBitmap("BSRINNEV");
        internal static Bitmap DWA_Logo => getBitmap("DWA_Logo");
        internal static Bitmap Frml_Flaeche_As => getBitmap("Frml_Flaeche_As");
        internal static Bitmap Frml_Mulde_V => getBitmap("Frml_Mulde_V");
        internal static Bitmap Frml_Mulde_tE => getBitmap("Frml_Mulde_tE");
        internal static Bitmap Frml_Mulde_z => getBitmap("Frml_Mulde_z");
        internal static Bitmap Frml_Muri_2_RDN_HR => getBitmap("Frml_Muri_2_RDN_HR");
        internal static Bitmap Frml_Muri_2_zM => getBitmap("Frml_Muri_2_zM");
        internal static Bitmap Frml_Muri_lR => getBitmap("Frml_Muri_lR");
        internal static Bitmap Frml_Muri_sRR => getBitmap("Frml_Muri_sRR");
        internal static Bitmap Frml_Muri_tE => getBitmap("Frml_Muri_tE");
        internal static Bitmap Frml_Rigole_l => getBitmap("Frml_Rigole_l");
        internal static Bitmap Frml_Rigole_sRR => getBitmap("Frml_Rigole_sRR");
        internal static Bitmap Frml_Rigole_tE => getBitmap("Frml_Rigole_tE");
        internal static Bitmap Frml_Schacht_V => getBitmap("Frml_Schacht_V");
        internal static Bitmap Frml_Schacht_z => getBitmap("Frml_Schacht_z");
        internal static Bitmap Frml_Versickerungsbecken_V => getBitmap("Frml_Versickerungsbecken_V");
        internal static Bitmap MURINNEB => getBitmap("MURINNEB");
        internal static Bitmap MURINNEV => getBitmap("MURINNEV");
        internal static Bitmap STRMULDB => getBitmap("STRMULDB");
        internal static Bitmap STRMULDV => getBitmap("STRMULDV");
    }
}
