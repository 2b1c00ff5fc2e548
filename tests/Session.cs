using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlbeVik.Tests
{
    /// <summary>
    /// Starts FormMain as the program does, on a thread of its own, with the working folder one
    /// below the camera configuration files; answers the modal boxes and dialogs it opens.
    /// </summary>
    public sealed class Session
    {
        public FormMain Main;
        public string Folder;
        /// <summary>Caption and text of every message box, in order.</summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>Paths to answer the next file dialogs with, in order.</summary>
        public readonly Queue<string> Files = new Queue<string>();
        readonly Dictionary<Type, Action<Form>> dialogs = new Dictionary<Type, Action<Form>>();

        readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>Every form FormMain opened: disposed at the end, since Mono's finalizer of an undisposed dialog fails once GDI+ is shut down.</summary>
        readonly HashSet<Form> opened = new HashSet<Form>();
        System.Windows.Forms.Timer timer;
        Exception error;
        string root;

        public static void Run(Action<Session> body, params string[] cameraFiles)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Session session = new Session();
                try
                {
                    session.Start(cameraFiles.Length > 0 ? cameraFiles : new[] { "CameraOCT.ccf", "CameraLSLO.ccf" });
                    body(session);
                    session.Check();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    session.Stop();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("The session did not end");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        void Start(string[] cameraFiles)
        {
            root = Path.Combine(Path.GetTempPath(), "albevik-" + Guid.NewGuid().ToString("N"));
            Folder = Path.Combine(root, "work");
            Directory.CreateDirectory(Folder);
            foreach (string file in cameraFiles)
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Session).Assembly.Location), file), Path.Combine(root, file));
            Environment.CurrentDirectory = Folder;
            // Mono's file dialogs fall back to the desktop folder once the last folder they showed
            // is gone, and refuse every answer while that folder does not exist.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

            timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += Answer;
            timer.Start();
            Main = new FormMain();
            Main.Show();
            Pump(100);
        }

        void Stop()
        {
            foreach (Form form in opened)
                form.Dispose();
            if (Main != null && !Main.IsDisposed)
                Main.Close();
            if (timer != null)
                timer.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            if (root != null)
                Directory.Delete(root, true);
        }

        /// <summary>Message boxes are read and closed, file dialogs answered from Files, other dialogs handed to their Dialog handler.</summary>
        void Answer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form != Main)
                    opened.Add(form);
                if (form == Main || !form.Visible || !form.Modal || !seen.Add(form))
                    continue;
                // A dialog form may be shown again before the next tick: forget it once hidden.
                Form shown = form;
                EventHandler hidden = null;
                hidden = (o, a) =>
                {
                    seen.Remove(shown);
                    shown.VisibleChanged -= hidden;
                };
                form.VisibleChanged += hidden;
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Boxes.Add(form.Text + ": " + (text != null ? text.GetValue(form) : ""));
                    form.BeginInvoke(new Action(form.Close));
                }
                else if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                {
                    List<Control> controls = All(form).ToList();
                    ComboBox name = controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                    name.Text = Files.Count > 0 ? Files.Dequeue() : "";
                    Button button = controls.OfType<Button>().First(b => name.Text == "" ? b.Text == "Cancel" : b.Text == "Save" || b.Text == "Open");
                    form.BeginInvoke(new Action(button.PerformClick));
                }
                else if (dialogs.ContainsKey(form.GetType()))
                {
                    Form dialog = form;
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            dialogs[dialog.GetType()](dialog);
                        }
                        catch (Exception failure)
                        {
                            error = error ?? failure;
                            dialog.Close();
                        }
                    }));
                }
            }
        }

        /// <summary>How the test handles the next dialogs of a type that FormMain opens; the handler must close them (FormAbort closes itself).</summary>
        public void Dialog<T>(Action<T> handle) where T : Form
        {
            dialogs[typeof(T)] = form => handle((T)form);
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>Rethrows what failed inside a dialog.</summary>
        public void Check()
        {
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Lets the window run until the condition holds; fails after the timeout.</summary>
        public void Until(Func<bool> condition, string what, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>A private field of a form: a control, or the form's state.</summary>
        public static T Get<T>(object form, string name)
        {
            FieldInfo field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.True(field != null, "No field " + name);
            return (T)field.GetValue(form);
        }

        public T Get<T>(string name)
        {
            return Get<T>(Main, name);
        }

        /// <summary>Clicks a button the way a user does: nothing happens while it is disabled.</summary>
        public void Click(string button)
        {
            Click(Main, button);
        }

        public void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
            Check();
        }

        /// <summary>Runs a handler of a form directly, as its control's event does.</summary>
        public static void Invoke(object form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(method != null, "No handler " + handler);
            method.Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>The OCT or LSLO camera of the board that FormMain drives.</summary>
        public dynamic Camera(string camera)
        {
            return camera == "OCT" ? (object)Main.Frodo.OCT : Main.Frodo.LSLO;
        }

        /// <summary>The 8-bit pixels of the frame that FormMain shows.</summary>
        public byte[] Frame(string camera)
        {
            int width = 0, height = 0;
            Assert.True(Camera(camera).GetFrameWidth(ref width) && Camera(camera).GetFrameHeight(ref height));
            byte[] frame = new byte[width * height];
            Assert.True(Camera(camera).ReadFrameRect(Get<int>("curFrameIndex" + camera), 0, 0, width, height, frame));
            return frame;
        }

        /// <summary>What the camera's panel shows now.</summary>
        public System.Drawing.Bitmap Panel(string camera)
        {
            Control panel = Get<Control>("panel" + camera);
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, panel.Width, panel.Height));
            return bitmap;
        }

        /// <summary>Snaps frames with the camera's Snap button; FormAbort closes itself when they are in.</summary>
        public void Snap(string camera, int frames)
        {
            Get<NumericUpDown>("numericUpDownSnapCount" + camera).Value = frames;
            Click("buttonSnap" + camera);
            Until(() => FrameCount(camera) == frames, frames + " frames counted");
        }

        /// <summary>The frame count that FormMain shows for a camera ("count : slice").</summary>
        public int FrameCount(string camera)
        {
            string text = Get<TextBox>("textBoxFrameCount" + camera).Text.Split(' ')[0];
            return text == "" ? 0 : int.Parse(text);
        }

        public string Messages(string listBox)
        {
            return string.Join("\n", Get<ListBox>(listBox).Items.Cast<object>());
        }
    }
}
