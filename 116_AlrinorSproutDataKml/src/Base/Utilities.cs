/*
 * Maps layer or feature names to one of two icon resource strings, "km" or "x". "x" is also
 * returned for empty and unknown names. A single static dictionary is shared by every caller. The
 * static constructor only creates it empty. GetIcon fills it through InitalizeResourceDictionary
 * the first time a non-empty key arrives while the table still has no entries, and after that each
 * call is a plain dictionary lookup.
 */
namespace Alrinor.Sprout.Data.Kml.Base
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Extensions;

    /// <summary>
    /// Holds simple assisting methods for resolving symbols used as icons.
    /// </summary>
    internal abstract class Utilities
    {
        /// <summary>
        /// Library of Symbol Identifiers.
        /// </summary>
        private static readonly IDictionary<string, string> Resources;

        /// <summary>
        /// Static initializer; creates the empty semantic table, which is filled on first use.
        /// </summary>
        static Utilities()
        {
            Resources = new Dictionary<string, string>();
        }

        /// <summary>
        /// Attempts to resolve the key as an icon by identifying the respective resource.
        /// Empty or unknown keys resolve to the default resource.
        /// </summary>
        internal static string GetIcon(object key)
        {
            // The key is cast to string before any test. A null key reaches IsNullOrEmpty as null
            // and yields "x", while a key of any other non-string type throws InvalidCastException
            // here.
            if (String.IsNullOrEmpty((string)key) == true)
            {
                return "x";
            }

            // Filling is deferred to the first lookup that needs it, so an empty or null key
            // returns above without ever populating the table.
            if (Resources.Count == 0)
            {
                InitalizeResourceDictionary();
            }

            string icon;
            // The lookup uses the dictionary's default string comparison, which is ordinal and
            // case-sensitive. That is why "Area di perforazione" and "Area di Perforazione" each
            // need their own entry, and why "area cantiere" falls back to "x" although "Area
            // Cantiere" maps to "km". On a miss the ternary returns "x" instead of the unset icon.
            return Resources.TryGetValue((string)key, out icon) != true ? "x" : icon;
        }

        /// <summary>
        /// Initializes the semantic table, unless it is already filled.
        /// </summary>
        private static void InitalizeResourceDictionary()
        {
            // Once any entry exists, a second call adds nothing, which keeps the fill to a single
            // pass and matches the Count check in GetIcon.
            if (Resources.Count > 0)
            {
                return;
            }

            // Keys are matched exactly as written here, including spaces, underscores,
            // parentheses, dots and accented letters, so a name that differs by one character is
            // not found. Every value added below is either "km" or "x".
            Resources.TryAdd("ARD Quota", "km");
            Resources.TryAdd("Sezione fiduciometrica", "km");
            Resources.TryAdd("Area di volo (allegato 1.2b)", "km");
            Resources.TryAdd("Aree di volo (allegato 1.2b)", "km");
            Resources.TryAdd("Area di volo", "km");
            Resources.TryAdd("Area di interesse", "km");
            Resources.TryAdd("Asse di interesse", "km");
            Resources.TryAdd("Area di volo rediview", "km");
            Resources.TryAdd("Piano volo rediview", "km");
            Resources.TryAdd("Piano Volo (allegato 1.2b)", "km");
            Resources.TryAdd("Piano Volo (allegato 1.2)", "km");
            Resources.TryAdd("Aree Volo Droni", "km");
            Resources.TryAdd("Piani Volo Droni", "km");
            Resources.TryAdd("Piano Volo Area Interesse", "km");
            Resources.TryAdd("Volo Manop.(circ. INTERNO)_area interesse", "km");
            Resources.TryAdd("Volo Manop.(distribuiti nel cantiere)", "km");
            Resources.TryAdd("Piano di Volo (PpV)", "km");
            Resources.TryAdd("Outer Area", "km");
            Resources.TryAdd("Asse stradale", "km");
            Resources.TryAdd("Caposaldi (CPS)", "km");
            Resources.TryAdd("Caposaldi", "km");
            Resources.TryAdd("Inner Area", "km");
            Resources.TryAdd("Asse Drenaggio Profondo", "km");
            Resources.TryAdd("Asse", "km");
            Resources.TryAdd("Area di Manovra", "km");
            Resources.TryAdd("Punto di presa", "km");
            Resources.TryAdd("Punto di presa", "km");
            Resources.TryAdd("PUNTI_DI_PRESA", "km");
            Resources.TryAdd("Punti di presa", "km");
            Resources.TryAdd("Punti AAP (tabella_2k)", "km");
            Resources.TryAdd("Bersaglio Verticale", "km");
            Resources.TryAdd("Bersaglio orizzontale", "km");
            Resources.TryAdd("Bersaglio di stazione", "km");
            Resources.TryAdd("serraggi", "km");
            Resources.TryAdd("BERSAGLI_VERTICALI", "km");
            // Keys given "x", such as this one, produce the same result from GetIcon as a key that
            // is absent from the table.
            Resources.TryAdd("Rete dati tachimetrici", "x");
            Resources.TryAdd("Rete dati tachimetrici sopralluogo", "x");
            Resources.TryAdd("Staz abbandonate", "x");
            Resources.TryAdd("Velivolo", "km");
            Resources.TryAdd("Zona di decollo (ZDO)", "km");
            Resources.TryAdd("Zona atterraggio di emegenza", "km");
            Resources.TryAdd("Corridoi di volo", "km");
            Resources.TryAdd("Aree corridoi di volo", "km");
            Resources.TryAdd("Corridoi_volo_monorotore", "km");
            Resources.TryAdd("Zona di atterraggio (ZAT)", "km");
            Resources.TryAdd("Corridoi_volo", "km");
            Resources.TryAdd("Poligono Manovra asse_galleria", "km");
            Resources.TryAdd("Area di Perforazione", "km");
            Resources.TryAdd("Area di Stoccaggio Finestra", "km");
            Resources.TryAdd("Area di Scarico", "km");
            Resources.TryAdd("Area Cantiere", "km");
            Resources.TryAdd("Area di perforazione", "km");
            Resources.TryAdd("Area di stoccaggio finestra", "km");
            Resources.TryAdd("Viabilità di cantiere 4 ruote", "km");
            Resources.TryAdd("Viabilità di cantiere cingolata", "km");
            Resources.TryAdd("Viabilità di cantiere gommata", "km");
            Resources.TryAdd("Area perforazione", "km");
            Resources.TryAdd("Area Stoccaggio finestra", "km");
            Resources.TryAdd("Area di Cantiere", "km");
            Resources.TryAdd("Area deposito inerti/Finestra", "km");
            Resources.TryAdd("Area di deposito inerti", "km");
            // "Performance" and the Punto/Punti Quota group that follows all map to "x", unlike
            // most area, axis and site entries above, which map to "km".
            Resources.TryAdd("Performance", "x");
            Resources.TryAdd("Punti Quota Attuali", "x");
            Resources.TryAdd("Punto Quota Attuale", "x");
            Resources.TryAdd("Simbologia Punto Quota", "x");
            Resources.TryAdd("Simbologia Punti Quota", "x");
            Resources.TryAdd("Punti Quota", "x");
            Resources.TryAdd("Punto Quota", "x");
            Resources.TryAdd("Inclinometro-facade", "x");
            Resources.TryAdd("Baricentri Blocchi", "km");
            Resources.TryAdd("Barellino", "km");
            Resources.TryAdd("Barello Bit", "km");
            Resources.TryAdd("Barellone", "km");
            Resources.TryAdd("Barellone NEW", "km");
            Resources.TryAdd("Barellone_New_Aggiunto", "km");
            Resources.TryAdd("Base Wagon", "km");
            Resources.TryAdd("Bit Esterno", "km");
            Resources.TryAdd("Blocco_Struttura", "km");
            Resources.TryAdd("Centro Cantiere", "km");
            Resources.TryAdd("Fascia aeroportuale", "km");
            Resources.TryAdd("Galleria Integrale", "km");
            Resources.TryAdd("galleria ted+ita 2014", "x");
            Resources.TryAdd("Ipogea_1", "km");
            Resources.TryAdd("Ipogea_2", "km");
            Resources.TryAdd("Ipogea_3", "km");
            // Unlike its neighbours Ipogea_1 to Ipogea_7, this key maps to "x", so
            // GetIcon("Ipogea_4") returns "x" while GetIcon("Ipogea_5") returns "km".
            Resources.TryAdd("Ipogea_4", "x");
            Resources.TryAdd("Ipogea_5", "km");
            Resources.TryAdd("Ipogea_6", "km");
            Resources.TryAdd("Ipogea_7", "km");
            Resources.TryAdd("Manovra", "km");
            Resources.TryAdd("Nuovo Asse Finestra Amphitheater", "km");
            Resources.TryAdd("Nuova_Finestra", "km");
            Resources.TryAdd("Outmined", "km");
            Resources.TryAdd("Perno", "km");
            Resources.TryAdd("PuntiQuotaTalpoBinario", "km");
            Resources.TryAdd("Quad", "km");
            Resources.TryAdd("Senso_Avanzamento", "km");
            Resources.TryAdd("Senso_Avanzamento_Finestra", "km");
            Resources.TryAdd("Senso_Avanzamento_New", "km");
            Resources.TryAdd("Senso_Avanzamento_Old", "km");
            // The key "x" maps to itself, so looking up the fallback value returns "x" whether or
            // not this entry is present.
            Resources.TryAdd("x", "x");
        }
    }
}
