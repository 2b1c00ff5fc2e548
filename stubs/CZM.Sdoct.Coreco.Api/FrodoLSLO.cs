// Stand-in for the scanning board's API, not the real device: the simulated LSLO camera, its galvo
// tables and the eye tracking that steers the OCT scan.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CZM.Sdoct.Coreco.Api
{
    public class FrodoLSLO
    {
        public struct GalvoTableEntry : IGalvoEntry<GalvoTableEntry>
        {
            public ushort setPoint, actualPoint;
            public bool startOfFrame, doRetrieve, doLocking;

            ushort IGalvoEntry<GalvoTableEntry>.Position { get { return setPoint; } }
            bool IGalvoEntry<GalvoTableEntry>.StartOfFrame { get { return startOfFrame; } }

            string IGalvoEntry<GalvoTableEntry>.Format()
            {
                return string.Join(" ", setPoint, actualPoint, FrodoOCT.Bit(startOfFrame), FrodoOCT.Bit(doRetrieve), FrodoOCT.Bit(doLocking));
            }

            GalvoTableEntry IGalvoEntry<GalvoTableEntry>.Parse(string[] f)
            {
                if (f.Length != 5)
                    throw new FormatException("an entry has 5 fields");
                return new GalvoTableEntry { setPoint = ushort.Parse(f[0]), actualPoint = ushort.Parse(f[1]), startOfFrame = f[2] == "1", doRetrieve = f[3] == "1", doLocking = f[4] == "1" };
            }
        }

        /// <summary>State of one tracking block: status 1 good, 2 bad.</summary>
        public class TrackingBlockInfo
        {
            public uint BlockStatus;
            public int OffsetX, OffsetY, RotationCenterX, RotationCenterY;
            public double RotationAngle;

            internal TrackingBlockInfo Copy() { return (TrackingBlockInfo)MemberwiseClone(); }
        }

        /// <summary>Tracked slices of an OCT table: SlideNumber of them from SlideIndex (0 = all), in blocks of SliceNumberPerBlock.</summary>
        public struct TrackingPrms
        {
            public uint SlideIndex, SlideNumber, SliceNumberPerBlock;
            public int SynchronizationDelay;
        }

        readonly Frodo board;
        readonly Camera camera;
        readonly GalvoTables<GalvoTableEntry> galvo;
        bool tracking;
        readonly Dictionary<ulong, TrackingBlockInfo> blocks = new Dictionary<ulong, TrackingBlockInfo>();

        public XferCallbackHandlerLSLO XferCallback;
        public AcqCallbackHandlerLSLO AcqCallback;

        internal FrodoLSLO(Frodo board)
        {
            this.board = board;
            galvo = new GalvoTables<GalvoTableEntry>(board, "LSLO", 2, 2, 2 * 2048);
            camera = new Camera(board, "LSLO", galvo);
            camera.Deliver = (frame, slice) =>
            {
                bool active = IsTrackingActive();
                XferCallbackInfoLSLO info = new XferCallbackInfoLSLO(frame, slice, active, active ? board.OCT.galvo.Active : 0, active ? board.OCT.CurrentBlock() : 0);
                XferCallbackHandlerLSLO callback = XferCallback;
                if (callback != null) callback(ref info);
            };
            camera.Lost = () =>
            {
                AcqCallbackInfoLSLO info = new AcqCallbackInfoLSLO(true);
                AcqCallbackHandlerLSLO callback = AcqCallback;
                if (callback != null) callback(ref info);
            };
        }

        // Camera -------------------------------------------------------------------

        public bool IsInit { get { return camera.IsInit; } }
        public bool SetAcqConfigFile(string path) { return camera.SetAcqConfigFile(path); }
        public bool SetFrameNumber(int number) { return camera.SetFrameNumber(number); }
        public bool CheckResources(ref int errorCode, ref string errorString) { return camera.CheckResources(ref errorCode, ref errorString); }
        public bool Init() { return camera.Init(); }

        public void Close()
        {
            camera.Close();
            tracking = false;
        }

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
        public unsafe bool GetFrameAddress(int index, ref void* address) { return camera.GetFrameAddress(index, ref address); }
        public bool GetFrameCounterStamp(int index, ref uint stamp) { return camera.GetFrameCounterStamp(index, ref stamp); }
        public bool SaveFrame(int index, string path) { return camera.SaveFrame(index, path); }
        public bool ReadFrameRect(int index, int x, int y, int w, int h, byte[] data) { return camera.ReadFrameRect(index, x, y, w, h, data, 8); }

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

        public bool GetGalvoTableOffset(ref int offset) { offset = galvo.Offset; return true; }
        public bool SetGalvoTableOffset(int offset) { galvo.Offset = offset; return true; }
        public bool GetGalvoTableDefaultPosition(ref ushort position) { position = galvo.DefaultPosition; return true; }
        public bool SetGalvoTableDefaultPosition(ushort position) { galvo.DefaultPosition = position; return true; }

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

        // Tracking: parameters and block states are kept per OCT galvo table --------------------

        public bool IsTrackingAvailable() { return camera.IsInit; }
        public bool IsTrackingActive() { return tracking && camera.IsInit; }

        public bool EnableTracking(bool enable)
        {
            if (enable && !IsTrackingAvailable())
                return board.Fail(Frodo.ErrorState, "Tracking needs the LSLO camera initialized");
            tracking = enable;
            return true;
        }

        bool CheckTable(uint table)
        {
            return table < board.OCT.Tracking.Length || board.Fail(Frodo.ErrorArgument, "OCT galvo table " + table + " does not exist");
        }

        public bool GetTrackingPrms(uint table, ref TrackingPrms prms)
        {
            if (!CheckTable(table))
                return false;
            prms = board.OCT.Tracking[table];
            return true;
        }

        /// <summary>Refuses a range of slices outside the table's start-of-frame entries.</summary>
        public bool SetTrackingPrms(uint table, TrackingPrms prms)
        {
            uint slices = 0;
            if (!board.OCT.GetGalvoTableNumSlices(table, ref slices))
                return false;
            long tracked = prms.SlideNumber == 0 ? (long)slices - prms.SlideIndex : prms.SlideNumber;
            if (prms.SlideIndex >= slices || tracked < 1 || prms.SlideIndex + tracked > slices || prms.SliceNumberPerBlock < 1 || prms.SliceNumberPerBlock > tracked)
                return board.Fail(Frodo.ErrorArgument, "Tracking slices " + prms.SlideIndex + " + " + prms.SlideNumber + " in blocks of " + prms.SliceNumberPerBlock + " do not fit the " + slices + " slices of OCT galvo table " + table);
            board.OCT.Tracking[table] = prms;
            return true;
        }

        bool CheckBlock(uint table, uint block)
        {
            uint number = 0;
            if (!board.OCT.GetGalvoTableBlockNumber(table, ref number))
                return false;
            return block < number || board.Fail(Frodo.ErrorArgument, "Tracking block " + block + " is past the " + number + " blocks of OCT galvo table " + table);
        }

        public bool GetTrackingBlockInfo(uint table, uint block, ref TrackingBlockInfo info)
        {
            if (!CheckBlock(table, block))
                return false;
            info = BlockState(table, block) ?? new TrackingBlockInfo();
            return true;
        }

        public bool SetTrackingBlockInfo(uint table, uint block, TrackingBlockInfo info)
        {
            if (!CheckBlock(table, block))
                return false;
            lock (blocks)
                blocks[(ulong)table << 32 | block] = info.Copy();
            return true;
        }

        /// <summary>A copy of a block's state as last set, or null.</summary>
        internal TrackingBlockInfo BlockState(uint table, uint block)
        {
            TrackingBlockInfo info;
            lock (blocks)
                return blocks.TryGetValue((ulong)table << 32 | block, out info) ? info.Copy() : null;
        }
    }
}
