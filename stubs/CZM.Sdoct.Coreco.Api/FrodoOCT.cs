// Stand-in for the scanning board's API, not the real device: the simulated OCT camera, its X/Y
// galvo tables, tracking blocks and reconstruction parameters.
using System;
using System.Drawing;
using System.IO;

namespace CZM.Sdoct.Coreco.Api
{
    public class FrodoOCT
    {
        public struct GalvoTableEntry : IGalvoEntry<GalvoTableEntry>
        {
            public ushort xPosition, yPosition;
            public bool startOfFrame, startOfFlyback, doReconstruct, doBackground, doHorzFlip;

            ushort IGalvoEntry<GalvoTableEntry>.Position { get { return xPosition; } }
            bool IGalvoEntry<GalvoTableEntry>.StartOfFrame { get { return startOfFrame; } }

            string IGalvoEntry<GalvoTableEntry>.Format()
            {
                return string.Join(" ", xPosition, yPosition, Bit(startOfFrame), Bit(startOfFlyback), Bit(doReconstruct), Bit(doBackground), Bit(doHorzFlip));
            }

            GalvoTableEntry IGalvoEntry<GalvoTableEntry>.Parse(string[] f)
            {
                if (f.Length != 7)
                    throw new FormatException("an entry has 7 fields");
                return new GalvoTableEntry { xPosition = ushort.Parse(f[0]), yPosition = ushort.Parse(f[1]), startOfFrame = f[2] == "1", startOfFlyback = f[3] == "1", doReconstruct = f[4] == "1", doBackground = f[5] == "1", doHorzFlip = f[6] == "1" };
            }
        }

        public struct RotationMatrix
        {
            public double Angle, Sx, Sy;
            public int Cx, Cy, Tx, Ty;
        }

        internal static string Bit(bool flag) { return flag ? "1" : "0"; }

        const int ResamplingTaps = 8;

        readonly Frodo board;
        readonly Camera camera;
        internal readonly GalvoTables<GalvoTableEntry> galvo;
        int offsetY;
        ushort defaultPositionY = 0x8000;
        bool flyback;
        internal FrodoLSLO.TrackingPrms[] Tracking;

        bool reconstruction = true;
        ushort backgroundLines = 1, enfaceNormalizationFactor = 1;
        double inverseRangeFactor = 1, scalingFactor = 1;
        RotationMatrix rotationMatrix = new RotationMatrix { Sx = 1, Sy = 1 };
        ReconstructionData<ushort> offset, background, resamplingStart;
        ReconstructionData<Complex> resamplingFactor;

        public XferCallbackHandlerOCT XferCallback;
        public AcqCallbackHandlerOCT AcqCallback;

        internal FrodoOCT(Frodo board)
        {
            this.board = board;
            galvo = new GalvoTables<GalvoTableEntry>(board, "OCT", 2, 5, 224 * 1024);
            galvo.Redirect = Rescan;
            ResetTracking();
            camera = new Camera(board, "OCT", galvo);
            camera.Deliver = (frame, slice) =>
            {
                XferCallbackInfoOCT info = new XferCallbackInfoOCT(frame, slice);
                XferCallbackHandlerOCT callback = XferCallback;
                if (callback != null) callback(ref info);
            };
            camera.Lost = () =>
            {
                AcqCallbackInfoOCT info = new AcqCallbackInfoOCT(true);
                AcqCallbackHandlerOCT callback = AcqCallback;
                if (callback != null) callback(ref info);
            };
        }

        void ResetTracking()
        {
            Tracking = new FrodoLSLO.TrackingPrms[galvo.Tables.Length];
            for (int i = 0; i < Tracking.Length; i++)
                Tracking[i].SliceNumberPerBlock = 1;
        }

        // Camera -------------------------------------------------------------------

        public bool IsInit { get { return camera.IsInit; } }
        public bool SetAcqConfigFile(string path) { return camera.SetAcqConfigFile(path); }
        public bool SetFrameNumber(int number) { return camera.SetFrameNumber(number); }
        public bool CheckResources(ref int errorCode, ref string errorString) { return camera.CheckResources(ref errorCode, ref errorString); }

        /// <summary>Reads the configuration; frames start out reconstructed (8-bit).</summary>
        public bool Init()
        {
            if (IsInit)
                return true;
            if (!camera.Init())
                return false;
            int width = camera.Width;
            offset = new ReconstructionData<ushort>(board, "offset", width, 2, r => r.ReadUInt16(), (w, v) => w.Write(v));
            background = new ReconstructionData<ushort>(board, "background", width, 2, r => r.ReadUInt16(), (w, v) => w.Write(v));
            resamplingStart = new ReconstructionData<ushort>(board, "resampling start", width, 2, r => r.ReadUInt16(), (w, v) => w.Write(v));
            resamplingFactor = new ReconstructionData<Complex>(board, "resampling factor", width * ResamplingTaps, 4,
                r => new Complex(r.ReadInt16(), r.ReadInt16()), (w, v) => { w.Write(v.Re); w.Write(v.Im); });
            backgroundLines = (ushort)Math.Min(camera.Height, ushort.MaxValue);
            return EnableReconstruction(true);
        }

        public void Close() { camera.Close(); }
        public bool IsCameraDetected() { return camera.IsInit; }
        public bool IsAcquiring() { return camera.IsAcquiring(); }
        public bool Acquire() { return camera.Acquire(0); }
        public bool Acquire(uint count) { return camera.Snap(count); }
        public bool Freeze() { return camera.Freeze(); }
        public bool Abort() { return camera.Abort(); }
        public bool GetAcqStatistics(ref AcqStatistics stats) { return camera.GetAcqStatistics(ref stats); }
        public bool GetFrameWidth(ref int width) { return camera.GetGeometry(ref width, camera.Width); }
        public bool GetFrameHeight(ref int height) { return camera.GetGeometry(ref height, camera.Height); }
        public bool GetFramePixelDepth(ref int depth) { return camera.GetGeometry(ref depth, camera.PixelDepth); }
        public bool GetFrameNumber(ref int number) { return camera.GetGeometry(ref number, camera.FrameNumber); }
        public bool SetFrameHeight(int height, int number) { return camera.SetFrameHeight(height, number); }
        public unsafe bool GetFrameAddress(int index, ref void* address) { return camera.GetFrameAddress(index, ref address); }
        public bool GetFrameCounterStamp(int index, ref uint stamp) { return camera.GetFrameCounterStamp(index, ref stamp); }
        public bool SaveFrame(int index, string path) { return camera.SaveFrame(index, path); }
        public bool ReadFrameRect(int index, int x, int y, int w, int h, byte[] data) { return camera.ReadFrameRect(index, x, y, w, h, data, 8); }
        public bool ReadFrameRect16bit(int index, int x, int y, int w, int h, ushort[] data) { return camera.ReadFrameRect(index, x, y, w, h, data, 16); }

        public bool BitBlt(Graphics graphics, int x, int y, int w, int h, int index, int srcX, int srcY, int options)
        {
            return camera.BitBlt(graphics, x, y, w, h, index, srcX, srcY, options);
        }

        public bool StretchBlt(Graphics graphics, int x, int y, int w, int h, int index, int srcX, int srcY, int srcW, int srcH, int options)
        {
            return camera.Blt(graphics, x, y, w, h, index, srcX, srcY, srcW, srcH, options);
        }

        public bool SetLookupTablePseudoColor() { return camera.SetLookupTablePseudoColor(); }
        public bool SetBrightnessContrast(int brightness, int contrast) { return camera.SetBrightnessContrast(brightness, contrast); }

        // Galvo tables ---------------------------------------------------------------

        public bool GetGalvoTableNumber(ref uint number) { number = (uint)galvo.Tables.Length; return true; }
        public bool GetGalvoTableNumberMax(ref uint number) { number = galvo.NumberMax; return true; }
        public bool GetGalvoTableLengthMax(uint table, ref uint length) { return galvo.GetLengthMax(table, ref length); }

        public bool SetGalvoTableNumber(uint number, uint[] maxLength)
        {
            if (IsAcquiring())
                return board.Fail(Frodo.ErrorState, "OCT camera is acquiring");
            if (!galvo.SetNumber(number, maxLength))
                return false;
            ResetTracking();
            return true;
        }

        public bool GetGalvoTableActive(ref uint table) { table = galvo.Active; return true; }
        public bool SetGalvoTableActive(uint table) { return galvo.SetActive(table); }
        public bool GetGalvoTableLength(uint table, ref uint length) { return galvo.GetLength(table, ref length); }
        public bool SetGalvoTableLength(uint table, uint length) { return galvo.SetLength(table, length); }
        public bool GetGalvoTableRepeatStartIndex(uint table, ref uint index) { return galvo.GetRepeatStart(table, ref index); }
        public bool SetGalvoTableRepeatStartIndex(uint table, uint index) { return galvo.SetRepeatStart(table, index); }
        public bool GetGalvoTableNumExecutions(ref uint number) { number = galvo.NumExecutions; return true; }
        public bool SetGalvoTableNumExecutions(uint number) { return galvo.SetNumExecutions(number); }
        public bool GetGalvoTableEntry(uint table, uint index, ref GalvoTableEntry entry) { return galvo.GetEntry(table, index, ref entry); }
        public bool SetGalvoTableEntry(uint table, uint index, GalvoTableEntry entry) { return galvo.SetEntry(table, index, entry); }
        public bool UploadGalvoTable(uint table) { return galvo.Upload(table); }
        public bool LoadGalvoTable(string path, uint table) { return galvo.Load(path, table); }
        public bool SaveGalvoTable(string path, uint table) { return galvo.Save(path, table); }
        public bool ResetGalvoTableScanIndex() { return galvo.ResetScanIndex(); }
        public bool IsGalvoTableFlybackEnabled() { return flyback; }
        public bool EnableGalvoTableFlyback(bool enable) { flyback = enable; return true; }

        public bool GetGalvoTableOffset(ref int x, ref int y) { x = galvo.Offset; y = offsetY; return true; }
        public bool SetGalvoTableOffset(int x, int y) { galvo.Offset = x; offsetY = y; return true; }
        public bool GetGalvoTableDefaultPosition(ref ushort x, ref ushort y) { x = galvo.DefaultPosition; y = defaultPositionY; return true; }
        public bool SetGalvoTableDefaultPosition(ushort x, ushort y) { galvo.DefaultPosition = x; defaultPositionY = y; return true; }

        public bool GetLineTriggerPeriod(ref uint period) { period = galvo.Period; return true; }
        public bool GetLineTriggerDelay(ref uint delay) { delay = galvo.Delay; return true; }
        public bool GetLineTriggerDuration(ref uint duration) { duration = galvo.Duration; return true; }
        public bool GetLineTriggerMethod(ref uint method) { method = galvo.Method; return true; }
        public bool SetLineTriggerPeriod(ushort period) { return galvo.SetPeriod(period); }
        public bool SetLineTriggerDelay(ushort delay) { galvo.Delay = delay; return true; }
        public bool SetLineTriggerDuration(ushort duration) { galvo.Duration = duration; return true; }
        public bool SetLineTriggerMethod(ushort method) { return galvo.SetMethod(method); }

        public bool IsGalvoLeadInEnabled() { return galvo.LeadIn; }
        public bool IsGalvoLeadOutEnabled() { return galvo.LeadOut; }
        public bool EnableGalvoLeadIn(bool enable) { galvo.LeadIn = enable; return true; }
        public bool EnableGalvoLeadOut(bool enable) { galvo.LeadOut = enable; return true; }
        public bool GetGalvoLeadInLength(ref uint length) { return galvo.GetLeadLength(true, ref length); }
        public bool GetGalvoLeadInData(double[] data) { return galvo.GetLeadData(true, data); }
        public bool GetGalvoLeadOutLength(ref uint length) { return galvo.GetLeadLength(false, ref length); }
        public bool GetGalvoLeadOutData(double[] data) { return galvo.GetLeadData(false, data); }

        // Slices and tracking blocks ----------------------------------------------------

        public bool GetGalvoTableSliceNumber(uint table, ref uint slices) { return galvo.GetSlices(table, ref slices); }
        public bool GetGalvoTableNumSlices(uint table, ref uint slices) { return galvo.GetSlices(table, ref slices); }

        public bool GetGalvoTableBlockNumber(uint table, ref uint blocks)
        {
            uint slices = 0;
            if (!galvo.GetSlices(table, ref slices))
                return false;
            FrodoLSLO.TrackingPrms prms = Tracking[table];
            long tracked = prms.SlideNumber == 0 ? (long)slices - prms.SlideIndex : prms.SlideNumber;
            blocks = tracked <= 0 || prms.SliceNumberPerBlock == 0 ? 0 : (uint)((tracked + prms.SliceNumberPerBlock - 1) / prms.SliceNumberPerBlock);
            return true;
        }

        /// <summary>Tracking block of a board table entry, or -1 outside the tracked slices.</summary>
        internal int BlockOf(int table, int index)
        {
            GalvoTables<GalvoTableEntry>.Table t = galvo.Tables[table];
            FrodoLSLO.TrackingPrms prms = Tracking[table];
            int slice = galvo.SliceOf(t, index) - (int)prms.SlideIndex;
            long tracked = Math.Min(t.BoardSlices.Length - (long)prms.SlideIndex, prms.SlideNumber == 0 ? long.MaxValue : prms.SlideNumber);
            return slice < 0 || slice >= tracked ? -1 : slice / (int)prms.SliceNumberPerBlock;
        }

        /// <summary>The block that the scan is in, for the LSLO frames (0 outside the tracked slices).</summary>
        internal uint CurrentBlock()
        {
            int table = galvo.ScanTable;
            if (table != galvo.Active || table >= Tracking.Length || table >= galvo.Tables.Length)
                return 0;
            uint blocks = 0;
            GetGalvoTableBlockNumber((uint)table, ref blocks);
            return (uint)Math.Max(0, Math.Min(BlockOf(table, galvo.ScanIndex), (int)blocks - 1));
        }

        /// <summary>When the scan leaves a block whose state is bad, it scans that block again.</summary>
        int Rescan(int index, int next)
        {
            int table = galvo.ScanTable;
            if (!board.LSLO.IsTrackingActive() || table >= Tracking.Length)
                return next;
            int block = BlockOf(table, index);
            if (block < 0 || BlockOf(table, next) == block)
                return next;
            FrodoLSLO.TrackingBlockInfo info = board.LSLO.BlockState((uint)table, (uint)block);
            if (info == null || info.BlockStatus != 2)
                return next;
            FrodoLSLO.TrackingPrms prms = Tracking[table];
            return galvo.Tables[table].BoardSlices[prms.SlideIndex + block * prms.SliceNumberPerBlock];
        }

        // Reconstruction -----------------------------------------------------------------

        public bool IsReconstructionEnabled() { return reconstruction; }

        public bool EnableReconstruction(bool enable)
        {
            reconstruction = enable;
            camera.PixelDepth = enable ? 8 : camera.ConfigDepth;
            return true;
        }

        public bool GetBackgroundLines(ref ushort lines) { lines = backgroundLines; return true; }

        public bool SetBackgroundLines(ushort lines)
        {
            if (lines < 1 || lines > camera.Height)
                return board.Fail(Frodo.ErrorArgument, "Background lines run from 1 to the frame height " + camera.Height);
            backgroundLines = lines;
            return true;
        }

        public bool GetInverseRangeFactor(ref double factor) { factor = inverseRangeFactor; return true; }
        public bool SetInverseRangeFactor(double factor) { inverseRangeFactor = factor; return true; }
        public bool GetScalingFactor(ref double factor) { factor = scalingFactor; return true; }
        public bool SetScalingFactor(double factor) { scalingFactor = factor; return true; }
        public bool GetEnfaceNormalizationFactor(ref ushort factor) { factor = enfaceNormalizationFactor; return true; }
        public bool SetEnfaceNormalizationFactor(ushort factor) { enfaceNormalizationFactor = factor; return true; }
        public bool GetRotationMatrix(ref RotationMatrix matrix) { matrix = rotationMatrix; return true; }
        public bool SetRotationMatrix(RotationMatrix matrix) { rotationMatrix = matrix; return true; }

        bool Data<T>(ReconstructionData<T> data, Func<ReconstructionData<T>, bool> call) where T : struct
        {
            return data != null ? call(data) : board.Fail(Frodo.ErrorState, "OCT camera is not initialized");
        }

        public bool GetOffsetDataLength(ref uint length) { return GetLength(offset, ref length); }
        public bool GetOffsetData(ushort[] data) { return Data(offset, d => d.Get(data)); }
        public bool SetOffsetData(ushort[] data) { return Data(offset, d => d.Set(data)); }
        public bool LoadOffsetData(string path) { return Data(offset, d => d.Load(path)); }
        public bool SaveOffsetData(string path) { return Data(offset, d => d.Save(path)); }
        public bool UploadOffsetData() { return Data(offset, d => d.Upload()); }

        public bool GetBackgroundDataLength(ref uint length) { return GetLength(background, ref length); }
        public bool GetBackgroundData(ushort[] data) { return Data(background, d => d.Get(data)); }
        public bool SetBackgroundData(ushort[] data) { return Data(background, d => d.Set(data)); }
        public bool LoadBackgroundData(string path) { return Data(background, d => d.Load(path)); }
        public bool SaveBackgroundData(string path) { return Data(background, d => d.Save(path)); }
        public bool UploadBackgroundData() { return Data(background, d => d.Upload()); }

        public bool GetResamplingStartDataLength(ref uint length) { return GetLength(resamplingStart, ref length); }
        public bool SetResamplingStartData(ushort[] data) { return Data(resamplingStart, d => d.Set(data)); }
        public bool LoadResamplingStartData(string path) { return Data(resamplingStart, d => d.Load(path)); }
        public bool SaveResamplingStartData(string path) { return Data(resamplingStart, d => d.Save(path)); }
        public bool UploadResamplingStartData() { return Data(resamplingStart, d => d.Upload()); }

        public bool GetResamplingFactorDataSize(ref uint length, ref uint width)
        {
            if (!GetLength(resamplingStart, ref length))
                return false;
            width = ResamplingTaps;
            return true;
        }

        /// <summary>Factors are [frame width, 8 taps].</summary>
        public bool SetResamplingFactorData(Complex[,] factors)
        {
            return Data(resamplingFactor, d =>
            {
                if (factors == null || factors.GetLength(0) * factors.GetLength(1) != d.Host.Length || factors.GetLength(1) != ResamplingTaps)
                    return board.Fail(Frodo.ErrorArgument, "Resampling factors are " + d.Host.Length / ResamplingTaps + " x " + ResamplingTaps);
                Complex[] flat = new Complex[d.Host.Length];
                int i = 0;
                foreach (Complex factor in factors)
                    flat[i++] = factor;
                return d.Set(flat);
            });
        }

        public bool LoadResamplingFactorData(string path) { return Data(resamplingFactor, d => d.Load(path)); }
        public bool SaveResamplingFactorData(string path) { return Data(resamplingFactor, d => d.Save(path)); }
        public bool UploadResamplingFactorData() { return Data(resamplingFactor, d => d.Upload()); }

        bool GetLength<T>(ReconstructionData<T> data, ref uint length) where T : struct
        {
            if (data == null)
                return board.Fail(Frodo.ErrorState, "OCT camera is not initialized");
            length = (uint)data.Host.Length;
            return true;
        }
    }

    /// <summary>One reconstruction table: a host copy, and the board copy that Upload writes.</summary>
    internal class ReconstructionData<T> where T : struct
    {
        readonly Frodo board;
        readonly string name;
        readonly int itemBytes;
        readonly Func<BinaryReader, T> read;
        readonly Action<BinaryWriter, T> write;
        internal readonly T[] Host;
        internal T[] Board;

        internal ReconstructionData(Frodo board, string name, int length, int itemBytes, Func<BinaryReader, T> read, Action<BinaryWriter, T> write)
        {
            this.board = board;
            this.name = name;
            this.itemBytes = itemBytes;
            this.read = read;
            this.write = write;
            Host = new T[length];
            Board = new T[length];
        }

        bool Check(T[] data)
        {
            return (data != null && data.Length >= Host.Length) || board.Fail(Frodo.ErrorArgument, "The " + name + " data has " + Host.Length + " entries");
        }

        internal bool Get(T[] data)
        {
            if (!Check(data))
                return false;
            Array.Copy(Host, data, Host.Length);
            return true;
        }

        internal bool Set(T[] data)
        {
            if (!Check(data))
                return false;
            Array.Copy(data, Host, Host.Length);
            return true;
        }

        internal bool Upload()
        {
            Board = (T[])Host.Clone();
            return true;
        }

        /// <summary>.raw: the entries little-endian, exactly the table's size.</summary>
        internal bool Load(string path)
        {
            try
            {
                if (new FileInfo(path).Length != (long)Host.Length * itemBytes)
                    return board.Fail(Frodo.ErrorFile, "'" + path + "' is not " + Host.Length * itemBytes + " bytes of " + name + " data");
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                    for (int i = 0; i < Host.Length; i++)
                        Host[i] = read(reader);
                return true;
            }
            catch (Exception e)
            {
                return board.Fail(Frodo.ErrorFile, "Cannot load " + name + " data: " + e.Message);
            }
        }

        internal bool Save(string path)
        {
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
                    foreach (T item in Host)
                        write(writer, item);
                return true;
            }
            catch (Exception e)
            {
                return board.Fail(Frodo.ErrorFile, "Cannot save " + name + " data: " + e.Message);
            }
        }
    }
}
