/*
 * Checks what start-up leaves in place and what closing leaves behind: the message boxes shown,
 * which cameras are enabled and can acquire, the default OCT galvo table, and the frame sizes of
 * both cameras. It also checks that one camera failing its resource check does not stop the other,
 * and that closing the main window shuts the board and OCT down.
 */
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsVersionInitialisesBothCamerasAndTheirGalvoTables()
        {
            Session.Run(s =>
            {
                // The version box must be the first and only box shown, so no other message
                // appeared during start-up.
                Assert.Contains("GetVersionInfo function call has succeeded!", s.Boxes[0]);
                Assert.Single(s.Boxes);
                Assert.True(s.Get<CheckBox>("checkBoxEnableOCT").Checked);
                Assert.True(s.Get<CheckBox>("checkBoxEnableLSLO").Checked);
                Assert.Equal(512, s.Get<NumericUpDown>("numericUpDownFrameHeightOCT").Value);
                Assert.True(s.Get<Button>("buttonAcquireOCT").Enabled);
                Assert.True(s.Get<Button>("buttonAcquireLSLO").Enabled);
                Assert.Contains("Initializing galvo table", s.Messages("listBoxMessageOCT"));
                Assert.Contains("Initializing galvo table", s.Messages("listBoxMessageLSLO"));

                FrodoOCT oct = s.Main.Frodo.OCT;
                uint length = 0;
                Assert.True(oct.GetGalvoTableLength(0, ref length));
                // The default table holds 2 * 512 = 1024 entries, and a frame starts at entry 512.
                Assert.Equal(2u * 512, length);
                FrodoOCT.GalvoTableEntry entry = new FrodoOCT.GalvoTableEntry();
                Assert.True(oct.GetGalvoTableEntry(0, 512, ref entry));
                // Entry 512 starts a frame that is reconstructed and is not background.
                Assert.True(entry.startOfFrame && entry.doReconstruct && !entry.doBackground);
                int width = 0, lsloWidth = 0, lsloHeight = 0;
                Assert.True(oct.GetFrameWidth(ref width) && s.Main.Frodo.LSLO.GetFrameWidth(ref lsloWidth) && s.Main.Frodo.LSLO.GetFrameHeight(ref lsloHeight));
                Assert.Equal(new[] { 2048, 512, 512 }, new[] { width, lsloWidth, lsloHeight });
            });
        }

        [Fact]
        public void MissingCameraFileFailsItsResourceCheckAndTheOtherCameraStillStarts()
        {
            Session.Run(s =>
            {
                // The OCT resource check names CameraOCT.ccf. OCT then stays disabled and
                // uninitialised, while LSLO initialises and can acquire.
                Assert.Contains(s.Boxes, box => box.Contains("Check OCT resources failed!") && box.Contains("CameraOCT.ccf"));
                Assert.False(s.Get<CheckBox>("checkBoxEnableOCT").Checked);
                Assert.False(s.Main.Frodo.OCT.IsInit);
                Assert.False(s.Get<Button>("buttonAcquireOCT").Enabled);
                Assert.True(s.Main.Frodo.LSLO.IsInit);
                Assert.True(s.Get<Button>("buttonAcquireLSLO").Enabled);
            }, "CameraLSLO.ccf");
        }

        [Fact]
        public void ClosingTheWindowClosesTheBoard()
        {
            Session.Run(s =>
            {
                // Kept in a local so the board's state can still be read after the window has
                // closed.
                Frodo frodo = s.Main.Frodo;
                s.Click("buttonAcquireOCT");
                // Waits for a frame stamp so that acquisition is running when the window closes.
                s.Until(() => s.Get<TextBox>("textBoxFrameCounterStampOCT").Text != "", "an OCT frame");
                s.Main.Close();
                Assert.False(frodo.IsInit);
                // The OCT camera must be neither initialised nor acquiring.
                Assert.False(frodo.OCT.IsInit || frodo.OCT.IsAcquiring());
            });
        }
    }
}
