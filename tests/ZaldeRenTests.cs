/*
 * Tests load the plug-in through the host's PlugIn.Load, check its single console load line and
 * that ZaldeRenPlugIn.Instance is the host's instance, then run the ZaldeRen command. The static
 * constructor creates the Eto application and main window first, which the dialog-owner check
 * needs.
 */
using System;
using System.IO;
using System.Linq;
using Rhino.Commands;
using Rhino.PlugIns;
using Rhino.UI;
using Xunit;

namespace ZaldeRen.Tests
{
    public class ZaldeRenTests
    {
        private static readonly string PlugInPath = typeof(ZaldeRenPlugIn).Assembly.Location;

        static ZaldeRenTests()
        {
            new Eto.Forms.Application(Eto.Platforms.Gtk);
            RhinoEtoApp.ShowMainWindow();
        }

        [Fact]
        public void LoadingPrintsTheLoadLineOnceAndKeepsTheHostsInstance()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Output is captured only around Load, so the exact comparison sees just the load
            // line.
            Console.SetOut(output);
            var code = PlugIn.Load(PlugInPath, out var plugIn);
            Console.SetOut(console);

            Assert.Equal(LoadReturnCode.Success, code);
            Assert.Same(plugIn, ZaldeRenPlugIn.Instance);
            Assert.Equal("ZaldeRen 3D Sync v1.0.2 loaded. Run 'ZaldeRen' to open the 3D Sync dialog." + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void ZaldeRenOpensOneOwnedDialogRaisesItAgainAndOpensANewOneAfterClose()
        {
            // Loading here keeps this test independent of the other test.
            PlugIn.Load(PlugInPath, out _);

            Assert.Equal(Result.Success, Command.Run("ZaldeRen"));
            var dialog = Assert.Single(OpenDialogs());
            Assert.Same(RhinoEtoApp.MainWindow, dialog.Owner);

            Assert.Equal(Result.Success, Command.Run("ZaldeRen"));
            // A second run must raise the same dialog, not open another.
            Assert.Same(dialog, Assert.Single(OpenDialogs()));

            dialog.Close();
            Assert.Equal(Result.Success, Command.Run("ZaldeRen"));
            Assert.NotSame(dialog, Assert.Single(OpenDialogs()));
        }

        private static ZaldeRenDialog[] OpenDialogs()
        {
            // Filtering on Visible drops a closed dialog from the count.
            return Eto.Forms.Application.Instance.Windows.OfType<ZaldeRenDialog>().Where(dialog => dialog.Visible).ToArray();
        }
    }
}
