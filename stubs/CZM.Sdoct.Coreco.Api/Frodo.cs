// Stand-in for the scanning board's API (CZM.Sdoct.Coreco.Api), not the real device: a simulated
// board with two cameras, written from the calls that AlbeVik makes. See the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CZM.Sdoct.Coreco.Api
{
    public struct VersionInfo
    {
        public uint Api, Sapera, Driver, Fpga, BoardRevision, BoardDrawing;
        public string BoardSerialNumber, BoardEcoNumber;
    }

    public struct AcqStatistics
    {
        public uint FrameCount;
        public float FrameRate;
        public uint PeriodMin, PeriodMax;
    }

    public struct Complex
    {
        internal short Re, Im;

        public Complex(short re, short im)
        {
            Re = re;
            Im = im;
        }
    }

    public struct XferCallbackInfoOCT
    {
        readonly int frameIndex, sliceIndex;

        internal XferCallbackInfoOCT(int frameIndex, int sliceIndex)
        {
            this.frameIndex = frameIndex;
            this.sliceIndex = sliceIndex;
        }

        public bool IsTrash() { return false; }
        public int GetFrameIndex() { return frameIndex; }
        public int GetSliceIndex() { return sliceIndex; }
    }

    public struct XferCallbackInfoLSLO
    {
        readonly int frameIndex, sliceIndex;
        readonly bool trackingActive;
        readonly uint tableIndex, blockIndex;

        internal XferCallbackInfoLSLO(int frameIndex, int sliceIndex, bool trackingActive, uint tableIndex, uint blockIndex)
        {
            this.frameIndex = frameIndex;
            this.sliceIndex = sliceIndex;
            this.trackingActive = trackingActive;
            this.tableIndex = tableIndex;
            this.blockIndex = blockIndex;
        }

        public bool IsTrash() { return false; }
        public int GetFrameIndex() { return frameIndex; }
        public int GetSliceIndex() { return sliceIndex; }
        public bool IsTrackingActive() { return trackingActive; }
        public uint GetTableIndex() { return tableIndex; }
        public uint GetBlockIndex() { return blockIndex; }
    }

    /// <summary>The simulated board only ever loses frames; it has no pixel clock or trigger faults.</summary>
    public struct AcqCallbackInfoOCT
    {
        readonly bool frameLost;
        internal AcqCallbackInfoOCT(bool frameLost) { this.frameLost = frameLost; }
        public bool IsNoPixelClk() { return false; }
        public bool IsExternalTriggerIgnored() { return false; }
        public bool IsDataOverflow() { return false; }
        public bool IsFrameLost() { return frameLost; }
    }

    public struct AcqCallbackInfoLSLO
    {
        readonly bool frameLost;
        internal AcqCallbackInfoLSLO(bool frameLost) { this.frameLost = frameLost; }
        public bool IsNoPixelClk() { return false; }
        public bool IsExternalTriggerIgnored() { return false; }
        public bool IsDataOverflow() { return false; }
        public bool IsFrameLost() { return frameLost; }
    }

    public delegate void XferCallbackHandlerOCT(ref XferCallbackInfoOCT info);
    public delegate void XferCallbackHandlerLSLO(ref XferCallbackInfoLSLO info);
    public delegate void AcqCallbackHandlerOCT(ref AcqCallbackInfoOCT info);
    public delegate void AcqCallbackHandlerLSLO(ref AcqCallbackInfoLSLO info);

    /// <summary>
    /// The board: its two cameras, 256 registers, a memory of 64 Ki words, the SPI diagnostic
    /// words sent, and the last error of any call.
    /// </summary>
    public class Frodo
    {
        internal const int ErrorArgument = 1;
        internal const int ErrorFile = 2;
        internal const int ErrorState = 3;

        public FrodoOCT OCT;
        public FrodoLSLO LSLO;

        bool isInit;
        int debugLevel;
        int errorCode;
        string errorString = "";
        readonly uint[] registers = new uint[256];
        readonly uint[] memory = new uint[64 * 1024];
        readonly List<ushort> spiDiagData = new List<ushort>();

        public Frodo()
        {
            OCT = new FrodoOCT(this);
            LSLO = new FrodoLSLO(this);
        }

        public bool IsInit { get { return isInit; } }

        public void SetDebugLevel(int level)
        {
            debugLevel = level;
        }

        public bool GetVersionInfo(ref VersionInfo versionInfo)
        {
            Version version = typeof(Frodo).Assembly.GetName().Version;
            versionInfo.Api = (uint)(version.Major * 10000 + version.Minor * 100 + version.Build);
            versionInfo.Sapera = versionInfo.Driver = versionInfo.Fpga = 0;
            versionInfo.BoardRevision = versionInfo.BoardDrawing = 0;
            versionInfo.BoardSerialNumber = versionInfo.BoardEcoNumber = "";
            return true;
        }

        public void GetLastError(ref int code, ref string text)
        {
            lock (registers)
            {
                code = errorCode;
                text = errorString;
            }
        }

        public bool Init()
        {
            isInit = true;
            return true;
        }

        public void Close()
        {
            OCT.Close();
            LSLO.Close();
            isInit = false;
        }

        public void DisplayErrorMessage(string text, string caption)
        {
            int code = 0;
            string error = "";
            GetLastError(ref code, ref error);
            MessageBox.Show(text + "\n\n\tError code= " + code + "\n\tError string= " + error, caption);
        }

        public bool SetSpiDiagData(ushort data)
        {
            lock (spiDiagData)
                spiDiagData.Add(data);
            return true;
        }

        public bool SaveSpiDiagData(string path)
        {
            try
            {
                lock (spiDiagData)
                    File.WriteAllLines(path, spiDiagData.ConvertAll(d => d.ToString()));
                return true;
            }
            catch (Exception e)
            {
                return Fail(ErrorFile, e.Message);
            }
        }

        /// <summary>Reads byteCount / 4 words starting at word offset.</summary>
        public bool ReadMemory(uint byteCount, uint offset, uint[] values)
        {
            if (!CheckMemory(byteCount, offset, values))
                return false;
            Array.Copy(memory, offset, values, 0, byteCount / 4);
            return true;
        }

        public bool WriteMemory(uint byteCount, uint offset, uint[] values)
        {
            if (!CheckMemory(byteCount, offset, values))
                return false;
            Array.Copy(values, 0, memory, offset, byteCount / 4);
            return true;
        }

        public bool ReadRegister(uint index, ref uint value)
        {
            if (index >= registers.Length)
                return Fail(ErrorArgument, "Register index " + index + " is past the last register " + (registers.Length - 1));
            value = registers[index];
            return true;
        }

        public bool WriteRegister(uint index, uint value)
        {
            if (index >= registers.Length)
                return Fail(ErrorArgument, "Register index " + index + " is past the last register " + (registers.Length - 1));
            registers[index] = value;
            return true;
        }

        bool CheckMemory(uint byteCount, uint offset, uint[] values)
        {
            ulong words = byteCount / 4;
            if (byteCount % 4 != 0 || values == null || (ulong)values.Length < words)
                return Fail(ErrorArgument, "Byte count " + byteCount + " does not match the buffer");
            if (offset + words > (ulong)memory.Length)
                return Fail(ErrorArgument, "Memory block at " + offset + " of " + words + " words is past the end of the board memory (" + memory.Length + " words)");
            return true;
        }

        /// <summary>Records the error that GetLastError returns, and answers false.</summary>
        internal bool Fail(int code, string text)
        {
            lock (registers)
            {
                errorCode = code;
                errorString = text;
            }
            return false;
        }
    }
}
