using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using Xunit;

namespace NeoFox.Tests
{
    // Annotations on a chart behind the licence check: attached to values, drawn at their size,
    // following their links.
    public class ChartAnnotationTests
    {
        static Chart Annotated( AnnotationObject annotation )
        {
            Chart chart = ChartTests.NewChart( 1, 8, ( s, p ) => 10 * p ).Licensed();
            chart.Gallery = Gallery.Lines;
            Annotations annotations = new Annotations();
            chart.Extensions.Add( annotations );
            annotations.List.Add( annotation );
            return chart;
        }

        static void Mouse( Chart chart, string on, int x, int y )
        {
            typeof( Control ).GetMethod( on, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( chart, new object[] { new MouseEventArgs( MouseButtons.Left, 1, x, y, 0 ) } );
        }

        // A circle attached to the point (4, 30) stands there, and follows it when the Y axis is
        // rescaled.
        [Fact]
        public void AttachedAnnotationFollowsTheAxisScale()
        {
            AnnotationCircle circle = new AnnotationCircle { Color = Color.Lime, Width = 12, Height = 12 };
            Chart chart = Annotated( circle );
            circle.Attach( 4, 30 );
            Action standsAtItsPoint = () =>
            {
                using( Bitmap bitmap = ChartTests.Draw( chart ) )
                    Assert.Equal( Color.Lime.ToArgb(), bitmap.GetPixel( chart.AxisX.ValueToPixel( 4 ), chart.AxisY.ValueToPixel( 30 ) ).ToArgb() );
            };
            standsAtItsPoint();
            chart.AxisY.Max = 200;
            standsAtItsPoint();
        }

        // A balloon of 160 x 60 fills its size, less its shadow and the corner its tail takes.
        [Fact]
        public void BalloonCoversItsSize()
        {
            AnnotationBalloon balloon = new AnnotationBalloon();
            Chart chart = Annotated( balloon );
            balloon.Color = Color.Red;
            balloon.Left = 50;
            balloon.Top = 50;
            balloon.Width = 160;
            balloon.Height = 60;
            int red = 0;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
                for( int x = 0; x < bitmap.Width; x++ )
                    for( int y = 0; y < bitmap.Height; y++ )
                        if( bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb() )
                            red++;
            Assert.InRange( red, 6000, 160 * 60 );
        }

        // An annotation's link is followed on a click, not on hover: the system runs the program
        // it names.
        [Fact]
        public void LinkIsFollowedOnClickNotOnHover()
        {
            string dir = Path.Combine( Path.GetTempPath(), "link-" + Process.GetCurrentProcess().Id );
            string program = Path.Combine( dir, "follow.sh" ), followed = Path.Combine( dir, "followed" );
            Directory.CreateDirectory( dir );
            File.WriteAllText( program, "#!/bin/sh\ntouch '" + followed + "'\n" );
            Process.Start( "chmod", "+x " + program ).WaitForExit();
            AnnotationRectangle rectangle = new AnnotationRectangle { Color = Color.Red, Left = 50, Top = 50, Width = 80, Height = 40 };
            Chart chart = Annotated( rectangle );
            rectangle.Link.Url = program;
            ChartTests.Draw( chart ).Dispose();
            Mouse( chart, "OnMouseMove", 90, 70 );
            Thread.Sleep( 500 );
            Assert.False( File.Exists( followed ) );
            Mouse( chart, "OnMouseDown", 90, 70 );
            for( int i = 0; i < 50 && !File.Exists( followed ); i++ )
                Thread.Sleep( 100 );
            Assert.True( File.Exists( followed ) );
            Directory.Delete( dir, true );
        }

        // An annotation attached to a point on a shown chart, pressed, dragged and released with
        // the mouse, moves by the drag; the refresh its tracking frame asks for inside the paint
        // does not paint again.
        [Fact]
        public void DraggedAnnotationMovesByTheDrag()
        {
            AnnotationRectangle rectangle = new AnnotationRectangle { Color = Color.Red, Width = 80, Height = 40 };
            Chart chart = Annotated( rectangle );
            rectangle.Attach( 3, 40 );
            ( (Annotations)chart.Extensions[0] ).EnableUI = true;
            Form form = new Form { ClientSize = new Size( 400, 300 ) };
            chart.Dock = DockStyle.Fill;
            form.Controls.Add( chart );
            form.Show();
            Application.DoEvents();
            Point start = new Point( rectangle.Left, rectangle.Top );
            foreach( string handler in new[] { "OnMouseMove", "OnMouseDown" } )
                Mouse( chart, handler, start.X + 40, start.Y + 20 );
            foreach( string handler in new[] { "OnMouseMove", "OnMouseUp" } )
                Mouse( chart, handler, start.X + 70, start.Y + 40 );
            // Lock on the dragged selection stops its moving; Lock again frees it.
            var commands = (DravoTec.WinForms.Internal.ICommandCollection)( (Annotations)chart.Extensions[0] ).Commands;
            commands.OnCommandEvent( new DravoTec.WinForms.Internal.CommandsEventArgs( 25882, 0 ) );
            Assert.False( rectangle.AllowMove );
            commands.OnCommandEvent( new DravoTec.WinForms.Internal.CommandsEventArgs( 25882, 0 ) );
            Assert.True( rectangle.AllowMove );
            form.Dispose();
            Assert.Equal( new Point( start.X + 30, start.Y + 20 ), new Point( rectangle.Left, rectangle.Top ) );
        }
    }
}
