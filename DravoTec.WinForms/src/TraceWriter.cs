/*
 * Holds a no-op trace hook. Calls to it are dropped at build time unless SERVER is defined.
 */
using System.Diagnostics;

namespace DravoTec.WinForms
{
    internal static class TraceWriter
    {
        private const string ProductPrefix = "DravoTec ";

        [Conditional("SERVER")]
        public static void WriteTrace(object contextClass, string contextMethod, params object[] parameters)
        {
        }
    }
}
