/*
 * Reads resources embedded in this assembly under the name ns + "." + fileName, either as bytes
 * loaded into an assembly or decoded as text. Loaded assemblies are kept by their simple name, and
 * CurrentDomain_AssemblyResolve looks a requested name up there. Load therefore has to run for an
 * assembly before the runtime asks for it, and a name never loaded resolves to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace TG_Hat {
    /// <summary>
    /// Loads assemblies and text files that are embedded as resources "namespace.filename" in the
    /// running program, and hands the loaded assemblies to the runtime when it asks for them.
    /// </summary>
    public static class EmbeddedAssembly {
        static readonly Dictionary<string, Assembly> dAssemblies = new Dictionary<string, Assembly>();

        static byte[] GetEmbeddedBytes(string ns, string fileName) {
            using (Stream stm = typeof(EmbeddedAssembly).Assembly.GetManifestResourceStream(ns + "." + fileName)) {
                if (stm == null) {
                    throw new Exception("Embedded resource " + LANROREX.quot(ns + "." + fileName) + " not found.");
                }
                byte[] ba = new byte[stm.Length];
                stm.Read(ba, 0, ba.Length);
                return ba;
            }
        }

        public static void Load(string ns, string fileName) {
            Assembly asm = Assembly.Load(GetEmbeddedBytes(ns, fileName));
            // Loading a second assembly with the same simple name replaces the first one.
            dAssemblies[asm.GetName().Name] = asm;
        }

        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            Assembly asm;
            // Only the simple name of the requested full name is matched, so the version and
            // culture in args.Name play no part.
            dAssemblies.TryGetValue(new AssemblyName(args.Name).Name, out asm);
            return asm;
        }

        public static string GetEmbeddedResource(string ns, string fileName) {
            using (var sr = new StreamReader(new MemoryStream(GetEmbeddedBytes(ns, fileName)))) {
                return sr.ReadToEnd();
            }
        }
    }
}
