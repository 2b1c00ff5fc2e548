/*
 * Drives the OCT and LSLO galvo dialogs from the main window, then checks what the dialog grids
 * show and what the board's tables hold afterwards. Each test registers a handler with s.Dialog
 * for a form type and then clicks the main-window setup button that opens that form, so the
 * handler must be in place before the click. The tests rely on paths queued on s.Files answering
 * the next Save or Load prompt. Message texts are collected in s.Boxes for the asserts. Set and
 * Value read and write NumericUpDown controls found by name.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using Xunit;

namespace AlbeVik.Tests
{
    public class GalvoTests
    {
        /// <summary>
        /// Goes through the Value setter, so a number outside the control's Minimum and Maximum
        /// throws and fails the test here.
        /// </summary>
        static void Set(Form form, string control, decimal value)
        {
            Session.Get<NumericUpDown>(form, control).Value = value;
        }

        static decimal Value(Form form, string control)
        {
            return Session.Get<NumericUpDown>(form, control).Value;
        }

        [Fact]
        public void OctTableSavedModifiedAndLoadedBackShowsAsSaved()
        {
            Session.Run(s =>
            {
                FrodoOCT oct = s.Main.Frodo.OCT;
                // bad is written before the dialog opens. Its header says length 3 but only one
                // pair follows, and the test expects loading it to be refused.
                string saved = Path.Combine(s.Folder, "table.txt"), bad = Path.Combine(s.Folder, "bad.txt");
                File.WriteAllText(bad, "length 3\nrepeat 0\n1 2\n");
                FrodoOCT.GalvoTableEntry entry = new FrodoOCT.GalvoTableEntry();
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    // The grid shows every entry: the last one can be selected.
                    Session.Get<DataGrid>(form, "dataGrid").CurrentRowIndex = 1023;
                    // The table is saved before any edit, so the later load brings back the
                    // original values rather than the modified ones.
                    s.Files.Enqueue(saved);
                    s.Click(form, "buttonSave");

                    // Rewrites X for rows 512 through 1023 (start 512, length 512), running from
                    // 1000 up to 2000. The asserts check both ends of that run.
                    Set(form, "numericUpDownModifyStartIndexX", 512);
                    Set(form, "numericUpDownModifyLengthX", 512);
                    Set(form, "numericUpDownModifyStartValueX", 1000);
                    Set(form, "numericUpDownModifyEndValueX", 2000);
                    s.Click(form, "buttonModifyPositionX");
                    DataTable grid = Session.Get<DataTable>(form, "dataTable");
                    Assert.Equal(new object[] { 1000, 2000 }, new[] { grid.Rows[512]["xPos"], grid.Rows[1023]["xPos"] });
                    // The board already holds the modified value while the dialog is still open,
                    // so Modify does not wait for Close.
                    Assert.True(oct.GetGalvoTableEntry(0, 1023, ref entry));
                    Assert.Equal(2000, entry.xPosition);

                    // A refused load must leave a message box; the grid is checked only after the
                    // good load that follows.
                    s.Files.Enqueue(bad);
                    s.Click(form, "buttonLoad");
                    Assert.Contains(": Unable to load galvo table", s.Boxes);

                    s.Files.Enqueue(saved);
                    s.Click(form, "buttonLoad");
                    grid = Session.Get<DataTable>(form, "dataTable");
                    // 65535 at row 1023 and a repeat start of 512 come from the saved table,
                    // showing that the load replaced the 2000 written by Modify.
                    Assert.Equal(65535, grid.Rows[1023]["xPos"]);
                    Assert.Equal(512m, Value(form, "numericUpDownTableRepeatStartIndex"));
                    s.Click(form, "buttonClose");
                });
                // Opens the dialog registered above; once it closes, the board must return the
                // loaded value.
                s.Click("buttonSetupGalvoParametersOCT");
                Assert.True(oct.GetGalvoTableEntry(0, 1023, ref entry));
                Assert.Equal(65535, entry.xPosition);
            });
        }

        [Fact]
        public void OnlyAnUploadedTableReachesTheBoard()
        {
            Session.Run(s =>
            {
                // Filled by the lead-in handler. The test relies on that handler running again at
                // the second opening, so the value can be compared after Upload.
                string lastLeadIn = null;
                s.Dialog<FormGalvoLeadInOutOCT>(form =>
                {
                    DataTable leadIn = Session.Get<DataTable>(form, "dataTableGalvoLeadIn");
                    lastLeadIn = (string)leadIn.Rows[leadIn.Rows.Count - 1]["Value"];
                    s.Click(form, "buttonClose");
                });
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    // Only the start value is changed before Modify, and no Upload is clicked in
                    // this pass.
                    Set(form, "numericUpDownModifyStartValueX", 1000);
                    s.Click(form, "buttonModifyPositionX");
                    s.Click(form, "buttonClose");
                });
                // The order matters: the parameters dialog runs first, then the lead-in dialog
                // reads its last row.
                s.Click("buttonSetupGalvoParametersOCT");
                s.Click("buttonSetupGalvoLeadInOutOCT");
                // Without Upload the lead-in still ends at 0.0000000, so Modify alone does not
                // reach what the lead-in form reads.
                Assert.Equal("0.0000000", lastLeadIn);

                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    s.Click(form, "buttonUpload");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                s.Click("buttonSetupGalvoLeadInOutOCT");
                // After Upload the last lead-in row becomes the start value over 65535 with seven
                // decimals: 1000 / 65535 gives 0.0152590.
                Assert.Equal((1000 / 65535.0).ToString("0.0000000"), lastLeadIn);
            });
        }

        [Fact]
        public void OctStartOfFrameEditSpreadsItsFlagsOverOneFrame()
        {
            Session.Run(s =>
            {
                FrodoOCT oct = s.Main.Frodo.OCT;
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    DataTable grid = Session.Get<DataTable>(form, "dataTable");
                    // Changing row 512 immediately changes row 1023 of the same table, which the
                    // next line reads straight after the edit.
                    grid.Rows[512]["HFLIP"] = true;
                    Assert.True((bool)Session.Get<DataTable>(form, "dataTable").Rows[1023]["HFLIP"]);
                    // A second edit on row 3 shows that not every edit spreads the way the row-512
                    // one does.
                    grid.Rows[3]["HFLIP"] = true;
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                FrodoOCT.GalvoTableEntry entry = new FrodoOCT.GalvoTableEntry();
                // 512, 800 and 1023 sample the start, middle and end of the frame that begins at
                // 512; each must carry both flags on the board.
                foreach (uint index in new uint[] { 512, 800, 1023 })
                {
                    Assert.True(oct.GetGalvoTableEntry(0, index, ref entry));
                    Assert.True(entry.doHorzFlip && entry.doReconstruct);
                }
                // Entry 4 stays unflipped, so the row-3 edit did not spread to the following row.
                Assert.True(oct.GetGalvoTableEntry(0, 4, ref entry));
                Assert.False(entry.doHorzFlip);
            });
        }

        [Fact]
        public void OctTableNumberMustFitTheGalvoMemory()
        {
            Session.Run(s =>
            {
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    // Three tables do not fit with the form's starting maximum length, so the
                    // first attempt must fail with a message.
                    Set(form, "numericUpDownGalvoTableNumber", 3);
                    s.Click(form, "buttonGalvoTableNumber");
                    Assert.Contains(": Unable to set number of galvo tables and their maximum length", s.Boxes);

                    // Raising table 0's maximum length to 2048 lets the same request succeed,
                    // after which table indexes run from 0 to 2.
                    Set(form, "numericUpDownGalvoTableLengthMax0", 2048);
                    s.Click(form, "buttonGalvoTableNumber");
                    Assert.Equal(2, Session.Get<NumericUpDown>(form, "numericUpDownTableIndex").Maximum);
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                uint number = 0, length = 0;
                Assert.True(s.Main.Frodo.OCT.GetGalvoTableNumber(ref number) && s.Main.Frodo.OCT.GetGalvoTableLengthMax(0, ref length));
                Assert.Equal(new[] { 3u, 2048u }, new[] { number, length });
            });
        }

        [Fact]
        public void OctParametersAreKeptAndShownWhenTheDialogOpensAgain()
        {
            Session.Run(s =>
            {
                // Each name n gives both numericUpDown{n} and button{n}Apply, and values[i]
                // belongs to applied[i].
                string[] applied = { "GalvoOffsetX", "GalvoOffsetY", "DefaultPositionX", "DefaultPositionY", "LineTriggerPeriod", "LineTriggerDelay", "NumExecutions", "TableLength" };
                decimal[] values = { -100, 200, 1000, 2000, 7166, 30, 5, 1536 };
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    // These eight values are applied while table index 0 is shown, before table 1
                    // is activated below.
                    for (int i = 0; i < applied.Length; i++)
                    {
                        Set(form, "numericUpDown" + applied[i], values[i]);
                        s.Click(form, "button" + applied[i] + "Apply");
                    }
                    Set(form, "numericUpDownLineTriggerDuration", 40);
                    s.Click(form, "buttonLineTriggerDurationApply");
                    Set(form, "numericUpDownLineTriggerMethod", 1);
                    s.Click(form, "buttonLineTriggerMethodApply");
                    Session.Get<ComboBox>(form, "comboBoxGalvoTableFlyback").SelectedIndex = 0;
                    s.Click(form, "buttonGalvoTableFlybackApply");
                    // Activating table 1 last makes the dialog reopen on table 1, which the first
                    // assert of the second pass checks.
                    Set(form, "numericUpDownTableIndex", 1);
                    s.Click(form, "buttonTableIndexActivate");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    Assert.Equal(1m, Value(form, "numericUpDownTableIndex"));
                    // Duration, method and flyback are read while table 1 is shown. Table 0 is
                    // then selected to read back the eight values applied to it.
                    Assert.Equal(new decimal[] { 40, 1 }, new[] { Value(form, "numericUpDownLineTriggerDuration"), Value(form, "numericUpDownLineTriggerMethod") });
                    Assert.Equal(0, Session.Get<ComboBox>(form, "comboBoxGalvoTableFlyback").SelectedIndex);
                    Set(form, "numericUpDownTableIndex", 0);
                    for (int i = 0; i < applied.Length; i++)
                        Assert.Equal(values[i], Value(form, "numericUpDown" + applied[i]));
                    // The row count follows the applied TableLength of 1536.
                    Assert.Equal(1536, Session.Get<DataTable>(form, "dataTable").Rows.Count);
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
            });
        }

        [Fact]
        public void LongerLineTriggerPeriodLowersTheFrameRateAndResetSendsTheScanBack()
        {
            Session.Run(s =>
            {
                s.Click("buttonAcquireOCT");
                // Waits until the rate box ends with fps, then parses the number before the first
                // space.
                s.Until(() => s.Get<TextBox>("textBoxFrameRateOCT").Text.EndsWith("fps"), "a frame rate");
                double fast = double.Parse(s.Get<TextBox>("textBoxFrameRateOCT").Text.Split(' ')[0]);
                // Acquisition is frozen so the period can be changed; it is restarted below to
                // measure again.
                s.Click("buttonFreezeOCT");

                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    Set(form, "numericUpDownLineTriggerPeriod", 7166);
                    s.Click(form, "buttonLineTriggerPeriodApply");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                s.Click("buttonAcquireOCT");
                // Waiting for six frames gives the displayed rate time to reflect the new period.
                s.Until(() => s.FrameCount("OCT") >= 6, "six frames");
                double slow = double.Parse(s.Get<TextBox>("textBoxFrameRateOCT").Text.Split(' ')[0]);
                // The new rate must be 40% to 60% of the first one. For example, 20 fps before
                // must give 8 to 12 fps.
                Assert.InRange(slow, fast * 0.4, fast * 0.6);

                bool background = false;
                // Subscribed before Reset so the change back to slice 0 is not missed. |= keeps
                // the flag true once any text ending in : 0 has been seen.
                s.Get<TextBox>("textBoxFrameCountOCT").TextChanged += (sender, e) => background |= ((TextBox)sender).Text.EndsWith(": 0");
                s.Dialog<FormGalvoParametersOCT>(form =>
                {
                    s.Click(form, "buttonReset");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersOCT");
                // Acquisition is still running, so Until waits for the scan to return to slice 0
                // after Reset.
                s.Until(() => background, "the scan back at the background slice");
                s.Click("buttonFreezeOCT");
            });
        }

        [Fact]
        public void LsloTableEditsModifyAndParametersAreKept()
        {
            Session.Run(s =>
            {
                FrodoLSLO lslo = s.Main.Frodo.LSLO;
                string saved = Path.Combine(s.Folder, "lslo.txt");
                s.Dialog<FormGalvoParametersLSLO>(form =>
                {
                    // Being able to select row 511 shows that the LSLO grid has 512 rows.
                    Session.Get<DataGrid>(form, "dataGrid").CurrentRowIndex = 511;
                    // Saved before the edits, so the later load brings back the original set
                    // points.
                    s.Files.Enqueue(saved);
                    s.Click(form, "buttonSave");
                    DataTable grid = Session.Get<DataTable>(form, "dataTable");
                    // Setting RET on row 0 shows up at once on row 511, the table's last row.
                    grid.Rows[0]["RET"] = true;
                    Assert.True((bool)Session.Get<DataTable>(form, "dataTable").Rows[511]["RET"]);

                    // Equal start and end values make every modified row 4096, so any row in the
                    // range, here 300, can be checked.
                    Set(form, "numericUpDownModifyStartValue", 4096);
                    Set(form, "numericUpDownModifyEndValue", 4096);
                    s.Click(form, "buttonModify");
                    Assert.Equal(4096, Session.Get<DataTable>(form, "dataTable").Rows[300]["setPoint"]);

                    Set(form, "numericUpDownGalvoOffset", -50);
                    s.Click(form, "buttonGalvoOffsetApply");
                    Set(form, "numericUpDownDefaultPosition", 100);
                    s.Click(form, "buttonDefaultPositionApply");
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersLSLO");
                FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();
                // On the board the RET edit appears as doRetrieve on entry 511, together with
                // doLocking and the 4096 set point.
                Assert.True(lslo.GetGalvoTableEntry(0, 511, ref entry));
                Assert.True(entry.doRetrieve && entry.doLocking);
                Assert.Equal(4096, entry.setPoint);

                s.Dialog<FormGalvoParametersLSLO>(form =>
                {
                    Assert.Equal(new decimal[] { -50, 100 }, new[] { Value(form, "numericUpDownGalvoOffset"), Value(form, "numericUpDownDefaultPosition") });
                    s.Files.Enqueue(saved);
                    s.Click(form, "buttonLoad");
                    // 65535 at row 511 is the saved value, replacing the 4096 from Modify.
                    Assert.Equal(65535, Session.Get<DataTable>(form, "dataTable").Rows[511]["setPoint"]);
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonSetupGalvoParametersLSLO");
            });
        }

        [Theory, InlineData("OCT"), InlineData("LSLO")]
        public void LeadInRunsFromTheDefaultPositionToTheFirstEntryAndLeadOutBack(string camera)
        {
            Session.Run(s =>
            {
                // The same check is registered for both lead-in forms; only the form for the
                // camera under test is opened by the setup click below.
                Action<Form> check = form =>
                {
                    DataTable leadIn = Session.Get<DataTable>(form, "dataTableGalvoLeadIn");
                    DataTable leadOut = Session.Get<DataTable>(form, "dataTableGalvoLeadOut");
                    // There are 33 lead-in rows, from 0.5000076 at row 0 to 0.0000000 at row 32.
                    // Lead-out runs from 1.0000000 back to 0.5000076, so the lead-in start and
                    // lead-out end coincide.
                    Assert.Equal(33, leadIn.Rows.Count);
                    Assert.Equal(new object[] { "0.5000076", "0.0000000" }, new[] { leadIn.Rows[0]["Value"], leadIn.Rows[32]["Value"] });
                    Assert.Equal(new object[] { "1.0000000", "0.5000076" }, new[] { leadOut.Rows[0]["Value"], leadOut.Rows[leadOut.Rows.Count - 1]["Value"] });
                    // Only lead-in is switched on, so after Close the camera must report lead-out
                    // still disabled.
                    Session.Get<CheckBox>(form, "checkBoxEnableGalvoLeadIn").Checked = true;
                    s.Click(form, "buttonClose");
                };
                s.Dialog<FormGalvoLeadInOutOCT>(form => check(form));
                s.Dialog<FormGalvoLeadInOutLSLO>(form => check(form));
                s.Click("buttonSetupGalvoLeadInOut" + camera);
                Assert.True(s.Camera(camera).IsGalvoLeadInEnabled());
                Assert.False(s.Camera(camera).IsGalvoLeadOutEnabled());

                // The second opening must show the checkbox still set, so the setting outlasts the
                // dialog.
                Action<Form> reopen = form =>
                {
                    Assert.True(Session.Get<CheckBox>(form, "checkBoxEnableGalvoLeadIn").Checked);
                    s.Click(form, "buttonClose");
                };
                s.Dialog<FormGalvoLeadInOutOCT>(form => reopen(form));
                s.Dialog<FormGalvoLeadInOutLSLO>(form => reopen(form));
                s.Click("buttonSetupGalvoLeadInOut" + camera);
            });
        }
    }
}
