/*
 * Typed getters over a ResourceManager with base name "TG_Hat.Resources" in this assembly. Each
 * property looks up its bitmap by its own name on every read and casts it. There is a lit and an
 * _OFF picture per LED colour, plus NOTALED, NOTUSED and the cap.
 */
using System.Drawing;
using System.Resources;

namespace TG_Hat.Properties {
    /// <summary>
    /// The tower pictures of Resources.resx: the cap and each LED colour on and off.
    /// </summary>
    internal static class Resources {
        private static readonly ResourceManager rm = new ResourceManager("TG_Hat.Resources", typeof(Resources).Assembly);

        private static Bitmap Get(string name) {
            // GetObject gives null for an unknown name, which the cast passes on as null; a
            // resource of another type makes the cast throw.
            return (Bitmap)rm.GetObject(name);
        }

        internal static Bitmap Cap { get { return Get("Cap"); } }
        internal static Bitmap R { get { return Get("R"); } }
        internal static Bitmap R_OFF { get { return Get("R_OFF"); } }
        internal static Bitmap Y { get { return Get("Y"); } }
        internal static Bitmap Y_OFF { get { return Get("Y_OFF"); } }
        internal static Bitmap G { get { return Get("G"); } }
        internal static Bitmap G_OFF { get { return Get("G_OFF"); } }
        internal static Bitmap B { get { return Get("B"); } }
        internal static Bitmap B_OFF { get { return Get("B_OFF"); } }
        internal static Bitmap W { get { return Get("W"); } }
        internal static Bitmap W_OFF { get { return Get("W_OFF"); } }
        internal static Bitmap NOTALED { get { return Get("NOTALED"); } }
        internal static Bitmap NOTALED_OFF { get { return Get("NOTALED_OFF"); } }
        internal static Bitmap NOTUSED { get { return Get("NOTUSED"); } }
    }
}
