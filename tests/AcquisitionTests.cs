/*
 * Exercises the main form of the two cameras, OCT and LSLO. Each test runs inside Session.Run and
 * either clicks buttons or calls their handlers by name with Session.Invoke. It then checks the
 * form's controls, the camera objects under s.Main.Frodo and the messages collected in s.Boxes.
 * Anything that waits on frames arriving goes through s.Until with a label for the awaited state,
 * while a check made straight after a click expects that click's work to be finished by then.
 * Paths for save steps are queued in s.Files before the save button is clicked, and the written
 * files are read back from s.Folder.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class AcquisitionTests
    {
        /// <summary>
        /// The second value is the suffix the frame-count box must end with once frames arrive: ":
        /// 1" for OCT and ": 0" for LSLO.
        /// </summary>
        [Theory, InlineData("OCT", ": 1"), InlineData("LSLO", ": 0")]
        public void AcquireShowsFramesLiveAndFreezeWaitsUntilTheCameraStops(string camera, string slice)
        {
            Session.Run(s =>
            {
                s.Click("buttonAcquire" + camera);
                // Frames arrive on their own, so the test polls until the count box shows the " :
                // " form instead of checking at once.
                s.Until(() => s.Get<TextBox>("textBoxFrameCount" + camera).Text.Contains(" : "), "live frames");
                Assert.EndsWith(slice, s.Get<TextBox>("textBoxFrameCount" + camera).Text);
                Assert.EndsWith(" fps", s.Get<TextBox>("textBoxFrameRate" + camera).Text);
                Assert.EndsWith(" ms", s.Get<TextBox>("textBoxPeriodMax" + camera).Text);
                Assert.NotEqual("", s.Get<TextBox>("textBoxFrameCounterStamp" + camera).Text);
                Assert.False(s.Get<Button>("buttonAcquire" + camera).Enabled);

                // IsAcquiring is checked right after the freeze click with no wait, so the click
                // must return only after the camera has stopped.
                s.Click("buttonFreeze" + camera);
                Assert.False(s.Camera(camera).IsAcquiring());
                Assert.True(s.Get<Button>("buttonAcquire" + camera).Enabled);
            });
        }

        [Theory, InlineData("OCT"), InlineData("LSLO")]
        public void SnapDeliversTheFramesAskedAndThePanelShowsTheLast(string camera)
        {
            Session.Run(s =>
            {
                // Five frames are snapped, and the stamp the camera holds for the frame at the
                // form's curFrameIndex must match the one in the panel's stamp box.
                s.Snap(camera, 5);
                Assert.False(s.Camera(camera).IsAcquiring());
                uint stamp = 0;
                Assert.True(s.Camera(camera).GetFrameCounterStamp(s.Get<int>("curFrameIndex" + camera), ref stamp));
                Assert.Equal(stamp.ToString(), s.Get<TextBox>("textBoxFrameCounterStamp" + camera).Text);

                byte[] frame = s.Frame(camera);
                // Frames are 512 rows tall, so the row width is the byte count divided by 512: a
                // 2048 by 512 OCT frame of 1048576 bytes gives 2048.
                int width = frame.Length / 512;
                // The panel is compared unscaled at twelve points: for OCT, pixel (200, 100) must
                // have the red value of byte 100 * 2048 + 200 = 205000.
                using (System.Drawing.Bitmap panel = s.Panel(camera))
                    foreach (int x in new[] { 0, 7, 200, 463 })
                        foreach (int y in new[] { 0, 100, 367 })
                            Assert.Equal(frame[y * width + x], panel.GetPixel(x, y).R);
            });
        }

        [Fact]
        public void AbortInTheWaitBoxStopsASnapEarly()
        {
            Session.Run(s =>
            {
                // The wait box's handler is given before the snap of 1000 frames starts and
                // presses Abort; a frame count under 1000 shows that the snap stopped early.
                s.Dialog<FormAbort>(form => s.Click(form, "buttonAbort"));
                s.Get<NumericUpDown>("numericUpDownSnapCountOCT").Value = 1000;
                s.Click("buttonSnapOCT");
                Assert.False(s.Main.Frodo.OCT.IsAcquiring());
                AcqStatistics stats = new AcqStatistics();
                s.Main.Frodo.OCT.GetAcqStatistics(ref stats);
                Assert.InRange(stats.FrameCount, 0u, 999u);
            });
        }

        [Fact]
        public void AcquireIsRefusedWhenTheCameraIsOffOrAlreadyAcquiring()
        {
            Session.Run(s =>
            {
                s.Click("buttonAcquireLSLO");
                // The acquire button is disabled after the first click, so the second start is
                // made by calling its handler by name, and the camera, still acquiring, must
                // refuse it.
                Session.Invoke(s.Main, "buttonAcquireLSLO_Click");
                Assert.Contains("Frodo Error: Unable to start acquiring frames!", s.Boxes);

                // Unchecking the enable box turns OCT off, after which its snap handler must
                // report the camera as not detected.
                s.Get<CheckBox>("checkBoxEnableOCT").Checked = false;
                Session.Invoke(s.Main, "buttonSnapOCT_Click");
                Assert.Contains("Frodo Error: Camera 'OCT' has not been detected!", s.Boxes);
            });
        }

        [Fact]
        public void AFrameDueWhileTheCallbackStillRunsIsReportedLost()
        {
            Session.Run(s =>
            {
                FrodoOCT oct = s.Main.Frodo.OCT;
                XferCallbackHandlerOCT shown = oct.XferCallback;
                // Each frame callback is held 150 ms before the form's own handler runs, so frames
                // keep arriving while a callback is still busy, and the form must then log "=>
                // Frame Lost".
                oct.XferCallback = (ref XferCallbackInfoOCT info) => { Thread.Sleep(150); shown(ref info); };
                s.Click("buttonAcquireOCT");
                s.Until(() => s.Messages("listBoxMessageOCT").Contains("=> Frame Lost"), "a lost frame");
                s.Click("buttonFreezeOCT");
            });
        }

        [Fact]
        public void DisablingACameraClosesItAndEnablingItInitialisesItAgain()
        {
            Session.Run(s =>
            {
                CheckBox enable = s.Get<CheckBox>("checkBoxEnableOCT");
                enable.Checked = false;
                Assert.False(s.Main.Frodo.OCT.IsInit);
                Assert.False(s.Get<Control>("panelOCT").Visible);

                enable.Checked = true;
                Assert.True(s.Main.Frodo.OCT.IsInit);
                Assert.True(s.Get<Control>("panelOCT").Visible);
                // Two "Initializing galvo table" messages are expected, one from the first
                // initialisation and one from enabling OCT again.
                Assert.Equal(2, s.Get<ListBox>("listBoxMessageOCT").Items.Cast<string>().Count(m => m.EndsWith("Initializing galvo table")));

                enable.Checked = false;
                // With CameraOCT.ccf removed from the folder above s.Folder, enabling fails the
                // resource check, and the box must end up unchecked with OCT not initialised.
                File.Delete(Path.Combine(s.Folder, "..", "CameraOCT.ccf"));
                enable.Checked = true;
                Assert.Contains(s.Boxes, box => box.Contains("Check OCT resources failed!"));
                Assert.False(enable.Checked);
                Assert.False(s.Main.Frodo.OCT.IsInit);
            });
        }

        [Fact]
        public void ApplyChangesTheOctFrameHeightAndNumber()
        {
            Session.Run(s =>
            {
                s.Get<NumericUpDown>("numericUpDownFrameHeightOCT").Value = 256;
                s.Get<NumericUpDown>("numericUpDownFrameNumberOCT").Value = 10;
                s.Click("buttonFrameHeightWidthApplyOCT");
                int height = 0, number = 0;
                Assert.True(s.Main.Frodo.OCT.GetFrameHeight(ref height) && s.Main.Frodo.OCT.GetFrameNumber(ref number));
                Assert.Equal(new[] { 256, 10 }, new[] { height, number });

                s.Click("buttonAcquireOCT");
                // While OCT acquires, the apply handler is called by name and must refuse to
                // change the frame height; the freeze afterwards stops the acquisition.
                Session.Invoke(s.Main, "buttonFrameHeightWidthApplyOCT_Click");
                Assert.Contains("Frodo Error: Unable to change OCT frame height", s.Boxes);
                s.Click("buttonFreezeOCT");
            });
        }

        [Fact]
        public void SwitchActivatesTheChosenTableAndTheTimerCyclesThroughAll()
        {
            Session.Run(s =>
            {
                uint active = 0;
                s.Get<NumericUpDown>("numericUpDownTableIndexOCT").Value = 1;
                s.Click("buttonSwitchTableOCT");
                Assert.True(s.Main.Frodo.OCT.GetGalvoTableActive(ref active));
                Assert.Equal(1u, active);

                s.Get<NumericUpDown>("numericUpDownSwitchTableDelayOCT").Value = 1000;
                s.Get<CheckBox>("checkBoxSwitchTableOCT").Checked = true;
                Assert.False(s.Get<Button>("buttonSwitchTableOCT").Enabled);
                // Only changes of the active table are appended, starting from table 1: the
                // sequence 1, 0, 1, 0 gives "1010" after three switches, showing the timer
                // alternating between tables 1 and 0.
                string seen = "1";
                s.Until(() =>
                {
                    s.Main.Frodo.OCT.GetGalvoTableActive(ref active);
                    if (!seen.EndsWith(active.ToString()))
                        seen += active;
                    return seen.Length == 4;
                }, "three switches");
                Assert.Equal("1010", seen);
            });
        }

        [Theory, InlineData("OCT", ".tif", 2048), InlineData("LSLO", ".bmp", 512)]
        public void SaveWritesTheFrameAsAnImageAndARawFile(string camera, string extension, int width)
        {
            Session.Run(s =>
            {
                s.Snap(camera, 1);
                string image = Path.Combine(s.Folder, "frame" + extension);
                // The image path is queued before the save click, while the raw copy is expected
                // under the fixed name "frame" + camera + ".raw" in the same folder, whatever the
                // image is called.
                s.Files.Enqueue(image);
                s.Click("buttonSaveFrame" + camera);

                byte[] frame = s.Frame(camera);
                using (System.Drawing.Bitmap saved = new System.Drawing.Bitmap(image))
                {
                    Assert.Equal(width, saved.Width);
                    Assert.Equal(512, saved.Height);
                    // For OCT, pixel (300, 100) of the saved image must match byte 100 * 2048 +
                    // 300 = 205100 of the frame.
                    Assert.Equal(frame[100 * width + 300], saved.GetPixel(300, 100).R);
                }
                Assert.Equal(frame, File.ReadAllBytes(Path.Combine(s.Folder, "frame" + camera + ".raw")));
            });
        }
    }
}
