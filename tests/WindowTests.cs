using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The radar window's tests open COM10 in the working folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpingDar.Tests
{
    static class Screen
    {
        // The colour on screen of the point (x, y) from the origin that SetScale puts at (Width/2, Height/2).
        public static Color PixelFromOrigin(Form form, int x, int y)
        {
            Point point = form.PointToScreen(new Point(form.Width / 2 + x, form.Height / 2 + y));
            using (var bitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(point, Point.Empty, new Size(1, 1));
                return bitmap.GetPixel(0, 0);
            }
        }

        // Pumps the form's messages until the pixel has the colour or five seconds pass; returns the pixel.
        public static Color AwaitPixel(Form form, int x, int y, Color colour)
        {
            var watch = Stopwatch.StartNew();
            Color pixel;
            do
            {
                Application.DoEvents();
                pixel = PixelFromOrigin(form, x, y);
            } while (pixel.ToArgb() != colour.ToArgb() && watch.ElapsedMilliseconds < 5000);
            return pixel;
        }
    }

    public class PlotTests
    {
        [Fact]
        public void DrawsAxesAndDiagonalsFromTheCentre()
        {
            using (var plot = new Plot())
            {
                plot.Show();
                Assert.Equal(Color.Yellow.ToArgb(), Screen.AwaitPixel(plot, 100, 100, Color.Yellow).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), Screen.PixelFromOrigin(plot, 0, 100).ToArgb());
            }
        }
    }

    public class SpingDarTests : IDisposable
    {
        // The sonar's stand-in, making COM10 in the working folder, as the radar start makes it.
        readonly Process sonar;

        public SpingDarTests()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/sonar");
            sonar = Process.Start(new ProcessStartInfo("sh", script) { UseShellExecute = false, RedirectStandardInput = true });
            var watch = Stopwatch.StartNew();
            while (!File.Exists("COM10") && watch.ElapsedMilliseconds < 5000)
                System.Threading.Thread.Sleep(50);
        }

        public void Dispose()
        {
            CultureInfo.DefaultThreadCurrentCulture = null;
            sonar.StandardInput.Close();
            sonar.WaitForExit();
        }

        [Fact]
        public void DrawsTheReadingAsAYellowVector()
        {
            // The readings are read alike under a culture with a decimal comma.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("fr-FR");
            using (var radar = new SpingDar())
            {
                SerialHost.RaiseDataReceived();
                radar.Show();
                // An empty line is no reading and is passed over.
                sonar.StandardInput.WriteLine();
                sonar.StandardInput.WriteLine("R1000.5A1500");
                sonar.StandardInput.Flush();
                // Pulse 1500 is 90 degrees, straight up; distance 1000.5 about a quarter of the client height.
                Assert.Equal(Color.Yellow.ToArgb(), Screen.AwaitPixel(radar, 0, -100, Color.Yellow).ToArgb());
            }
        }

        [Fact]
        public void DelegateButtonShowsHuh()
        {
            using (var radar = new SpingDar())
            using (var timer = new Timer { Interval = 200 })
            {
                radar.Show();
                string shown = null;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms)
                        if (box != radar)
                        {
                            // Mono's message box keeps its text in this field.
                            shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                            box.Close();
                            return;
                        }
                };
                timer.Start();
                ((Button)radar.Controls["btnDelegate"]).PerformClick();
                Assert.Equal("huh?", shown);
            }
        }
    }
}
