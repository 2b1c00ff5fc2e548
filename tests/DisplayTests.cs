/*
 * Checks how the display options change what each camera's panel shows. A test snaps a frame,
 * opens the options form with Display, and sets its radio buttons, check boxes or track bars. It
 * then compares pixels of s.Panel with bytes of s.Frame, a frame 512 rows tall. The OCT test also
 * wraps the frame callback to copy each frame as the camera delivered it, and reads the real
 * screen to see pseudo-colour.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class DisplayTests
    {
        /// <summary>Double-clicks the camera's panel, which opens its display options.</summary>
        static Form Display(Session s, string camera)
        {
            // The double-click handler is called by name, and the options form is then looked up
            // by the name formDisplay plus the camera.
            Session.Invoke(s.Main, "panel" + camera + "_DoubleClick");
            Form display = s.Get<Form>("formDisplay" + camera);
            Assert.True(display.Visible);
            return display;
        }

        [Theory, InlineData("OCT"), InlineData("LSLO")]
        public void RotationLaysTheFirstRowAlongAPanelEdgeAndBrightnessLightensIt(string camera)
        {
            Session.Run(s =>
            {
                s.Snap(camera, 1);
                byte[] frame = s.Frame(camera);
                Form display = Display(s, camera);

                Session.Get<RadioButton>(display, "radioButtonFlip90").Checked = true;
                using (Bitmap panel = s.Panel(camera))
                    for (int y = 0; y < panel.Height; y += 17)
                        Assert.Equal(frame[panel.Height - 1 - y], panel.GetPixel(0, y).R);

                // R 270 runs the rows leftwards from the right edge, the first row at the edge;
                // the strip left of the picture is black.
                Session.Get<RadioButton>(display, "radioButtonFlip270").Checked = true;
                using (Bitmap panel = s.Panel(camera))
                    for (int y = 0; y < panel.Height; y += 17)
                    {
                        foreach (int x in new[] { 100, panel.Width - 1 })
                            Assert.Equal(frame[(panel.Width - 1 - x) * frame.Length / 512 + y], panel.GetPixel(x, y).R);
                        Assert.Equal(Color.Black.ToArgb(), panel.GetPixel(0, y).ToArgb());
                    }

                Session.Get<RadioButton>(display, "radioButtonFlipNone").Checked = true;
                Session.Get<TrackBar>(display, "trackBarBrightness").Value = 50;
                using (Bitmap panel = s.Panel(camera))
                    Assert.Equal(Math.Min(255, frame[0] + 64), panel.GetPixel(0, 0).R);
            });
        }

        [Fact]
        public void OctInverseFlipFitOverlayAndPseudoColourChangeThePicture()
        {
            Session.Run(s =>
            {
                FrodoOCT oct = s.Main.Frodo.OCT;
                XferCallbackHandlerOCT shown = oct.XferCallback;
                byte[] written = new byte[2048 * 512];
                // Before the form's handler runs, each frame is read in full, 2048 by 512, into
                // written, so these are the bytes the camera delivered before any display option
                // applies.
                oct.XferCallback = (ref XferCallbackInfoOCT info) =>
                {
                    oct.ReadFrameRect(info.GetFrameIndex(), 0, 0, 2048, 512, written);
                    shown(ref info);
                };
                Form display = Display(s, "OCT");
                Session.Get<CheckBox>(display, "checkBoxInverse").Checked = true;
                s.Snap("OCT", 1);
                s.Files.Enqueue(Path.Combine(s.Folder, "inverse.tif"));
                s.Click("buttonSaveFrameOCT");
                // With Inverse on, the raw file must hold the bitwise complement of the delivered
                // bytes, so 0 is saved as 255 and 16 as 239.
                Assert.Equal(written.Select(b => (byte)~b), File.ReadAllBytes(Path.Combine(s.Folder, "frameOCT.raw")));

                byte[] frame = s.Frame("OCT");
                Session.Get<CheckBox>(display, "checkBoxFlipX").Checked = true;
                using (Bitmap panel = s.Panel("OCT"))
                    Assert.Equal(frame[10 * 2048 + 2047], panel.GetPixel(0, 10).R);
                Session.Get<CheckBox>(display, "checkBoxFlipX").Checked = false;

                // The whole 2048 x 512 frame is stretched over the panel's width, black below.
                Session.Get<CheckBox>(display, "checkBoxFitToWindow").Checked = true;
                using (Bitmap panel = s.Panel("OCT"))
                {
                    int width = panel.Width, height = width / 4;
                    // A height of a quarter of the width keeps the frame's 4 to 1 shape, and each
                    // pixel takes the frame byte nearest its centre: with a width of 512 the
                    // height is 128, and pixel (0, 0) reads row 512 / 256 = 2, column 2048 / 1024
                    // = 2.
                    Func<int, int, byte> sample = (x, y) => frame[(2 * y + 1) * 512 / (2 * height) * 2048 + (2 * x + 1) * 2048 / (2 * width)];
                    Assert.Equal(sample(0, 0), panel.GetPixel(0, 0).R);
                    Assert.Equal(sample(width - 1, height - 1), panel.GetPixel(width - 1, height - 1).R);
                    Assert.Equal(Color.Black.ToArgb(), panel.GetPixel(width / 2, height + 20).ToArgb());

                    Session.Get<CheckBox>(display, "checkBoxOverlay").Checked = true;
                    using (Bitmap overlay = s.Panel("OCT"))
                        Assert.Contains(new[] { -1, 0, 1 }, d => overlay.GetPixel(width / 2, height / 2 + d).ToArgb() == Color.Aqua.ToArgb());
                    Session.Get<CheckBox>(display, "checkBoxOverlay").Checked = false;
                }

                // What the screen shows of row 50 of the frozen frame, once the window has repainted.
                Control panelOCT = s.Get<Control>("panelOCT");
                Func<bool> coloured = () =>
                {
                    s.Pump(100);
                    using (Bitmap row = new Bitmap(panelOCT.Width, 1))
                    {
                        using (Graphics screen = Graphics.FromImage(row))
                            screen.CopyFromScreen(panelOCT.PointToScreen(new Point(0, 50)), Point.Empty, row.Size);
                        // A grey pixel has equal red and blue, so any pixel where they differ
                        // counts as colour.
                        return Enumerable.Range(0, row.Width).Any(x => row.GetPixel(x, 0).R != row.GetPixel(x, 0).B);
                    }
                };
                Assert.False(coloured());
                Session.Get<CheckBox>(display, "checkBoxPseudoColor").Checked = true;
                // Turning pseudo-colour on must disable the brightness track bar.
                Assert.False(Session.Get<TrackBar>(display, "trackBarBrightness").Enabled);
                Assert.True(coloured(), "the frozen frame turns coloured on the screen");
            });
        }
    }
}
