/*
 * Drives the OCT reconstruction dialog and checks the offset, background and resampling tables
 * that the board returns, plus the factors and rotation the dialog shows when reopened. Table
 * reads a 2048-entry table from the board. Raw turns a saved file into 16-bit values. Position
 * gives the resampling curve that the computed factors are checked against. As in the galvo tests,
 * a handler is registered with s.Dialog before the main-window setup button opens the form, and
 * queued paths on s.Files answer the file prompts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class ReconstructionTests
    {
        /// <summary>
        /// Width is the number of table entries and frame rows checked. Taps is the number of
        /// resampling factors per row, each stored as a real short and an imaginary short.
        /// </summary>
        const int Width = 2048, Taps = 8;

        static void Set(Form form, string control, decimal value)
        {
            Session.Get<NumericUpDown>(form, control).Value = value;
        }

        /// <summary>
        /// Returns a new array on every call so successive reads can be compared, and asserts that
        /// the board read succeeded. Any name other than Offset reads the background table.
        /// </summary>
        static ushort[] Table(Session s, string table)
        {
            ushort[] data = new ushort[Width];
            FrodoOCT oct = s.Main.Frodo.OCT;
            Assert.True(table == "Offset" ? oct.GetOffsetData(data) : oct.GetBackgroundData(data));
            return data;
        }

        /// <summary>
        /// Values are copied byte for byte, two bytes each, in the host's byte order.
        /// </summary>
        static short[] Raw(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            short[] values = new short[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
            return values;
        }

        /// <summary>The resampling curve's position for a row, as the form computes it.</summary>
        static double Position(int row)
        {
            // Row 1024 gives omega 0 and position 1028.1. Row 0 gives omega about -0.804 and
            // position about -436, so early rows fall below zero.
            double omega = (row - Width / 2.0) * Math.PI / Width * 0.5120;
            return ((-123.7 * omega + 249.5) * omega + 2101.0) * omega + 1028.1;
        }

        [Theory, InlineData("Offset"), InlineData("Background")]
        public void RampSavedAndLoadedBackAsRawOrAsHexTextSetsTheTable(string table)
        {
            Session.Run(s =>
            {
                string raw = Path.Combine(s.Folder, "ramp.raw"), text = Path.Combine(s.Folder, "values.txt"), shortText = Path.Combine(s.Folder, "short.txt");
                // One hex number per line, three times the row: row 5 is F and row 2047 is 17FD.
                File.WriteAllLines(text, Enumerable.Range(0, Width).Select(i => (i * 3).ToString("X")));
                // Two lines are far too few for 2048 entries; loading them must fail and leave the
                // table as it was.
                File.WriteAllLines(shortText, new[] { "1", "2" });
                ushort[] ramp = null;
                s.Dialog<FormReconstructionParametersOCT>(form =>
                {
                    // End value 1000 makes a ramp from 0 at row 0 to 1000 at row 2047, with 500 at
                    // row 1024. These ends are asserted after the dialog closes.
                    Set(form, "numericUpDown" + table + "EndValue", 1000);
                    s.Click(form, "buttonApply" + table);
                    // Read right after Apply: the board table changes without the dialog closing.
                    ramp = Table(s, table);
                    s.Files.Enqueue(raw);
                    s.Click(form, "buttonSave" + table);
                    // Halving the end value makes the middle entry 250, giving the raw load
                    // something to undo.
                    Set(form, "numericUpDown" + table + "EndValue", 500);
                    s.Click(form, "buttonApply" + table);
                    Assert.Equal(250, Table(s, table)[1024]);

                    s.Files.Enqueue(raw);
                    s.Click(form, "buttonLoad" + table);
                    // Loading the raw file restores exactly the ramp saved with end value 1000.
                    Assert.Equal(ramp, Table(s, table));

                    s.Files.Enqueue(shortText);
                    s.Click(form, "buttonLoad" + table);
                    Assert.Contains(s.Boxes, box => box.Contains("The file cannot be read"));
                    Assert.Equal(ramp, Table(s, table));

                    // This good text load is checked only after Close, against i * 3 for every
                    // row.
                    s.Files.Enqueue(text);
                    s.Click(form, "buttonLoad" + table);
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupReconstructionParametersOCT");
                Assert.Equal(new ushort[] { 0, 500, 1000 }, new[] { ramp[0], ramp[1024], ramp[2047] });
                Assert.Equal(Enumerable.Range(0, Width).Select(i => (ushort)(i * 3)), Table(s, table));
            });
        }

        [Fact]
        public void ComputeKeepsStartsInsideTheTableAndTextFactorsLoadTapByTap()
        {
            Session.Run(s =>
            {
                string starts = Path.Combine(s.Folder, "starts.raw"), factors = Path.Combine(s.Folder, "factors.raw");
                string text = Path.Combine(s.Folder, "factors.txt"), loaded = Path.Combine(s.Folder, "loaded.raw");
                // For line i, the real part is i / Width and the imaginary part is i % 7, both in
                // hex.
                File.WriteAllLines(text, Enumerable.Range(0, Width * Taps).Select(i => (i / Width).ToString("X") + " " + (i % 7).ToString("X")));
                s.Dialog<FormReconstructionParametersOCT>(form =>
                {
                    // Compute runs first, so the saved starts and factors come from the curve and
                    // not from the text loaded afterwards.
                    s.Click(form, "buttonComputeResamplingFactor");
                    s.Files.Enqueue(starts);
                    s.Click(form, "buttonSaveResamplingStart");
                    s.Files.Enqueue(factors);
                    s.Click(form, "buttonSaveResamplingFactor");
                    s.Files.Enqueue(text);
                    s.Click(form, "buttonLoadResamplingFactor");
                    s.Files.Enqueue(loaded);
                    // Saving again after the text load captures the loaded factors in a separate
                    // file.
                    s.Click(form, "buttonSaveResamplingFactor");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupReconstructionParametersOCT");

                // Starts are saved as 16-bit values; the cast reads them back as unsigned.
                ushort[] start = Raw(starts).Select(v => (ushort)v).ToArray();
                short[] factor = Raw(factors);
                Assert.Equal(Width, start.Length);
                // A start above Width - Taps, which is 2040, would put the last tap past the table
                // end: 2041 + 7 is 2048.
                Assert.All(start, v => Assert.InRange(v, 0, Width - Taps));
                // Rows whose curve position is below zero, row 0 among them, must get start 0 and
                // all 2 * Taps factor values zero.
                int[] negative = Enumerable.Range(0, Width).Where(row => Position(row) < 0).ToArray();
                Assert.NotEmpty(negative);
                Assert.All(negative, row => Assert.Equal(0, start[row]));
                // Each row owns Taps * 2 = 16 shorts, with real and imaginary parts interleaved,
                // starting at row * 16.
                Assert.All(negative, row => Assert.All(factor.Skip(row * Taps * 2).Take(Taps * 2), v => Assert.Equal(0, v)));
                int onPosition = 0;
                for (int row = 0; row < Width; row++)
                    for (int tap = 0; tap < Taps; tap++)
                    {
                        double position = Position(row);
                        // Only taps whose index lands within 0.01 of the curve position are
                        // checked; positions outside 0 to Width are skipped.
                        if (position < 0 || position >= Width || Math.Abs(start[row] + tap - position) >= 0.01)
                            continue;
                        onPosition++;
                        // The expected magnitude is the window times 16384, within 2. Position 512
                        // gives a window of 1 - cos(π/2) = 1, so about 16384.
                        double window = 1 - Math.Cos(2 * Math.PI * position / Width);
                        double re = factor[(row * Taps + tap) * 2], im = factor[(row * Taps + tap) * 2 + 1];
                        Assert.InRange(Math.Sqrt(re * re + im * im), window * 16384 - 2, window * 16384 + 2);
                    }
                // Makes sure at least one factor was actually compared, rather than the loop
                // skipping every tap.
                Assert.NotEqual(0, onPosition);

                // The text lists all rows of tap 0, then of tap 1 ...: line t * Width + r is row r, tap t.
                short[] fromText = Raw(loaded);
                foreach (int[] at in new[] { new[] { 0, 1 }, new[] { 5, 7 }, new[] { 2047, 3 } })
                {
                    int row = at[0], tap = at[1];
                    Assert.Equal(new[] { tap, (tap * Width + row) % 7 }, new int[] { fromText[(row * Taps + tap) * 2], fromText[(row * Taps + tap) * 2 + 1] });
                }
            });
        }

        [Fact]
        public void FactorsAndRotationAreKeptAndInvalidInputIsRefused()
        {
            Session.Run(s =>
            {
                // Each text box and its Apply button share the same stem, and values[i] belongs to
                // boxes[i].
                string[] boxes = { "InverseRangeFactor", "ScalingFactor", "EnfaceNormalizationFactor", "BackgroundLines" };
                string[] values = { "2.5", "0.75", "3", "100" };
                s.Dialog<FormReconstructionParametersOCT>(form =>
                {
                    for (int i = 0; i < boxes.Length; i++)
                    {
                        Session.Get<TextBox>(form, "textBox" + boxes[i]).Text = values[i];
                        s.Click(form, "buttonApply" + boxes[i]);
                    }
                    // A value of 0 background lines is refused: a message appears and the box goes
                    // back to the last accepted 100.
                    Session.Get<TextBox>(form, "textBoxBackgroundLines").Text = "0";
                    s.Click(form, "buttonApplyBackgroundLines");
                    Assert.Contains(": Unable to set background lines", s.Boxes);
                    Assert.Equal("100", Session.Get<TextBox>(form, "textBoxBackgroundLines").Text);
                    Session.Get<TextBox>(form, "textBoxScalingFactor").Text = "abc";
                    s.Click(form, "buttonApplyScalingFactor");
                    Assert.Contains(s.Boxes, box => box.Contains("Scaling factor value is invalid"));

                    // Angle and Sx are text boxes, while Cx and Ty are numeric boxes.
                    Session.Get<TextBox>(form, "textBoxRotationAngle").Text = "1.5";
                    Session.Get<TextBox>(form, "textBoxRotationSx").Text = "2";
                    Set(form, "numericUpDownRotationCx", 10);
                    Set(form, "numericUpDownRotationTy", -20);
                    s.Click(form, "buttonApplyRotationMatrix");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupReconstructionParametersOCT");
                s.Dialog<FormReconstructionParametersOCT>(form =>
                {
                    for (int i = 0; i < boxes.Length; i++)
                        Assert.Equal(values[i], Session.Get<TextBox>(form, "textBox" + boxes[i]).Text);
                    // Sy was never edited and reads back as 1.
                    Assert.Equal(new[] { "1.5", "2", "1" }, new[] { "Angle", "Sx", "Sy" }.Select(p => Session.Get<TextBox>(form, "textBoxRotation" + p).Text));
                    Assert.Equal(new decimal[] { 10, -20 }, new[] { "Cx", "Ty" }.Select(p => Session.Get<NumericUpDown>(form, "numericUpDownRotation" + p).Value));
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupReconstructionParametersOCT");
            });
        }

        [Fact]
        public void WithoutReconstructionFramesAreSixteenBitRawSamples()
        {
            Session.Run(s =>
            {
                s.Dialog<FormReconstructionParametersOCT>(form =>
                {
                    // With reconstruction off, the board reports a pixel depth of 16.
                    Session.Get<CheckBox>(form, "checkBoxEnableReconstruction").Checked = false;
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupReconstructionParametersOCT");
                int depth = 0;
                Assert.True(s.Main.Frodo.OCT.GetFramePixelDepth(ref depth));
                Assert.Equal(16, depth);

                // One frame is snapped first, so the saved file and the board read cover the same
                // frame.
                s.Snap("OCT", 1);
                // The test expects saving to raw.tif to also write frameOCT.raw in the same
                // folder; that file holds the samples compared below.
                s.Files.Enqueue(Path.Combine(s.Folder, "raw.tif"));
                s.Click("buttonSaveFrameOCT");
                ushort[] samples = new ushort[Width * 512];
                // Reads the whole 2048 by 512 frame at the main window's current frame index.
                Assert.True(s.Main.Frodo.OCT.ReadFrameRect16bit(s.Get<int>("curFrameIndexOCT"), 0, 0, Width, 512, samples));
                Assert.Equal(Raw(Path.Combine(s.Folder, "frameOCT.raw")).Select(v => (ushort)v), samples);
                // A sample above 255 shows that the data is wider than eight bits.
                Assert.Contains(samples, v => v > 255);
            });
        }
    }
}
