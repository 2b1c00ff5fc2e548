/*
 * Exercises the board's register and memory dialog and the SPI diagnostics controls through
 * Session. Each dialog test gives its steps to s.Dialog first and then clicks the button that
 * opens the dialog; the steps end by clicking Close. Values are entered in the dialog's numeric
 * boxes, found by Box, and results are checked in those boxes, in the memory grid's DataTable and
 * in the messages in s.Boxes.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlbeVik.Tests
{
    public class BoardTests
    {
        /// <summary>
        /// Finds the numeric box named "numericUpDown" plus the given name on the form.
        /// </summary>
        static NumericUpDown Box(Form form, string name)
        {
            return Session.Get<NumericUpDown>(form, "numericUpDown" + name);
        }

        [Fact]
        public void RegistersAndMemoryAreWrittenAndReadBackThroughTheDialog()
        {
            Session.Run(s =>
            {
                s.Dialog<FormReadWriteRegMem>(form =>
                {
                    Box(form, "RegIndex").Value = 0x10;
                    Box(form, "RegValue").Value = 0xCAFE0001;
                    s.Click(form, "buttonWriteRegister");
                    // The value box is zeroed before the read, so the asserted value can only come
                    // from the read.
                    Box(form, "RegValue").Value = 0;
                    s.Click(form, "buttonReadRegister");
                    Assert.Equal(0xCAFE0001, Box(form, "RegValue").Value);

                    DataTable memory = (DataTable)Session.Get<DataGrid>(form, "dataGridMem").DataSource;
                    Box(form, "MemOffset").Value = 0x20;
                    for (int row = 0; row < memory.Rows.Count; row++)
                        memory.Rows[row][1] = (uint)(row * 3);
                    s.Click(form, "buttonWriteMemory");
                    Box(form, "MemLength").Value = 0x100;
                    // Raising the length to 0x100 and running its Validated handler rebuilds the
                    // grid with 256 rows, whose values read 0 until a read fills them.
                    Session.Invoke(form, "numericUpDownMemLength_Validated");
                    Assert.Equal(256, memory.Rows.Count);
                    Assert.Equal(0u, memory.Rows[5][1]);
                    Box(form, "MemOffset").Value = 0x22;
                    s.Click(form, "buttonReadMemory");
                    // Reading from 0x22 shifts the rows by two: row 5 shows address 0x22 + 5 =
                    // 0x27 and the 21 that row 7 wrote there, which needs the first table to have
                    // had at least 8 rows.
                    Assert.Equal(new object[] { 0x22u + 5, 3u * 7 }, memory.Rows[5].ItemArray);
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonOpenReadWriteRegMem");
            });
        }

        [Fact]
        public void RegistersPastTheFileMemoryPastTheEndAndBadHexAreRefused()
        {
            Session.Run(s =>
            {
                s.Dialog<FormReadWriteRegMem>(form =>
                {
                    Box(form, "RegIndex").Value = 0x100;
                    s.Click(form, "buttonReadRegister");
                    Assert.Contains(": Unable to read register", s.Boxes);
                    Box(form, "MemOffset").Value = 0xFFF0;
                    s.Click(form, "buttonReadMemory");
                    Assert.Contains(": Unable to read memory", s.Boxes);
                    // Typing "xyz" into the numeric box's inner TextBox leaves the register index
                    // as text that cannot be parsed.
                    Box(form, "RegIndex").Controls.OfType<TextBox>().Single().Text = "xyz";
                    s.Click(form, "buttonWriteRegister");
                    Assert.Contains(s.Boxes, box => box.Contains("Either register index or value is invalid"));
                    s.Click(form, "buttonClose");
                });
                s.Click("buttonOpenReadWriteRegMem");
            });
        }

        [Fact]
        public void SpiDataSentIsSavedOneWordALine()
        {
            Session.Run(s =>
            {
                string saved = Path.Combine(s.Folder, "spi.txt");
                s.Get<NumericUpDown>("numericUpDownSpiDiagData").Value = 0x1234;
                s.Click("buttonSetSpiDiagData");
                s.Get<NumericUpDown>("numericUpDownSpiDiagData").Value = 42;
                s.Click("buttonSetSpiDiagData");
                s.Files.Enqueue(saved);
                s.Click("buttonSaveSpiDiagData");
                // Words are saved in decimal, so 0x1234 appears as 4660.
                Assert.Equal(new[] { "4660", "42" }, File.ReadAllLines(saved));
            });
        }
    }
}
