using System.Reflection;
using DravoTec.WinForms;

namespace NeoFox.Tests
{
    // Test code alone: sets a chart's licence outcome to "no failure" by reflection, so that a
    // test can paint and check what the licence check otherwise refuses. Nothing outside the
    // tests does this.
    static class BehindTheLicence
    {
        public static Chart Licensed( this Chart chart )
        {
            object checker = typeof( Chart ).GetField( "licenseChecker", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( chart );
            FieldInfo runtime = checker.GetType().GetField( "runtime", BindingFlags.NonPublic | BindingFlags.Instance );
            runtime.SetValue( checker, System.Enum.ToObject( runtime.FieldType, 0 ) );
            return chart;
        }
    }
}
