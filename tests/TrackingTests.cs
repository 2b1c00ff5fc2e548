/*
 * Exercises LSLO tracking through the tracking setup dialog and the main window's tracking
 * controls, checking block states in the main window and on the board. EnableTracking switches
 * tracking on through the dialog, and Box finds a dialog's numeric boxes by stem. States reads the
 * BlockStatus of every block in m_trackingBlockInfo. In these tests status 1 means a good block
 * and 2 a bad one.
 */
using System.Linq;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class TrackingTests
    {
        static NumericUpDown Box(Form form, string name)
        {
            return Session.Get<NumericUpDown>(form, "numericUpDown" + name);
        }

        /// <summary>Switches tracking on in the Tracking Setup dialog.</summary>
        static void EnableTracking(Session s)
        {
            s.Dialog<FormTrackingPrms>(form =>
            {
                Session.Get<CheckBox>(form, "checkBoxTracking").Checked = true;
                s.Click(form, "buttonClose");
            });
            s.Click("buttonSetupTracking");
        }

        static uint[] States(Session s)
        {
            // Reads the main window's own array, not the board; tests call GetTrackingBlockInfo
            // when they need the board's value.
            return s.Get<FrodoLSLO.TrackingBlockInfo[]>("m_trackingBlockInfo").Select(block => block.BlockStatus).ToArray();
        }

        [Fact]
        public void TrackingEnabledInTheDialogShowsInTheMainWindowAndParametersAreKeptPerTable()
        {
            Session.Run(s =>
            {
                // Apply stays disabled until tracking has been switched on.
                Assert.False(s.Get<Button>("buttonTrackingApply").Enabled);
                s.Dialog<FormTrackingPrms>(form =>
                {
                    Session.Get<CheckBox>(form, "checkBoxTracking").Checked = true;
                    // Values are set for table 1, then table 0 is selected to show that its own
                    // values are untouched.
                    Box(form, "TableIndex").Value = 1;
                    Box(form, "SliceIndex").Value = 1;
                    Box(form, "SliceNumber").Value = 1;
                    Box(form, "SynchronizationDelay").Value = 5;
                    Box(form, "TableIndex").Value = 0;
                    // Table 0 still shows 0, 2, 1, 0, and switching back shows the 1, 1, 1, 5 kept
                    // for table 1.
                    Assert.Equal(new decimal[] { 0, 2, 1, 0 }, new[] { "SliceIndex", "SliceNumber", "SliceNumberPerBlock", "SynchronizationDelay" }.Select(b => Box(form, b).Value));
                    Box(form, "TableIndex").Value = 1;
                    Assert.Equal(new decimal[] { 1, 1, 1, 5 }, new[] { "SliceIndex", "SliceNumber", "SliceNumberPerBlock", "SynchronizationDelay" }.Select(b => Box(form, b).Value));
                    Box(form, "SliceNumberPerBlock").Value = 1;
                    // A negative synchronization delay is accepted and reaches the board as -3.
                    Box(form, "SynchronizationDelay").Value = -3;
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupTracking");

                Assert.True(s.Main.Frodo.LSLO.IsTrackingActive());
                Assert.True(s.Get<Button>("buttonTrackingApply").Enabled);
                // Two blocks, both good, once tracking is on.
                Assert.Equal(new uint[] { 1, 1 }, States(s));
                FrodoLSLO.TrackingPrms prms = new FrodoLSLO.TrackingPrms();
                Assert.True(s.Main.Frodo.LSLO.GetTrackingPrms(1, ref prms));
                // Board values are read from table 1, where the dialog was left.
                Assert.Equal(new long[] { 1, 1, 1, -3 }, new long[] { prms.SlideIndex, prms.SlideNumber, prms.SliceNumberPerBlock, prms.SynchronizationDelay });
            });
        }

        [Fact]
        public void SlicesOutsideTheTableAreRefusedAndReloaded()
        {
            Session.Run(s =>
            {
                bool reloaded = false;
                s.Dialog<FormTrackingPrms>(form =>
                {
                    // The guard keeps the refused edit to the first pass, so the Close after it
                    // succeeds.
                    if (!reloaded)
                    {
                        // A slice index of 1 with 2 slices reaches past table 0, so Close is
                        // refused.
                        Box(form, "SliceIndex").Value = 1;
                        Box(form, "SliceNumber").Value = 2;
                        s.Click(form, "buttonClose");
                        // The dialog stays open after the refused Close and reloads the previous
                        // values, 0 and 2.
                        Assert.True(form.Visible);
                        Assert.Contains(s.Boxes, box => box.StartsWith("Frodo Error: SetTrackingPrms has failed"));
                        Assert.Equal(new decimal[] { 0, 2 }, new[] { Box(form, "SliceIndex").Value, Box(form, "SliceNumber").Value });
                        reloaded = true;
                    }
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupTracking");
                Assert.True(reloaded);
            });
        }

        [Fact]
        public void ABadBlockAppliedIsScannedAgainUntilItIsGood()
        {
            Session.Run(s =>
            {
                EnableTracking(s);
                // Block 0 is marked bad with an offset of 5 and an angle of 12.5; Apply sends
                // these to the board.
                s.Get<NumericUpDown>("numericUpDownTrackingBlockIndex").Value = 0;
                s.Get<RadioButton>("radioButtonTrackingBlockBad").Checked = true;
                s.Get<NumericUpDown>("numericUpDownTrackingTX").Value = 5;
                s.Get<TextBox>("textBoxTrackingAngle").Text = "12.5";
                s.Click("buttonTrackingApply");
                FrodoLSLO.TrackingBlockInfo block = new FrodoLSLO.TrackingBlockInfo();
                Assert.True(s.Main.Frodo.LSLO.GetTrackingBlockInfo(0, 0, ref block));
                Assert.Equal(new object[] { 2u, 5, 12.5 }, new object[] { block.BlockStatus, block.OffsetX, block.RotationAngle });

                // Block 0 is the table's first slice; the scan keeps going back to it.
                s.Click("buttonAcquireOCT");
                s.Until(() => s.FrameCount("OCT") >= 4, "four frames");
                // While block 0 is bad, the frame count still ends in : 0 after four frames.
                Assert.EndsWith(": 0", s.Get<TextBox>("textBoxFrameCountOCT").Text);

                s.Get<RadioButton>("radioButtonTrackingBlockGood").Checked = true;
                s.Click("buttonTrackingApply");
                // Marking block 0 good lets the scan move on to slice 1.
                s.Until(() => s.Get<TextBox>("textBoxFrameCountOCT").Text.EndsWith(": 1"), "the scan past block 0");
                s.Click("buttonFreezeOCT");

                // An angle that is not a number is refused with a message; the block stays as it was.
                s.Get<RadioButton>("radioButtonTrackingBlockBad").Checked = true;
                s.Get<TextBox>("textBoxTrackingAngle").Text = "abc";
                s.Click("buttonTrackingSet");
                Assert.Contains(s.Boxes, box => box.Contains("Rotation angle is invalid"));
                // Neither status nor angle changes: block 0 stays good (1) with angle 12.5, even
                // though Bad was selected.
                Assert.Equal(new object[] { 1u, 12.5 }, new object[] { States(s)[0], s.Get<FrodoLSLO.TrackingBlockInfo[]>("m_trackingBlockInfo")[0].RotationAngle });
            });
        }

        [Fact]
        public void RandomGivesGoodAndBadBlocksAndAutomaticRescanPromotesThemDuringLsloFrames()
        {
            Session.Run(s =>
            {
                // 40 slices of 32 lines: a 32-line frame, and a table of 40 frames.
                s.Get<NumericUpDown>("numericUpDownFrameHeightOCT").Value = 32;
                s.Click("buttonFrameHeightWidthApplyOCT");
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    // 32 * 40 = 1280 table entries make 40 frames of 32 lines, so there are 40
                    // blocks.
                    Session.Get<NumericUpDown>(form, "numericUpDownTableLength").Value = 32 * 40;
                    s.Click(form, "buttonTableLengthApply");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                EnableTracking(s);
                Assert.Equal(40, States(s).Length);

                // Random must produce at least one good block and one bad block.
                s.Click("buttonTrackingRandom");
                Assert.Contains(1u, States(s));
                Assert.Contains(2u, States(s));

                s.Get<RadioButton>("radioButtonTrackingBlockBad").Checked = true;
                s.Click("buttonTrackingSet");
                // With Automatic at 100 and LSLO acquiring, the wait ends when the board's block 0
                // reads 1; the main window's copy must then agree.
                s.Get<NumericUpDown>("numericUpDownTrackingAutomatic").Value = 100;
                s.Click("buttonAcquireLSLO");
                FrodoLSLO.TrackingBlockInfo block = new FrodoLSLO.TrackingBlockInfo();
                s.Until(() => s.Main.Frodo.LSLO.GetTrackingBlockInfo(0, 0, ref block) && block.BlockStatus == 1, "block 0 promoted to good on the board");
                Assert.Equal(1u, States(s)[0]);
                s.Click("buttonFreezeLSLO");
            });
        }
    }
}
