/*
 * Runs a two-channel acquisition window around one Frodo object, with an OCT side and an LSLO side
 * that each have acquire, snap and freeze buttons, a display panel, galvo table setup and frame
 * statistics. FormMain_Load creates Frodo, registers the transfer and acquisition callbacks,
 * checks each enabled channel's resources, initializes it and writes default galvo tables. Each
 * transfer callback records the newest frame index and may invert the pixels in place or apply
 * tracking block data, then uses BeginInvoke to pass the UI work to UpdateFrameOCT or
 * UpdateFrameLSLO, which repaint through DrawFrameOCT or DrawFrameLSLO. UpdateUI recomputes which
 * controls are enabled from Frodo's init, acquiring and tracking state, and nearly every action
 * ends by calling it. The tracking-rescan editor keeps its per-block values in
 * m_trackingBlockInfo; TrackingBlockInit sizes and resets it, and TrackEyeLSLO reads it for every
 * tracked LSLO frame.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
    /// <summary>
    /// This application is the Sapera LT .NET demo application.
    /// </summary>
    public class FormMain : System.Windows.Forms.Form
    {
        #region Private Member Variables

        /// <summary>
        /// Signature of the UI-thread frame updaters; the frame index and slice index are taken
        /// from the transfer callback info at the moment BeginInvoke is called.
        /// </summary>
        private delegate void UpdateFrameDelegate(int frameIndex, int sliceIndex);
        /// <summary>
        /// Delegates that carry acquisition event info to the UI thread; unlike the ref handlers
        /// registered with Frodo, they take the info as an ordinary parameter so it can travel in
        /// BeginInvoke's object array.
        /// </summary>
        private delegate void _AcqCallbackDelegateOCT(AcqCallbackInfoOCT info);
        private delegate void _AcqCallbackDelegateLSLO(AcqCallbackInfoLSLO info);

        /// <summary>
        /// Lower limit for an OCT galvo table's length: InitializeGalvoTableOCT raises a multiplier
        /// of the frame height until the product reaches at least this value. Example: frameHeight
        /// 10 gives 2*10=20 and 3*10=30, both below 32, then 4*10=40, so the table gets 40 entries.
        /// </summary>
        const int MAX_LENGTH_GALVO_TABLE_OCT = 32;
        /// <summary>
        /// Same lower limit for LSLO tables, except that the LSLO multiplier starts at 1:
        /// frameHeight 10 again gives 40 entries, while frameHeight 512 gives 512.
        /// </summary>
        const int MAX_LENGTH_GALVO_TABLE_LSLO = 32;

        /// <summary>
        /// Bits compared against the display dialogs' BltOptions; the OCT code tests them as flags
        /// with &amp;, while the LSLO code compares BltOptions for equality with each value.
        /// </summary>
        const int BLT_ROTATE_90 = 1;
        const int BLT_ROTATE_270 = 2;

        /// <summary>
        /// Status codes stored in TrackingBlockInfo.BlockStatus; TrackEyeLSLO passes a block to the
        /// LSLO channel when its status is GOOD, or for every status when automatic rescan is
        /// checked.
        /// </summary>
        const UInt32 BLOCK_STATUS_GOOD = 1;
        const UInt32 BLOCK_STATUS_BAD = 2;

        /// <summary>
        /// Stays null until FormMain_Load assigns it, so every handler that reaches Frodo depends
        /// on Load having run first; it is handed by ref to the setup dialogs and to FormAbort's
        /// channel references.
        /// </summary>
        public Frodo Frodo;

        /// <summary>
        /// Index of the newest frame that was not trash, written by the transfer callback and read
        /// by drawing and saving; it is reset to 0 when the OCT geometry changes or the channel is
        /// closed.
        /// </summary>
        int curFrameIndexOCT;
        int curFrameIndexLSLO;

        /// <summary>
        /// Timestamp pattern put in front of every message line; it is set once in the constructor.
        /// </summary>
        String dateTimeFormat;

        /// <summary>
        /// Per-block tracking values edited through the rescan controls and copied into each
        /// tracked LSLO frame's block; null until TrackingBlockInit or TrackingBlockInitRandom runs
        /// with LSLO tracking active, and resized to the block count of the OCT active galvo table.
        /// </summary>
        FrodoLSLO.TrackingBlockInfo[] m_trackingBlockInfo;

        /// <summary>
        /// Display option dialogs created once and then shown or hidden; their Inverse,
        /// FitToWindow, Overlay and BltOptions values are read both in the transfer callbacks and
        /// in painting.
        /// </summary>
        FormDisplayOCT formDisplayOCT;
        FormDisplayLSLO formDisplayLSLO;

        /// <summary>
        /// One shared generator, used for the random statuses in TrackingBlockInitRandom and for
        /// the per-frame rescan draw in TrackEyeLSLO.
        /// </summary>
        System.Random randBlockStatus = new System.Random();

        /// <summary>
        /// Created once in the constructor and reused for every BeginInvoke, so no new delegate is
        /// made for each frame.
        /// </summary>
        UpdateFrameDelegate UpdateFrameDelegateOCT;
        UpdateFrameDelegate UpdateFrameDelegateLSLO;

        /// <summary>
        /// Also created once and reused by OnAcqCallbackOCT and OnAcqCallbackLSLO for every
        /// acquisition event.
        /// </summary>
        _AcqCallbackDelegateOCT AcqCallbackDelegateOCT;
        _AcqCallbackDelegateLSLO AcqCallbackDelegateLSLO;
        private System.Windows.Forms.GroupBox groupBoxOCT;
        public System.Windows.Forms.VScrollBar vScrollBarOCT;
        public System.Windows.Forms.HScrollBar hScrollBarOCT;
        private System.Windows.Forms.GroupBox groupBoxLSLO;
        public System.Windows.Forms.VScrollBar vScrollBarLSLO;
        public System.Windows.Forms.HScrollBar hScrollBarLSLO;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSnapOCT;
        private System.Windows.Forms.Button buttonFreezeOCT;
        private System.Windows.Forms.Button buttonAcquireOCT;
        private System.Windows.Forms.Button buttonSnapLSLO;
        private System.Windows.Forms.Button buttonFreezeLSLO;
        private System.Windows.Forms.Button buttonAcquireLSLO;
        private System.Windows.Forms.GroupBox groupBoxAcqLSLO;
        private System.Windows.Forms.GroupBox groupBoxAcqOCT;
        private System.Windows.Forms.GroupBox groupBoxReconstructionParametersOCT;
        private System.Windows.Forms.Button buttonSetupGalvoParametersLSLO;
        private System.Windows.Forms.Button buttonSetupGalvoParametersOCT;
        private System.Windows.Forms.NumericUpDown numericUpDownSnapCountOCT;
        private System.Windows.Forms.NumericUpDown numericUpDownSnapCountLSLO;
        private System.Windows.Forms.Label labelSnapCountOCT;
        private System.Windows.Forms.Label labelSnapCountLSLO;
        private System.Windows.Forms.GroupBox groupBoxGalvoTableLSLO;
        private System.Windows.Forms.GroupBox groupBoxGalvoTableOCT;
        private System.Windows.Forms.Button buttonOpenReadWriteRegMem;
        private System.Windows.Forms.GroupBox groupBoxReadWriteRegMem;
        private System.Windows.Forms.GroupBox groupBoxFrameOCT;
        private System.Windows.Forms.Button buttonSaveFrameOCT;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox checkBoxEnableOCT;
        private System.Windows.Forms.CheckBox checkBoxEnableLSLO;
        /// <summary>
        /// Display surface for LSLO frames; BackgroundRepaint is off, so DrawFrameLSLO paints the
        /// uncovered strips itself, and UpdateUILSLO sets DoubleBuffering from the overlay option.
        /// </summary>
        public CZM.Sdoct.Coreco.Api.Panel panelLSLO;
        public CZM.Sdoct.Coreco.Api.Panel panelOCT;
        private System.Windows.Forms.GroupBox groupBoxFrameLSLO;
        private System.Windows.Forms.Button buttonSaveFrameLSLO;
        private System.Windows.Forms.ListBox listBoxMessageOCT;
        private System.Windows.Forms.ListBox listBoxMessageLSLO;
        private System.Windows.Forms.NumericUpDown numericUpDownFrameHeightOCT;
        private System.Windows.Forms.NumericUpDown numericUpDownFrameNumberOCT;
        private System.Windows.Forms.Label labelFrameHeightOCT;
        private System.Windows.Forms.Label labelFrameNumberOCT;
        private System.Windows.Forms.Button buttonFrameHeightWidthApplyOCT;
        private System.Windows.Forms.Button buttonSetupGalvoLeadInOutOCT;
        private System.Windows.Forms.GroupBox groupBoxGalvoLeadInOutOCT;
        private System.Windows.Forms.GroupBox groupBoxGalvoLeadInOutLSLO;
        private System.Windows.Forms.Button buttonSetupGalvoLeadInOutLSLO;
        /// <summary>
        /// Its Tick event is wired to buttonSwitchTableOCT_Click, so while it runs each tick moves
        /// the OCT channel to the next galvo table; the interval is taken from the delay box when
        /// automatic switching is checked.
        /// </summary>
        private System.Windows.Forms.Timer timerOCT;
        private System.Windows.Forms.TextBox textBoxFrameCounterStampLSLO;
        private System.Windows.Forms.TextBox textBoxFrameCounterStampOCT;
        private System.Windows.Forms.GroupBox groupBoxTracking;
        private System.Windows.Forms.Button buttonSetupTracking;
        private System.Windows.Forms.Label labelCounterStampOCT;
        private System.Windows.Forms.Label labelCounterStampLSLO;
        private System.Windows.Forms.Label labelFrameRateOCT;
        private System.Windows.Forms.Label labelFrameRateLSLO;
        private System.Windows.Forms.TextBox textBoxFrameRateLSLO;
        private System.Windows.Forms.TextBox textBoxFrameRateOCT;
        private System.Windows.Forms.TextBox textBoxPeriodMaxLSLO;
        private System.Windows.Forms.TextBox textBoxPeriodMinLSLO;
        private System.Windows.Forms.TextBox textBoxPeriodMaxOCT;
        private System.Windows.Forms.TextBox textBoxPeriodMinOCT;
        private System.Windows.Forms.Label labelPeriodMaxLSLO;
        private System.Windows.Forms.Label labelPeriodMinLSLO;
        private System.Windows.Forms.Label labelPeriodMaxOCT;
        private System.Windows.Forms.Label labelPeriodMinOCT;
        private System.Windows.Forms.TextBox textBoxFrameCountLSLO;
        private System.Windows.Forms.TextBox textBoxFrameCountOCT;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchTableDelayOCT;
        private System.Windows.Forms.Button buttonSwitchTableOCT;
        private System.Windows.Forms.CheckBox checkBoxSwitchTableOCT;
        private System.Windows.Forms.NumericUpDown numericUpDownTableIndexOCT;
        private System.Windows.Forms.Label labelTableIndexOCT;
        private System.Windows.Forms.Label labelSwitchTableDelayOCT;
        private System.Windows.Forms.GroupBox groupBoxSwitchTableOCT;
        private System.Windows.Forms.Button buttonTrackingSet;
        private System.Windows.Forms.RadioButton radioButtonTrackingBlockGood;
        private System.Windows.Forms.RadioButton radioButtonTrackingBlockBad;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingBlockIndex;
        private System.Windows.Forms.Label labelTrackingBlockIndex;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingTX;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingTY;
        private System.Windows.Forms.Label labelTrackingTX;
        private System.Windows.Forms.Label labelTrackingTY;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingCX;
        private System.Windows.Forms.Label labelTrackingCX;
        private System.Windows.Forms.Label labelTrackingCY;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingCY;
        private System.Windows.Forms.Label labelTrackingAngle;
        private System.Windows.Forms.Button buttonTrackingInit;
        private System.Windows.Forms.Button buttonTrackingApply;
        private System.Windows.Forms.Label labelBlockStatus;
        private System.Windows.Forms.CheckBox checkBoxBlockRescanAuto;
        private System.Windows.Forms.Button buttonTrackingRandom;
        private System.Windows.Forms.GroupBox groupBoxTrackingRescan;
        private System.Windows.Forms.Button buttonSetSpiDiagData;
        private System.Windows.Forms.Label labelSpiDiagData;
        private System.Windows.Forms.NumericUpDown numericUpDownSpiDiagData;
        private System.Windows.Forms.Button buttonSaveSpiDiagData;
        private System.Windows.Forms.GroupBox groupBoxSPIDiag;
        private System.Windows.Forms.TextBox textBoxTrackingAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownTrackingAutomatic;
        private System.Windows.Forms.Button buttonSetupReconstructionParametersOCT;
        /// <summary>
        /// Last table index passed to ActivateTableOCT; automatic switching counts forward from
        /// this value and does not read the hardware's active index.
        /// </summary>
        UInt32 galvoTableIndexOCT;

        #endregion

        /// <summary>
        /// Builds the controls and the delegate and dialog instances; no hardware is touched here,
        /// because Frodo is only created in FormMain_Load.
        /// </summary>
        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Initializes member variables
            //
            dateTimeFormat = "dd/MM/yyyy - hh:mm:ss:ffff";
            curFrameIndexOCT = 0;
            curFrameIndexLSLO = 0;

            //
            // Initializes delegate variables
            //
            UpdateFrameDelegateOCT = new UpdateFrameDelegate(UpdateFrameOCT);
            // The delegates point at the UI-thread halves of frame handling; the callback halves
            // run in whatever context Frodo calls them.
            UpdateFrameDelegateLSLO = new UpdateFrameDelegate(UpdateFrameLSLO);

            AcqCallbackDelegateOCT = new _AcqCallbackDelegateOCT(AcqCallbackOCT);
            AcqCallbackDelegateLSLO = new _AcqCallbackDelegateLSLO(AcqCallbackLSLO);

            //
            // Initializes display parameters dialog
            //
            formDisplayOCT = new FormDisplayOCT(this);
            // The display dialogs exist before Load, so the first UpdateUI can already read their
            // FitToWindow, Overlay and BltOptions values.
            formDisplayLSLO = new FormDisplayLSLO(this);
        }

        #region FormMain Methods

        /// <summary>
        /// The startup order is: create Frodo, report its version, register callbacks, set
        /// configuration files and frame numbers, check resources, call Init, then initialize each
        /// enabled channel and write its galvo tables, and finally call UpdateUI. The callbacks and
        /// configuration are set before Init, and each channel's tables are written only after that
        /// channel's Init succeeds.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            //
            // Create Frodo object
            //
            Frodo = new Frodo();
            Frodo.SetDebugLevel(2);

            //
            // Get Frodo version information
            //
            VersionInfo versionInfo = new VersionInfo();
            // A failed version query only shows the error code and text; loading goes on either
            // way.
            if ( !Frodo.GetVersionInfo(ref versionInfo) )
            {
                int errorCode = 0;
                string errorString = "";

                Frodo.GetLastError(ref errorCode, ref errorString);
                MessageBox.Show("GetVersionInfo function call has failed!" +
                    "\n\n\tError code= " + errorCode.ToString() +
                    "\n\tError string= " + errorString, "Frodo Error");
            }
            else
                MessageBox.Show("GetVersionInfo function call has succeeded!" +
                    "\n\n\tAPI: " + versionInfo.Api.ToString() +
                    "\n\tSapera LT Build Number: " + versionInfo.Sapera.ToString() +
                    "\n\tDriver Build Number: " + versionInfo.Driver.ToString() +
                    "\n\tFPGA: " + versionInfo.Fpga.ToString() +
                    "\n\tBoard Revision: " + versionInfo.BoardRevision.ToString() +
                    "\n\tBoard Drawing: " + versionInfo.BoardDrawing.ToString() +
                    "\n\tBoard Serial Number: " + versionInfo.BoardSerialNumber +
                    "\n\tBoard ECO Number: " + versionInfo.BoardEcoNumber +
                    "\n", this.Text);

            //
            // Register callback call-backs
            //
            Frodo.OCT.XferCallback = new CZM.Sdoct.Coreco.Api.XferCallbackHandlerOCT(OnXferCallbackOCT);
            // These four handlers are the only entry points for frames and acquisition events from
            // the two channels.
            Frodo.LSLO.XferCallback = new CZM.Sdoct.Coreco.Api.XferCallbackHandlerLSLO(OnXferCallbackLSLO);

            Frodo.OCT.AcqCallback = new CZM.Sdoct.Coreco.Api.AcqCallbackHandlerOCT(OnAcqCallbackOCT);
            Frodo.LSLO.AcqCallback = new CZM.Sdoct.Coreco.Api.AcqCallbackHandlerLSLO(OnAcqCallbackLSLO);

            //
            // Configure acquisition
            //
            Frodo.OCT.SetAcqConfigFile("..\\CameraOCT.ccf");
            // Paths relative to the working directory, one level up; each channel gets its own
            // configuration file.
            Frodo.LSLO.SetAcqConfigFile("..\\CameraLSLO.ccf");

            //
            // Configure frame number
            //
            Frodo.OCT.SetFrameNumber(100);
            // The counts set here are what UpdateUIOCT later reads back into the OCT frame-number
            // box.
            Frodo.LSLO.SetFrameNumber(50);

            int errorCodeOCT = 0;
            string errorStringOCT = null;

            //
            // Check for required resources
            //
            if (checkBoxEnableOCT.Checked && !Frodo.OCT.CheckResources(ref errorCodeOCT, ref errorStringOCT) )
            {
                // Clearing the checkbox raises checkBoxEnableOCT_CheckedChanged, which runs its
                // close branch and calls UpdateUI before Frodo.Init has run; it also makes the
                // channel initialization below skip OCT.
                MessageBox.Show( "Check OCT resources failed!" +
                    "\n\n\tError code= " + errorCodeOCT.ToString() +
                    "\n\tError string= " + errorStringOCT, "Frodo Error" );
                checkBoxEnableOCT.Checked = false;
            }

            int errorCodeLSLO = 0;
            string errorStringLSLO = null;
            if (checkBoxEnableLSLO.Checked && !Frodo.LSLO.CheckResources(ref errorCodeLSLO, ref errorStringLSLO) )
            {
                // Same handling for LSLO: a failed resource check shows the error, and clearing
                // the checkbox both runs the LSLO close branch and keeps the LSLO channel from
                // being initialized later.
                MessageBox.Show( "Check LSLO resources failed!" +
                    "\n\n\tError code= " + errorCodeLSLO.ToString() +
                    "\n\tError string= " + errorStringLSLO, "Frodo Error" );
                checkBoxEnableLSLO.Checked = false;
            }

            //
            // Initialize Frodo
            //
            if ( !Frodo.Init() )
            {
                // Without a working Frodo the form closes; the return keeps the channel
                // initialization and UpdateUI below from running on it.
                Frodo.DisplayErrorMessage("Initialization has failed!", "Frodo Error");
                MessageBox.Show("Frodo object cannot be initialized." +
                                "\n\nThis application will now be closed.", "Frodo Error");
                Close();
                return;
            }

            //
            // Initialize OCT galvo table
            //
            if (checkBoxEnableOCT.Checked && Frodo.OCT.Init())
            {
                // Default tables are written only when the channel is enabled and its own Init
                // reports success; a failed channel Init shows no message here and skips the
                // tables.
                InitializeGalvoTableOCT();
            }

            //
            // Initialize LSLO galvo table
            //
            if( checkBoxEnableLSLO.Checked && Frodo.LSLO.Init() )
            {
                // The LSLO tables follow the same rule, and the two channels are initialized
                // independently, so one can fail while the other runs.
                InitializeGalvoTableLSLO();
            }

            // First UpdateUI call, which aligns every control with what Load actually brought up.
            UpdateUI();
        }

        /// <summary>
        /// Update paints any pending regions before the wait cursor is shown for Frodo.Close; this
        /// handler never cancels the close.
        /// </summary>
        private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Update();
            this.Cursor = Cursors.WaitCursor;

            //
            // Destroy Frodo
            //
            Frodo.Close();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes only the components container (tooltip and timer); Frodo is released in
        /// FormMain_Closing instead.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Creates and lays out every control and wires its events. Both enable checkboxes start
        /// checked, so Load tries both channels, and the Apply button starts disabled. The numeric
        /// boxes have these ranges: snap count 1–1000, OCT frame height 1–65536, frame number
        /// 1–512, switch delay 1000–5000 ms (default 2000), tracking offsets and centers
        /// −32768–65535, and automatic rescan default 20. The timer's Tick shares the switch
        /// button's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxLSLO = new System.Windows.Forms.GroupBox();
            this.textBoxFrameCountLSLO = new System.Windows.Forms.TextBox();
            this.labelPeriodMaxLSLO = new System.Windows.Forms.Label();
            this.labelPeriodMinLSLO = new System.Windows.Forms.Label();
            this.listBoxMessageLSLO = new System.Windows.Forms.ListBox();
            this.textBoxPeriodMaxLSLO = new System.Windows.Forms.TextBox();
            this.textBoxPeriodMinLSLO = new System.Windows.Forms.TextBox();
            this.labelFrameRateLSLO = new System.Windows.Forms.Label();
            this.textBoxFrameRateLSLO = new System.Windows.Forms.TextBox();
            this.groupBoxTracking = new System.Windows.Forms.GroupBox();
            this.buttonSetupTracking = new System.Windows.Forms.Button();
            this.groupBoxGalvoLeadInOutLSLO = new System.Windows.Forms.GroupBox();
            this.buttonSetupGalvoLeadInOutLSLO = new System.Windows.Forms.Button();
            this.checkBoxEnableLSLO = new System.Windows.Forms.CheckBox();
            this.groupBoxFrameLSLO = new System.Windows.Forms.GroupBox();
            this.buttonSaveFrameLSLO = new System.Windows.Forms.Button();
            this.panelLSLO = new CZM.Sdoct.Coreco.Api.Panel();
            this.groupBoxGalvoTableLSLO = new System.Windows.Forms.GroupBox();
            this.buttonSetupGalvoParametersLSLO = new System.Windows.Forms.Button();
            this.groupBoxAcqLSLO = new System.Windows.Forms.GroupBox();
            this.labelCounterStampLSLO = new System.Windows.Forms.Label();
            this.textBoxFrameCounterStampLSLO = new System.Windows.Forms.TextBox();
            this.labelSnapCountLSLO = new System.Windows.Forms.Label();
            this.numericUpDownSnapCountLSLO = new System.Windows.Forms.NumericUpDown();
            this.buttonSnapLSLO = new System.Windows.Forms.Button();
            this.buttonFreezeLSLO = new System.Windows.Forms.Button();
            this.buttonAcquireLSLO = new System.Windows.Forms.Button();
            this.vScrollBarLSLO = new System.Windows.Forms.VScrollBar();
            this.hScrollBarLSLO = new System.Windows.Forms.HScrollBar();
            this.buttonSetupGalvoLeadInOutOCT = new System.Windows.Forms.Button();
            this.groupBoxOCT = new System.Windows.Forms.GroupBox();
            this.textBoxFrameCountOCT = new System.Windows.Forms.TextBox();
            this.labelPeriodMaxOCT = new System.Windows.Forms.Label();
            this.labelPeriodMinOCT = new System.Windows.Forms.Label();
            this.textBoxPeriodMaxOCT = new System.Windows.Forms.TextBox();
            this.listBoxMessageOCT = new System.Windows.Forms.ListBox();
            this.textBoxPeriodMinOCT = new System.Windows.Forms.TextBox();
            this.labelFrameRateOCT = new System.Windows.Forms.Label();
            this.textBoxFrameRateOCT = new System.Windows.Forms.TextBox();
            this.checkBoxEnableOCT = new System.Windows.Forms.CheckBox();
            this.panelOCT = new CZM.Sdoct.Coreco.Api.Panel();
            this.groupBoxGalvoTableOCT = new System.Windows.Forms.GroupBox();
            this.buttonSetupGalvoParametersOCT = new System.Windows.Forms.Button();
            this.groupBoxAcqOCT = new System.Windows.Forms.GroupBox();
            this.labelCounterStampOCT = new System.Windows.Forms.Label();
            this.textBoxFrameCounterStampOCT = new System.Windows.Forms.TextBox();
            this.labelSnapCountOCT = new System.Windows.Forms.Label();
            this.numericUpDownSnapCountOCT = new System.Windows.Forms.NumericUpDown();
            this.buttonSnapOCT = new System.Windows.Forms.Button();
            this.buttonFreezeOCT = new System.Windows.Forms.Button();
            this.buttonAcquireOCT = new System.Windows.Forms.Button();
            this.vScrollBarOCT = new System.Windows.Forms.VScrollBar();
            this.hScrollBarOCT = new System.Windows.Forms.HScrollBar();
            this.groupBoxReconstructionParametersOCT = new System.Windows.Forms.GroupBox();
            this.buttonSetupReconstructionParametersOCT = new System.Windows.Forms.Button();
            this.groupBoxFrameOCT = new System.Windows.Forms.GroupBox();
            this.labelFrameNumberOCT = new System.Windows.Forms.Label();
            this.labelFrameHeightOCT = new System.Windows.Forms.Label();
            this.buttonSaveFrameOCT = new System.Windows.Forms.Button();
            this.numericUpDownFrameHeightOCT = new System.Windows.Forms.NumericUpDown();
            this.buttonFrameHeightWidthApplyOCT = new System.Windows.Forms.Button();
            this.numericUpDownFrameNumberOCT = new System.Windows.Forms.NumericUpDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonOpenReadWriteRegMem = new System.Windows.Forms.Button();
            this.numericUpDownSwitchTableDelayOCT = new System.Windows.Forms.NumericUpDown();
            this.buttonSwitchTableOCT = new System.Windows.Forms.Button();
            this.checkBoxSwitchTableOCT = new System.Windows.Forms.CheckBox();
            this.numericUpDownTableIndexOCT = new System.Windows.Forms.NumericUpDown();
            this.buttonTrackingSet = new System.Windows.Forms.Button();
            this.radioButtonTrackingBlockGood = new System.Windows.Forms.RadioButton();
            this.radioButtonTrackingBlockBad = new System.Windows.Forms.RadioButton();
            this.numericUpDownTrackingBlockIndex = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrackingTX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrackingTY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrackingCX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrackingCY = new System.Windows.Forms.NumericUpDown();
            this.buttonTrackingInit = new System.Windows.Forms.Button();
            this.buttonTrackingApply = new System.Windows.Forms.Button();
            this.checkBoxBlockRescanAuto = new System.Windows.Forms.CheckBox();
            this.buttonTrackingRandom = new System.Windows.Forms.Button();
            this.buttonSetSpiDiagData = new System.Windows.Forms.Button();
            this.numericUpDownSpiDiagData = new System.Windows.Forms.NumericUpDown();
            this.groupBoxReadWriteRegMem = new System.Windows.Forms.GroupBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxGalvoLeadInOutOCT = new System.Windows.Forms.GroupBox();
            this.timerOCT = new System.Windows.Forms.Timer(this.components);
            this.labelTableIndexOCT = new System.Windows.Forms.Label();
            this.labelSwitchTableDelayOCT = new System.Windows.Forms.Label();
            this.groupBoxSwitchTableOCT = new System.Windows.Forms.GroupBox();
            this.labelTrackingBlockIndex = new System.Windows.Forms.Label();
            this.labelTrackingTX = new System.Windows.Forms.Label();
            this.labelTrackingTY = new System.Windows.Forms.Label();
            this.labelTrackingCX = new System.Windows.Forms.Label();
            this.labelTrackingCY = new System.Windows.Forms.Label();
            this.labelTrackingAngle = new System.Windows.Forms.Label();
            this.labelBlockStatus = new System.Windows.Forms.Label();
            this.groupBoxTrackingRescan = new System.Windows.Forms.GroupBox();
            this.numericUpDownTrackingAutomatic = new System.Windows.Forms.NumericUpDown();
            this.textBoxTrackingAngle = new System.Windows.Forms.TextBox();
            this.labelSpiDiagData = new System.Windows.Forms.Label();
            this.buttonSaveSpiDiagData = new System.Windows.Forms.Button();
            this.groupBoxSPIDiag = new System.Windows.Forms.GroupBox();
            this.groupBoxLSLO.SuspendLayout();
            this.groupBoxTracking.SuspendLayout();
            this.groupBoxGalvoLeadInOutLSLO.SuspendLayout();
            this.groupBoxFrameLSLO.SuspendLayout();
            this.groupBoxGalvoTableLSLO.SuspendLayout();
            this.groupBoxAcqLSLO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapCountLSLO)).BeginInit();
            this.groupBoxOCT.SuspendLayout();
            this.groupBoxGalvoTableOCT.SuspendLayout();
            this.groupBoxAcqOCT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapCountOCT)).BeginInit();
            this.groupBoxReconstructionParametersOCT.SuspendLayout();
            this.groupBoxFrameOCT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameHeightOCT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameNumberOCT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTableDelayOCT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndexOCT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingBlockIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingTX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingTY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingCX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingCY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpiDiagData)).BeginInit();
            this.groupBoxReadWriteRegMem.SuspendLayout();
            this.groupBoxGalvoLeadInOutOCT.SuspendLayout();
            this.groupBoxSwitchTableOCT.SuspendLayout();
            this.groupBoxTrackingRescan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingAutomatic)).BeginInit();
            this.groupBoxSPIDiag.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLSLO
            // 
            this.groupBoxLSLO.Controls.Add(this.textBoxFrameCountLSLO);
            this.groupBoxLSLO.Controls.Add(this.labelPeriodMaxLSLO);
            this.groupBoxLSLO.Controls.Add(this.labelPeriodMinLSLO);
            this.groupBoxLSLO.Controls.Add(this.listBoxMessageLSLO);
            this.groupBoxLSLO.Controls.Add(this.textBoxPeriodMaxLSLO);
            this.groupBoxLSLO.Controls.Add(this.textBoxPeriodMinLSLO);
            this.groupBoxLSLO.Controls.Add(this.labelFrameRateLSLO);
            this.groupBoxLSLO.Controls.Add(this.textBoxFrameRateLSLO);
            this.groupBoxLSLO.Controls.Add(this.groupBoxTracking);
            this.groupBoxLSLO.Controls.Add(this.groupBoxGalvoLeadInOutLSLO);
            this.groupBoxLSLO.Controls.Add(this.checkBoxEnableLSLO);
            this.groupBoxLSLO.Controls.Add(this.groupBoxFrameLSLO);
            this.groupBoxLSLO.Controls.Add(this.panelLSLO);
            this.groupBoxLSLO.Controls.Add(this.groupBoxGalvoTableLSLO);
            this.groupBoxLSLO.Controls.Add(this.groupBoxAcqLSLO);
            this.groupBoxLSLO.Controls.Add(this.vScrollBarLSLO);
            this.groupBoxLSLO.Controls.Add(this.hScrollBarLSLO);
            this.groupBoxLSLO.Location = new System.Drawing.Point(515, 5);
            this.groupBoxLSLO.Name = "groupBoxLSLO";
            this.groupBoxLSLO.Size = new System.Drawing.Size(500, 604);
            this.groupBoxLSLO.TabIndex = 1;
            this.groupBoxLSLO.TabStop = false;
            // 
            // textBoxFrameCountLSLO
            // 
            this.textBoxFrameCountLSLO.Location = new System.Drawing.Point(4, 535);
            this.textBoxFrameCountLSLO.Name = "textBoxFrameCountLSLO";
            this.textBoxFrameCountLSLO.ReadOnly = true;
            this.textBoxFrameCountLSLO.Size = new System.Drawing.Size(86, 20);
            this.textBoxFrameCountLSLO.TabIndex = 18;
            this.textBoxFrameCountLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameCountLSLO, "Frame Count");
            // 
            // labelPeriodMaxLSLO
            // 
            this.labelPeriodMaxLSLO.AutoSize = true;
            this.labelPeriodMaxLSLO.Location = new System.Drawing.Point(224, 535);
            this.labelPeriodMaxLSLO.Name = "labelPeriodMaxLSLO";
            this.labelPeriodMaxLSLO.Size = new System.Drawing.Size(60, 13);
            this.labelPeriodMaxLSLO.TabIndex = 18;
            this.labelPeriodMaxLSLO.Text = "Period Max";
            // 
            // labelPeriodMinLSLO
            // 
            this.labelPeriodMinLSLO.AutoSize = true;
            this.labelPeriodMinLSLO.Location = new System.Drawing.Point(93, 535);
            this.labelPeriodMinLSLO.Name = "labelPeriodMinLSLO";
            this.labelPeriodMinLSLO.Size = new System.Drawing.Size(57, 13);
            this.labelPeriodMinLSLO.TabIndex = 17;
            this.labelPeriodMinLSLO.Text = "Period Min";
            // 
            // listBoxMessageLSLO
            // 
            this.listBoxMessageLSLO.Location = new System.Drawing.Point(3, 559);
            this.listBoxMessageLSLO.Name = "listBoxMessageLSLO";
            this.listBoxMessageLSLO.Size = new System.Drawing.Size(493, 43);
            this.listBoxMessageLSLO.TabIndex = 7;
            this.toolTip.SetToolTip(this.listBoxMessageLSLO, "Show messages for LSLO");
            // 
            // textBoxPeriodMaxLSLO
            // 
            this.textBoxPeriodMaxLSLO.Location = new System.Drawing.Point(287, 535);
            this.textBoxPeriodMaxLSLO.Name = "textBoxPeriodMaxLSLO";
            this.textBoxPeriodMaxLSLO.ReadOnly = true;
            this.textBoxPeriodMaxLSLO.Size = new System.Drawing.Size(70, 20);
            this.textBoxPeriodMaxLSLO.TabIndex = 16;
            this.textBoxPeriodMaxLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxPeriodMaxLSLO, "Maximum time between two consecutive frames");
            // 
            // textBoxPeriodMinLSLO
            // 
            this.textBoxPeriodMinLSLO.Location = new System.Drawing.Point(153, 535);
            this.textBoxPeriodMinLSLO.Name = "textBoxPeriodMinLSLO";
            this.textBoxPeriodMinLSLO.ReadOnly = true;
            this.textBoxPeriodMinLSLO.Size = new System.Drawing.Size(70, 20);
            this.textBoxPeriodMinLSLO.TabIndex = 15;
            this.textBoxPeriodMinLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxPeriodMinLSLO, "Minimum time between two consecutive frames");
            // 
            // labelFrameRateLSLO
            // 
            this.labelFrameRateLSLO.AutoSize = true;
            this.labelFrameRateLSLO.Location = new System.Drawing.Point(359, 535);
            this.labelFrameRateLSLO.Name = "labelFrameRateLSLO";
            this.labelFrameRateLSLO.Size = new System.Drawing.Size(62, 13);
            this.labelFrameRateLSLO.TabIndex = 11;
            this.labelFrameRateLSLO.Text = "Frame Rate";
            // 
            // textBoxFrameRateLSLO
            // 
            this.textBoxFrameRateLSLO.Location = new System.Drawing.Point(425, 535);
            this.textBoxFrameRateLSLO.Name = "textBoxFrameRateLSLO";
            this.textBoxFrameRateLSLO.ReadOnly = true;
            this.textBoxFrameRateLSLO.Size = new System.Drawing.Size(70, 20);
            this.textBoxFrameRateLSLO.TabIndex = 10;
            this.textBoxFrameRateLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameRateLSLO, "Frame Rate");
            // 
            // groupBoxTracking
            // 
            this.groupBoxTracking.Controls.Add(this.buttonSetupTracking);
            this.groupBoxTracking.Location = new System.Drawing.Point(303, 77);
            this.groupBoxTracking.Name = "groupBoxTracking";
            this.groupBoxTracking.Size = new System.Drawing.Size(103, 61);
            this.groupBoxTracking.TabIndex = 6;
            this.groupBoxTracking.TabStop = false;
            this.groupBoxTracking.Text = "Tracking";
            // 
            // buttonSetupTracking
            // 
            this.buttonSetupTracking.Location = new System.Drawing.Point(21, 29);
            this.buttonSetupTracking.Name = "buttonSetupTracking";
            this.buttonSetupTracking.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupTracking.TabIndex = 0;
            this.buttonSetupTracking.Text = "Setup";
            this.toolTip.SetToolTip(this.buttonSetupTracking, "Open LSLO tracking setup dialog");
            this.buttonSetupTracking.UseVisualStyleBackColor = true;
            this.buttonSetupTracking.Click += new System.EventHandler(this.buttonSetupTracking_Click);
            // 
            // groupBoxGalvoLeadInOutLSLO
            // 
            this.groupBoxGalvoLeadInOutLSLO.Controls.Add(this.buttonSetupGalvoLeadInOutLSLO);
            this.groupBoxGalvoLeadInOutLSLO.Location = new System.Drawing.Point(204, 77);
            this.groupBoxGalvoLeadInOutLSLO.Name = "groupBoxGalvoLeadInOutLSLO";
            this.groupBoxGalvoLeadInOutLSLO.Size = new System.Drawing.Size(95, 61);
            this.groupBoxGalvoLeadInOutLSLO.TabIndex = 5;
            this.groupBoxGalvoLeadInOutLSLO.TabStop = false;
            this.groupBoxGalvoLeadInOutLSLO.Text = "Lead-In/Out";
            // 
            // buttonSetupGalvoLeadInOutLSLO
            // 
            this.buttonSetupGalvoLeadInOutLSLO.Location = new System.Drawing.Point(18, 29);
            this.buttonSetupGalvoLeadInOutLSLO.Name = "buttonSetupGalvoLeadInOutLSLO";
            this.buttonSetupGalvoLeadInOutLSLO.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupGalvoLeadInOutLSLO.TabIndex = 0;
            this.buttonSetupGalvoLeadInOutLSLO.Text = "&Setup";
            this.toolTip.SetToolTip(this.buttonSetupGalvoLeadInOutLSLO, "Open LSLO galvo lead-in/lead-out setup dialog");
            this.buttonSetupGalvoLeadInOutLSLO.UseVisualStyleBackColor = true;
            this.buttonSetupGalvoLeadInOutLSLO.Click += new System.EventHandler(this.buttonSetupGalvoLeadInOutLSLO_Click);
            // 
            // checkBoxEnableLSLO
            // 
            this.checkBoxEnableLSLO.Checked = true;
            this.checkBoxEnableLSLO.Location = new System.Drawing.Point(-1, 0);
            this.checkBoxEnableLSLO.Name = "checkBoxEnableLSLO";
            this.checkBoxEnableLSLO.Size = new System.Drawing.Size(64, 16);
            this.checkBoxEnableLSLO.TabIndex = 0;
            this.checkBoxEnableLSLO.Text = "LSLO";
            this.toolTip.SetToolTip(this.checkBoxEnableLSLO, "Enable/disable LSLO module");
            this.checkBoxEnableLSLO.CheckedChanged += new System.EventHandler(this.checkBoxEnableLSLO_CheckedChanged);
            // 
            // groupBoxFrameLSLO
            // 
            this.groupBoxFrameLSLO.Controls.Add(this.buttonSaveFrameLSLO);
            this.groupBoxFrameLSLO.Location = new System.Drawing.Point(109, 77);
            this.groupBoxFrameLSLO.Name = "groupBoxFrameLSLO";
            this.groupBoxFrameLSLO.Size = new System.Drawing.Size(91, 61);
            this.groupBoxFrameLSLO.TabIndex = 4;
            this.groupBoxFrameLSLO.TabStop = false;
            this.groupBoxFrameLSLO.Text = "Frame";
            // 
            // buttonSaveFrameLSLO
            // 
            this.buttonSaveFrameLSLO.Location = new System.Drawing.Point(17, 29);
            this.buttonSaveFrameLSLO.Name = "buttonSaveFrameLSLO";
            this.buttonSaveFrameLSLO.Size = new System.Drawing.Size(60, 23);
            this.buttonSaveFrameLSLO.TabIndex = 0;
            this.buttonSaveFrameLSLO.Text = "&Save";
            this.toolTip.SetToolTip(this.buttonSaveFrameLSLO, "Save LSLO frame");
            this.buttonSaveFrameLSLO.Click += new System.EventHandler(this.buttonSaveFrameLSLO_Click);
            // 
            // panelLSLO
            // 
            this.panelLSLO.BackgroundRepaint = false;
            this.panelLSLO.DoubleBuffering = true;
            this.panelLSLO.Location = new System.Drawing.Point(8, 142);
            this.panelLSLO.Name = "panelLSLO";
            this.panelLSLO.Size = new System.Drawing.Size(464, 368);
            this.panelLSLO.TabIndex = 7;
            this.panelLSLO.DoubleClick += new System.EventHandler(this.panelLSLO_DoubleClick);
            this.panelLSLO.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLSLO_Paint);
            // 
            // groupBoxGalvoTableLSLO
            // 
            this.groupBoxGalvoTableLSLO.Controls.Add(this.buttonSetupGalvoParametersLSLO);
            this.groupBoxGalvoTableLSLO.Location = new System.Drawing.Point(8, 77);
            this.groupBoxGalvoTableLSLO.Name = "groupBoxGalvoTableLSLO";
            this.groupBoxGalvoTableLSLO.Size = new System.Drawing.Size(96, 61);
            this.groupBoxGalvoTableLSLO.TabIndex = 3;
            this.groupBoxGalvoTableLSLO.TabStop = false;
            this.groupBoxGalvoTableLSLO.Text = "Galvo Table";
            // 
            // buttonSetupGalvoParametersLSLO
            // 
            this.buttonSetupGalvoParametersLSLO.Location = new System.Drawing.Point(18, 29);
            this.buttonSetupGalvoParametersLSLO.Name = "buttonSetupGalvoParametersLSLO";
            this.buttonSetupGalvoParametersLSLO.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupGalvoParametersLSLO.TabIndex = 0;
            this.buttonSetupGalvoParametersLSLO.Text = "&Setup";
            this.toolTip.SetToolTip(this.buttonSetupGalvoParametersLSLO, "Open LSLO galvo table setup dialog");
            this.buttonSetupGalvoParametersLSLO.Click += new System.EventHandler(this.buttonSetupGalvoParametersLSLO_Click);
            // 
            // groupBoxAcqLSLO
            // 
            this.groupBoxAcqLSLO.Controls.Add(this.labelCounterStampLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.textBoxFrameCounterStampLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.labelSnapCountLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.numericUpDownSnapCountLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.buttonSnapLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.buttonFreezeLSLO);
            this.groupBoxAcqLSLO.Controls.Add(this.buttonAcquireLSLO);
            this.groupBoxAcqLSLO.Location = new System.Drawing.Point(7, 15);
            this.groupBoxAcqLSLO.Name = "groupBoxAcqLSLO";
            this.groupBoxAcqLSLO.Size = new System.Drawing.Size(488, 56);
            this.groupBoxAcqLSLO.TabIndex = 1;
            this.groupBoxAcqLSLO.TabStop = false;
            this.groupBoxAcqLSLO.Text = "Acquisition";
            // 
            // labelCounterStampLSLO
            // 
            this.labelCounterStampLSLO.AutoSize = true;
            this.labelCounterStampLSLO.CausesValidation = false;
            this.labelCounterStampLSLO.Location = new System.Drawing.Point(367, 11);
            this.labelCounterStampLSLO.Name = "labelCounterStampLSLO";
            this.labelCounterStampLSLO.Size = new System.Drawing.Size(77, 13);
            this.labelCounterStampLSLO.TabIndex = 18;
            this.labelCounterStampLSLO.Text = "Counter Stamp";
            // 
            // textBoxFrameCounterStampLSLO
            // 
            this.textBoxFrameCounterStampLSLO.Location = new System.Drawing.Point(371, 29);
            this.textBoxFrameCounterStampLSLO.Name = "textBoxFrameCounterStampLSLO";
            this.textBoxFrameCounterStampLSLO.ReadOnly = true;
            this.textBoxFrameCounterStampLSLO.Size = new System.Drawing.Size(100, 20);
            this.textBoxFrameCounterStampLSLO.TabIndex = 5;
            this.textBoxFrameCounterStampLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameCounterStampLSLO, "LSLO frame counter stamp");
            // 
            // labelSnapCountLSLO
            // 
            this.labelSnapCountLSLO.Location = new System.Drawing.Point(319, 29);
            this.labelSnapCountLSLO.Name = "labelSnapCountLSLO";
            this.labelSnapCountLSLO.Size = new System.Drawing.Size(40, 16);
            this.labelSnapCountLSLO.TabIndex = 4;
            this.labelSnapCountLSLO.Text = "frames";
            // 
            // numericUpDownSnapCountLSLO
            // 
            this.numericUpDownSnapCountLSLO.Location = new System.Drawing.Point(253, 26);
            this.numericUpDownSnapCountLSLO.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSnapCountLSLO.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSnapCountLSLO.Name = "numericUpDownSnapCountLSLO";
            this.numericUpDownSnapCountLSLO.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownSnapCountLSLO.TabIndex = 3;
            this.numericUpDownSnapCountLSLO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownSnapCountLSLO, "Snap Count");
            this.numericUpDownSnapCountLSLO.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonSnapLSLO
            // 
            this.buttonSnapLSLO.Location = new System.Drawing.Point(172, 24);
            this.buttonSnapLSLO.Name = "buttonSnapLSLO";
            this.buttonSnapLSLO.Size = new System.Drawing.Size(75, 23);
            this.buttonSnapLSLO.TabIndex = 2;
            this.buttonSnapLSLO.Text = "Snap";
            this.toolTip.SetToolTip(this.buttonSnapLSLO, "Acquire frames");
            this.buttonSnapLSLO.Click += new System.EventHandler(this.buttonSnapLSLO_Click);
            // 
            // buttonFreezeLSLO
            // 
            this.buttonFreezeLSLO.Location = new System.Drawing.Point(91, 24);
            this.buttonFreezeLSLO.Name = "buttonFreezeLSLO";
            this.buttonFreezeLSLO.Size = new System.Drawing.Size(75, 23);
            this.buttonFreezeLSLO.TabIndex = 1;
            this.buttonFreezeLSLO.Text = "Freeze";
            this.toolTip.SetToolTip(this.buttonFreezeLSLO, "Stop continuous acquisition");
            this.buttonFreezeLSLO.Click += new System.EventHandler(this.buttonFreezeLSLO_Click);
            // 
            // buttonAcquireLSLO
            // 
            this.buttonAcquireLSLO.Location = new System.Drawing.Point(11, 24);
            this.buttonAcquireLSLO.Name = "buttonAcquireLSLO";
            this.buttonAcquireLSLO.Size = new System.Drawing.Size(75, 23);
            this.buttonAcquireLSLO.TabIndex = 0;
            this.buttonAcquireLSLO.Text = "Acquire";
            this.toolTip.SetToolTip(this.buttonAcquireLSLO, "Acquire frames in continuous mode");
            this.buttonAcquireLSLO.Click += new System.EventHandler(this.buttonAcquireLSLO_Click);
            // 
            // vScrollBarLSLO
            // 
            this.vScrollBarLSLO.Location = new System.Drawing.Point(474, 142);
            this.vScrollBarLSLO.Name = "vScrollBarLSLO";
            this.vScrollBarLSLO.Size = new System.Drawing.Size(16, 368);
            this.vScrollBarLSLO.TabIndex = 9;
            this.toolTip.SetToolTip(this.vScrollBarLSLO, "Vertically scroll LSLO frame");
            this.vScrollBarLSLO.ValueChanged += new System.EventHandler(this.vScrollBarLSLO_ValueChanged);
            // 
            // hScrollBarLSLO
            // 
            this.hScrollBarLSLO.Location = new System.Drawing.Point(4, 513);
            this.hScrollBarLSLO.Name = "hScrollBarLSLO";
            this.hScrollBarLSLO.Size = new System.Drawing.Size(468, 16);
            this.hScrollBarLSLO.TabIndex = 8;
            this.toolTip.SetToolTip(this.hScrollBarLSLO, "Horizontally scroll LSLO frame");
            this.hScrollBarLSLO.ValueChanged += new System.EventHandler(this.hScrollBarLSLO_ValueChanged);
            // 
            // buttonSetupGalvoLeadInOutOCT
            // 
            this.buttonSetupGalvoLeadInOutOCT.Location = new System.Drawing.Point(18, 27);
            this.buttonSetupGalvoLeadInOutOCT.Name = "buttonSetupGalvoLeadInOutOCT";
            this.buttonSetupGalvoLeadInOutOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupGalvoLeadInOutOCT.TabIndex = 0;
            this.buttonSetupGalvoLeadInOutOCT.Text = "&Setup";
            this.toolTip.SetToolTip(this.buttonSetupGalvoLeadInOutOCT, "Open OCT galvo lead-in/lead-out setup dialog");
            this.buttonSetupGalvoLeadInOutOCT.UseVisualStyleBackColor = true;
            this.buttonSetupGalvoLeadInOutOCT.Click += new System.EventHandler(this.buttonSetupGalvoLeadInOutOCT_Click);
            // 
            // groupBoxOCT
            // 
            this.groupBoxOCT.Controls.Add(this.textBoxFrameCountOCT);
            this.groupBoxOCT.Controls.Add(this.labelPeriodMaxOCT);
            this.groupBoxOCT.Controls.Add(this.labelPeriodMinOCT);
            this.groupBoxOCT.Controls.Add(this.textBoxPeriodMaxOCT);
            this.groupBoxOCT.Controls.Add(this.listBoxMessageOCT);
            this.groupBoxOCT.Controls.Add(this.textBoxPeriodMinOCT);
            this.groupBoxOCT.Controls.Add(this.labelFrameRateOCT);
            this.groupBoxOCT.Controls.Add(this.textBoxFrameRateOCT);
            this.groupBoxOCT.Controls.Add(this.checkBoxEnableOCT);
            this.groupBoxOCT.Controls.Add(this.panelOCT);
            this.groupBoxOCT.Controls.Add(this.groupBoxGalvoTableOCT);
            this.groupBoxOCT.Controls.Add(this.groupBoxAcqOCT);
            this.groupBoxOCT.Controls.Add(this.vScrollBarOCT);
            this.groupBoxOCT.Controls.Add(this.hScrollBarOCT);
            this.groupBoxOCT.Controls.Add(this.groupBoxReconstructionParametersOCT);
            this.groupBoxOCT.Controls.Add(this.groupBoxFrameOCT);
            this.groupBoxOCT.Location = new System.Drawing.Point(6, 5);
            this.groupBoxOCT.Name = "groupBoxOCT";
            this.groupBoxOCT.Size = new System.Drawing.Size(500, 604);
            this.groupBoxOCT.TabIndex = 0;
            this.groupBoxOCT.TabStop = false;
            // 
            // textBoxFrameCountOCT
            // 
            this.textBoxFrameCountOCT.Location = new System.Drawing.Point(4, 535);
            this.textBoxFrameCountOCT.Name = "textBoxFrameCountOCT";
            this.textBoxFrameCountOCT.ReadOnly = true;
            this.textBoxFrameCountOCT.Size = new System.Drawing.Size(86, 20);
            this.textBoxFrameCountOCT.TabIndex = 17;
            this.textBoxFrameCountOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameCountOCT, "Frame Count");
            // 
            // labelPeriodMaxOCT
            // 
            this.labelPeriodMaxOCT.AutoSize = true;
            this.labelPeriodMaxOCT.Location = new System.Drawing.Point(227, 535);
            this.labelPeriodMaxOCT.Name = "labelPeriodMaxOCT";
            this.labelPeriodMaxOCT.Size = new System.Drawing.Size(60, 13);
            this.labelPeriodMaxOCT.TabIndex = 16;
            this.labelPeriodMaxOCT.Text = "Period Max";
            // 
            // labelPeriodMinOCT
            // 
            this.labelPeriodMinOCT.AutoSize = true;
            this.labelPeriodMinOCT.Location = new System.Drawing.Point(93, 535);
            this.labelPeriodMinOCT.Name = "labelPeriodMinOCT";
            this.labelPeriodMinOCT.Size = new System.Drawing.Size(57, 13);
            this.labelPeriodMinOCT.TabIndex = 15;
            this.labelPeriodMinOCT.Text = "Period Min";
            // 
            // textBoxPeriodMaxOCT
            // 
            this.textBoxPeriodMaxOCT.Location = new System.Drawing.Point(288, 535);
            this.textBoxPeriodMaxOCT.Name = "textBoxPeriodMaxOCT";
            this.textBoxPeriodMaxOCT.ReadOnly = true;
            this.textBoxPeriodMaxOCT.Size = new System.Drawing.Size(70, 20);
            this.textBoxPeriodMaxOCT.TabIndex = 14;
            this.textBoxPeriodMaxOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxPeriodMaxOCT, "Maximum time between two consecutive frames");
            // 
            // listBoxMessageOCT
            // 
            this.listBoxMessageOCT.Location = new System.Drawing.Point(3, 559);
            this.listBoxMessageOCT.Name = "listBoxMessageOCT";
            this.listBoxMessageOCT.Size = new System.Drawing.Size(493, 43);
            this.listBoxMessageOCT.TabIndex = 0;
            this.toolTip.SetToolTip(this.listBoxMessageOCT, "Show messages for OCT");
            // 
            // textBoxPeriodMinOCT
            // 
            this.textBoxPeriodMinOCT.Location = new System.Drawing.Point(154, 535);
            this.textBoxPeriodMinOCT.Name = "textBoxPeriodMinOCT";
            this.textBoxPeriodMinOCT.ReadOnly = true;
            this.textBoxPeriodMinOCT.Size = new System.Drawing.Size(70, 20);
            this.textBoxPeriodMinOCT.TabIndex = 13;
            this.textBoxPeriodMinOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxPeriodMinOCT, "Minimum time between two consecutive frames");
            // 
            // labelFrameRateOCT
            // 
            this.labelFrameRateOCT.AutoSize = true;
            this.labelFrameRateOCT.Location = new System.Drawing.Point(361, 535);
            this.labelFrameRateOCT.Name = "labelFrameRateOCT";
            this.labelFrameRateOCT.Size = new System.Drawing.Size(62, 13);
            this.labelFrameRateOCT.TabIndex = 12;
            this.labelFrameRateOCT.Text = "Frame Rate";
            // 
            // textBoxFrameRateOCT
            // 
            this.textBoxFrameRateOCT.Location = new System.Drawing.Point(425, 535);
            this.textBoxFrameRateOCT.Name = "textBoxFrameRateOCT";
            this.textBoxFrameRateOCT.ReadOnly = true;
            this.textBoxFrameRateOCT.Size = new System.Drawing.Size(70, 20);
            this.textBoxFrameRateOCT.TabIndex = 9;
            this.textBoxFrameRateOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameRateOCT, "Frame rate");
            // 
            // checkBoxEnableOCT
            // 
            this.checkBoxEnableOCT.Checked = true;
            this.checkBoxEnableOCT.Location = new System.Drawing.Point(-1, 0);
            this.checkBoxEnableOCT.Name = "checkBoxEnableOCT";
            this.checkBoxEnableOCT.Size = new System.Drawing.Size(64, 16);
            this.checkBoxEnableOCT.TabIndex = 0;
            this.checkBoxEnableOCT.Text = "OCT";
            this.toolTip.SetToolTip(this.checkBoxEnableOCT, "Enable/disable OCT module");
            this.checkBoxEnableOCT.CheckedChanged += new System.EventHandler(this.checkBoxEnableOCT_CheckedChanged);
            // 
            // panelOCT
            // 
            this.panelOCT.BackgroundRepaint = false;
            this.panelOCT.DoubleBuffering = true;
            this.panelOCT.Location = new System.Drawing.Point(8, 142);
            this.panelOCT.Name = "panelOCT";
            this.panelOCT.Size = new System.Drawing.Size(464, 368);
            this.panelOCT.TabIndex = 6;
            this.panelOCT.DoubleClick += new System.EventHandler(this.panelOCT_DoubleClick);
            this.panelOCT.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOCT_Paint);
            // 
            // groupBoxGalvoTableOCT
            // 
            this.groupBoxGalvoTableOCT.Controls.Add(this.buttonSetupGalvoParametersOCT);
            this.groupBoxGalvoTableOCT.Location = new System.Drawing.Point(10, 77);
            this.groupBoxGalvoTableOCT.Name = "groupBoxGalvoTableOCT";
            this.groupBoxGalvoTableOCT.Size = new System.Drawing.Size(97, 61);
            this.groupBoxGalvoTableOCT.TabIndex = 3;
            this.groupBoxGalvoTableOCT.TabStop = false;
            this.groupBoxGalvoTableOCT.Text = "Galvo Table";
            // 
            // buttonSetupGalvoParametersOCT
            // 
            this.buttonSetupGalvoParametersOCT.Location = new System.Drawing.Point(20, 29);
            this.buttonSetupGalvoParametersOCT.Name = "buttonSetupGalvoParametersOCT";
            this.buttonSetupGalvoParametersOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupGalvoParametersOCT.TabIndex = 0;
            this.buttonSetupGalvoParametersOCT.Text = "&Setup";
            this.toolTip.SetToolTip(this.buttonSetupGalvoParametersOCT, "Open OCT galvo table setup dialog");
            this.buttonSetupGalvoParametersOCT.Click += new System.EventHandler(this.buttonSetupGalvoParametersOCT_Click);
            // 
            // groupBoxAcqOCT
            // 
            this.groupBoxAcqOCT.Controls.Add(this.labelCounterStampOCT);
            this.groupBoxAcqOCT.Controls.Add(this.textBoxFrameCounterStampOCT);
            this.groupBoxAcqOCT.Controls.Add(this.labelSnapCountOCT);
            this.groupBoxAcqOCT.Controls.Add(this.numericUpDownSnapCountOCT);
            this.groupBoxAcqOCT.Controls.Add(this.buttonSnapOCT);
            this.groupBoxAcqOCT.Controls.Add(this.buttonFreezeOCT);
            this.groupBoxAcqOCT.Controls.Add(this.buttonAcquireOCT);
            this.groupBoxAcqOCT.Location = new System.Drawing.Point(6, 15);
            this.groupBoxAcqOCT.Name = "groupBoxAcqOCT";
            this.groupBoxAcqOCT.Size = new System.Drawing.Size(488, 56);
            this.groupBoxAcqOCT.TabIndex = 1;
            this.groupBoxAcqOCT.TabStop = false;
            this.groupBoxAcqOCT.Text = "Acquisition";
            // 
            // labelCounterStampOCT
            // 
            this.labelCounterStampOCT.AutoSize = true;
            this.labelCounterStampOCT.Location = new System.Drawing.Point(367, 11);
            this.labelCounterStampOCT.Name = "labelCounterStampOCT";
            this.labelCounterStampOCT.Size = new System.Drawing.Size(77, 13);
            this.labelCounterStampOCT.TabIndex = 17;
            this.labelCounterStampOCT.Text = "Counter Stamp";
            // 
            // textBoxFrameCounterStampOCT
            // 
            this.textBoxFrameCounterStampOCT.Location = new System.Drawing.Point(371, 29);
            this.textBoxFrameCounterStampOCT.Name = "textBoxFrameCounterStampOCT";
            this.textBoxFrameCounterStampOCT.ReadOnly = true;
            this.textBoxFrameCounterStampOCT.Size = new System.Drawing.Size(100, 20);
            this.textBoxFrameCounterStampOCT.TabIndex = 5;
            this.textBoxFrameCounterStampOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.textBoxFrameCounterStampOCT, "OCT frame counter stamp");
            // 
            // labelSnapCountOCT
            // 
            this.labelSnapCountOCT.Location = new System.Drawing.Point(319, 29);
            this.labelSnapCountOCT.Name = "labelSnapCountOCT";
            this.labelSnapCountOCT.Size = new System.Drawing.Size(40, 16);
            this.labelSnapCountOCT.TabIndex = 4;
            this.labelSnapCountOCT.Text = "frames";
            // 
            // numericUpDownSnapCountOCT
            // 
            this.numericUpDownSnapCountOCT.Location = new System.Drawing.Point(253, 26);
            this.numericUpDownSnapCountOCT.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSnapCountOCT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSnapCountOCT.Name = "numericUpDownSnapCountOCT";
            this.numericUpDownSnapCountOCT.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownSnapCountOCT.TabIndex = 3;
            this.numericUpDownSnapCountOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownSnapCountOCT, "Change snap count");
            this.numericUpDownSnapCountOCT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonSnapOCT
            // 
            this.buttonSnapOCT.Location = new System.Drawing.Point(172, 24);
            this.buttonSnapOCT.Name = "buttonSnapOCT";
            this.buttonSnapOCT.Size = new System.Drawing.Size(75, 23);
            this.buttonSnapOCT.TabIndex = 2;
            this.buttonSnapOCT.Text = "Snap";
            this.toolTip.SetToolTip(this.buttonSnapOCT, "Acquire frames");
            this.buttonSnapOCT.Click += new System.EventHandler(this.buttonSnapOCT_Click);
            // 
            // buttonFreezeOCT
            // 
            this.buttonFreezeOCT.Location = new System.Drawing.Point(91, 24);
            this.buttonFreezeOCT.Name = "buttonFreezeOCT";
            this.buttonFreezeOCT.Size = new System.Drawing.Size(75, 23);
            this.buttonFreezeOCT.TabIndex = 1;
            this.buttonFreezeOCT.Text = "Freeze";
            this.toolTip.SetToolTip(this.buttonFreezeOCT, "Stop continuous acquisition");
            this.buttonFreezeOCT.Click += new System.EventHandler(this.buttonFreezeOCT_Click);
            // 
            // buttonAcquireOCT
            // 
            this.buttonAcquireOCT.Location = new System.Drawing.Point(11, 24);
            this.buttonAcquireOCT.Name = "buttonAcquireOCT";
            this.buttonAcquireOCT.Size = new System.Drawing.Size(75, 23);
            this.buttonAcquireOCT.TabIndex = 0;
            this.buttonAcquireOCT.Text = "Acquire";
            this.toolTip.SetToolTip(this.buttonAcquireOCT, "Acquire frames in continuous mode");
            this.buttonAcquireOCT.Click += new System.EventHandler(this.buttonAcquireOCT_Click);
            // 
            // vScrollBarOCT
            // 
            this.vScrollBarOCT.Location = new System.Drawing.Point(474, 142);
            this.vScrollBarOCT.Name = "vScrollBarOCT";
            this.vScrollBarOCT.Size = new System.Drawing.Size(16, 368);
            this.vScrollBarOCT.TabIndex = 8;
            this.toolTip.SetToolTip(this.vScrollBarOCT, "Vertically scroll OCT frame");
            this.vScrollBarOCT.ValueChanged += new System.EventHandler(this.vScrollBarOCT_ValueChanged);
            // 
            // hScrollBarOCT
            // 
            this.hScrollBarOCT.Location = new System.Drawing.Point(4, 513);
            this.hScrollBarOCT.Name = "hScrollBarOCT";
            this.hScrollBarOCT.Size = new System.Drawing.Size(468, 16);
            this.hScrollBarOCT.TabIndex = 7;
            this.toolTip.SetToolTip(this.hScrollBarOCT, "Horizontally scroll OCT frame");
            this.hScrollBarOCT.ValueChanged += new System.EventHandler(this.hScrollBarOCT_ValueChanged);
            // 
            // groupBoxReconstructionParametersOCT
            // 
            this.groupBoxReconstructionParametersOCT.Controls.Add(this.buttonSetupReconstructionParametersOCT);
            this.groupBoxReconstructionParametersOCT.Location = new System.Drawing.Point(110, 77);
            this.groupBoxReconstructionParametersOCT.Name = "groupBoxReconstructionParametersOCT";
            this.groupBoxReconstructionParametersOCT.Size = new System.Drawing.Size(110, 61);
            this.groupBoxReconstructionParametersOCT.TabIndex = 4;
            this.groupBoxReconstructionParametersOCT.TabStop = false;
            this.groupBoxReconstructionParametersOCT.Text = "Reconstruction";
            // 
            // buttonSetupReconstructionParametersOCT
            // 
            this.buttonSetupReconstructionParametersOCT.Location = new System.Drawing.Point(23, 29);
            this.buttonSetupReconstructionParametersOCT.Name = "buttonSetupReconstructionParametersOCT";
            this.buttonSetupReconstructionParametersOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonSetupReconstructionParametersOCT.TabIndex = 0;
            this.buttonSetupReconstructionParametersOCT.Text = "&Setup";
            this.toolTip.SetToolTip(this.buttonSetupReconstructionParametersOCT, "Open OCT reconstruction setup dialog");
            this.buttonSetupReconstructionParametersOCT.Click += new System.EventHandler(this.buttonSetupReconstructionParametersOCT_Click);
            // 
            // groupBoxFrameOCT
            // 
            this.groupBoxFrameOCT.Controls.Add(this.labelFrameNumberOCT);
            this.groupBoxFrameOCT.Controls.Add(this.labelFrameHeightOCT);
            this.groupBoxFrameOCT.Controls.Add(this.buttonSaveFrameOCT);
            this.groupBoxFrameOCT.Controls.Add(this.numericUpDownFrameHeightOCT);
            this.groupBoxFrameOCT.Controls.Add(this.buttonFrameHeightWidthApplyOCT);
            this.groupBoxFrameOCT.Controls.Add(this.numericUpDownFrameNumberOCT);
            this.groupBoxFrameOCT.Location = new System.Drawing.Point(223, 77);
            this.groupBoxFrameOCT.Name = "groupBoxFrameOCT";
            this.groupBoxFrameOCT.Size = new System.Drawing.Size(259, 61);
            this.groupBoxFrameOCT.TabIndex = 5;
            this.groupBoxFrameOCT.TabStop = false;
            this.groupBoxFrameOCT.Text = "Frame";
            // 
            // labelFrameNumberOCT
            // 
            this.labelFrameNumberOCT.Location = new System.Drawing.Point(71, 38);
            this.labelFrameNumberOCT.Name = "labelFrameNumberOCT";
            this.labelFrameNumberOCT.Size = new System.Drawing.Size(48, 20);
            this.labelFrameNumberOCT.TabIndex = 3;
            this.labelFrameNumberOCT.Text = "Number";
            this.toolTip.SetToolTip(this.labelFrameNumberOCT, "Frame Number");
            // 
            // labelFrameHeightOCT
            // 
            this.labelFrameHeightOCT.Location = new System.Drawing.Point(71, 14);
            this.labelFrameHeightOCT.Name = "labelFrameHeightOCT";
            this.labelFrameHeightOCT.Size = new System.Drawing.Size(43, 18);
            this.labelFrameHeightOCT.TabIndex = 1;
            this.labelFrameHeightOCT.Text = "Height";
            this.toolTip.SetToolTip(this.labelFrameHeightOCT, "Frame Height");
            // 
            // buttonSaveFrameOCT
            // 
            this.buttonSaveFrameOCT.Location = new System.Drawing.Point(8, 29);
            this.buttonSaveFrameOCT.Name = "buttonSaveFrameOCT";
            this.buttonSaveFrameOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonSaveFrameOCT.TabIndex = 0;
            this.buttonSaveFrameOCT.Text = "&Save";
            this.toolTip.SetToolTip(this.buttonSaveFrameOCT, "Save OCT frame");
            this.buttonSaveFrameOCT.Click += new System.EventHandler(this.buttonSaveFrameOCT_Click);
            // 
            // numericUpDownFrameHeightOCT
            // 
            this.numericUpDownFrameHeightOCT.Location = new System.Drawing.Point(122, 12);
            this.numericUpDownFrameHeightOCT.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownFrameHeightOCT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrameHeightOCT.Name = "numericUpDownFrameHeightOCT";
            this.numericUpDownFrameHeightOCT.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownFrameHeightOCT.TabIndex = 2;
            this.numericUpDownFrameHeightOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownFrameHeightOCT, "Change frame height OCT");
            this.numericUpDownFrameHeightOCT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrameHeightOCT.ValueChanged += new System.EventHandler(this.numericUpDownFrameHeightOCT_ValueChanged);
            this.numericUpDownFrameHeightOCT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownFrameHeightOCT_KeyDown);
            // 
            // buttonFrameHeightWidthApplyOCT
            // 
            this.buttonFrameHeightWidthApplyOCT.Enabled = false;
            this.buttonFrameHeightWidthApplyOCT.Location = new System.Drawing.Point(189, 29);
            this.buttonFrameHeightWidthApplyOCT.Name = "buttonFrameHeightWidthApplyOCT";
            this.buttonFrameHeightWidthApplyOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonFrameHeightWidthApplyOCT.TabIndex = 5;
            this.buttonFrameHeightWidthApplyOCT.Text = "&Apply";
            this.toolTip.SetToolTip(this.buttonFrameHeightWidthApplyOCT, "Change frame height and number");
            this.buttonFrameHeightWidthApplyOCT.Click += new System.EventHandler(this.buttonFrameHeightWidthApplyOCT_Click);
            // 
            // numericUpDownFrameNumberOCT
            // 
            this.numericUpDownFrameNumberOCT.Location = new System.Drawing.Point(122, 36);
            this.numericUpDownFrameNumberOCT.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownFrameNumberOCT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrameNumberOCT.Name = "numericUpDownFrameNumberOCT";
            this.numericUpDownFrameNumberOCT.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownFrameNumberOCT.TabIndex = 4;
            this.numericUpDownFrameNumberOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownFrameNumberOCT, "Change frame height OCT");
            this.numericUpDownFrameNumberOCT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrameNumberOCT.ValueChanged += new System.EventHandler(this.numericUpDownFrameNumberOCT_ValueChanged);
            this.numericUpDownFrameNumberOCT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownFrameNumberOCT_KeyDown);
            // 
            // buttonOpenReadWriteRegMem
            // 
            this.buttonOpenReadWriteRegMem.Location = new System.Drawing.Point(19, 27);
            this.buttonOpenReadWriteRegMem.Name = "buttonOpenReadWriteRegMem";
            this.buttonOpenReadWriteRegMem.Size = new System.Drawing.Size(60, 23);
            this.buttonOpenReadWriteRegMem.TabIndex = 0;
            this.buttonOpenReadWriteRegMem.Text = "Open";
            this.toolTip.SetToolTip(this.buttonOpenReadWriteRegMem, "Open read/write register/memory dialog");
            this.buttonOpenReadWriteRegMem.Click += new System.EventHandler(this.buttonReadWriteRegMem_Click);
            // 
            // numericUpDownSwitchTableDelayOCT
            // 
            this.numericUpDownSwitchTableDelayOCT.Location = new System.Drawing.Point(152, 28);
            this.numericUpDownSwitchTableDelayOCT.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownSwitchTableDelayOCT.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSwitchTableDelayOCT.Name = "numericUpDownSwitchTableDelayOCT";
            this.numericUpDownSwitchTableDelayOCT.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownSwitchTableDelayOCT.TabIndex = 3;
            this.numericUpDownSwitchTableDelayOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownSwitchTableDelayOCT, "Delay (ms) between OCT galvo table switch");
            this.numericUpDownSwitchTableDelayOCT.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // buttonSwitchTableOCT
            // 
            this.buttonSwitchTableOCT.Location = new System.Drawing.Point(225, 27);
            this.buttonSwitchTableOCT.Name = "buttonSwitchTableOCT";
            this.buttonSwitchTableOCT.Size = new System.Drawing.Size(60, 23);
            this.buttonSwitchTableOCT.TabIndex = 4;
            this.buttonSwitchTableOCT.Text = "&Switch";
            this.toolTip.SetToolTip(this.buttonSwitchTableOCT, "Switch OCT galvo table");
            this.buttonSwitchTableOCT.UseVisualStyleBackColor = true;
            this.buttonSwitchTableOCT.Click += new System.EventHandler(this.buttonSwitchTableOCT_Click);
            // 
            // checkBoxSwitchTableOCT
            // 
            this.checkBoxSwitchTableOCT.AutoSize = true;
            this.checkBoxSwitchTableOCT.Location = new System.Drawing.Point(299, 32);
            this.checkBoxSwitchTableOCT.Name = "checkBoxSwitchTableOCT";
            this.checkBoxSwitchTableOCT.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSwitchTableOCT.TabIndex = 5;
            this.toolTip.SetToolTip(this.checkBoxSwitchTableOCT, "Automatically switch OCT galvo table");
            this.checkBoxSwitchTableOCT.UseVisualStyleBackColor = true;
            this.checkBoxSwitchTableOCT.CheckedChanged += new System.EventHandler(this.checkBoxSwitchTableOCT_CheckedChanged);
            // 
            // numericUpDownTableIndexOCT
            // 
            this.numericUpDownTableIndexOCT.Location = new System.Drawing.Point(41, 28);
            this.numericUpDownTableIndexOCT.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTableIndexOCT.Name = "numericUpDownTableIndexOCT";
            this.numericUpDownTableIndexOCT.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownTableIndexOCT.TabIndex = 1;
            this.numericUpDownTableIndexOCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTableIndexOCT, "OCT galvo table index");
            // 
            // buttonTrackingSet
            // 
            this.buttonTrackingSet.Location = new System.Drawing.Point(937, 12);
            this.buttonTrackingSet.Name = "buttonTrackingSet";
            this.buttonTrackingSet.Size = new System.Drawing.Size(60, 23);
            this.buttonTrackingSet.TabIndex = 0;
            this.buttonTrackingSet.Text = "&Set";
            this.toolTip.SetToolTip(this.buttonTrackingSet, "Set tracking block information for the specified block");
            this.buttonTrackingSet.UseVisualStyleBackColor = true;
            this.buttonTrackingSet.Click += new System.EventHandler(this.buttonTrackingSet_Click);
            // 
            // radioButtonTrackingBlockGood
            // 
            this.radioButtonTrackingBlockGood.AutoSize = true;
            this.radioButtonTrackingBlockGood.Checked = true;
            this.radioButtonTrackingBlockGood.Location = new System.Drawing.Point(537, 16);
            this.radioButtonTrackingBlockGood.Name = "radioButtonTrackingBlockGood";
            this.radioButtonTrackingBlockGood.Size = new System.Drawing.Size(51, 17);
            this.radioButtonTrackingBlockGood.TabIndex = 1;
            this.radioButtonTrackingBlockGood.TabStop = true;
            this.radioButtonTrackingBlockGood.Text = "Good";
            this.toolTip.SetToolTip(this.radioButtonTrackingBlockGood, "Block state GOOD");
            this.radioButtonTrackingBlockGood.UseVisualStyleBackColor = true;
            // 
            // radioButtonTrackingBlockBad
            // 
            this.radioButtonTrackingBlockBad.AutoSize = true;
            this.radioButtonTrackingBlockBad.Location = new System.Drawing.Point(537, 41);
            this.radioButtonTrackingBlockBad.Name = "radioButtonTrackingBlockBad";
            this.radioButtonTrackingBlockBad.Size = new System.Drawing.Size(44, 17);
            this.radioButtonTrackingBlockBad.TabIndex = 2;
            this.radioButtonTrackingBlockBad.Text = "Bad";
            this.toolTip.SetToolTip(this.radioButtonTrackingBlockBad, "Block state BAD");
            this.radioButtonTrackingBlockBad.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTrackingBlockIndex
            // 
            this.numericUpDownTrackingBlockIndex.Location = new System.Drawing.Point(386, 27);
            this.numericUpDownTrackingBlockIndex.Name = "numericUpDownTrackingBlockIndex";
            this.numericUpDownTrackingBlockIndex.Size = new System.Drawing.Size(77, 20);
            this.numericUpDownTrackingBlockIndex.TabIndex = 3;
            this.numericUpDownTrackingBlockIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTrackingBlockIndex, "Block index");
            this.numericUpDownTrackingBlockIndex.ValueChanged += new System.EventHandler(this.numericUpDownTrackingBlockIndex_ValueChanged);
            // 
            // numericUpDownTrackingTX
            // 
            this.numericUpDownTrackingTX.Location = new System.Drawing.Point(617, 16);
            this.numericUpDownTrackingTX.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrackingTX.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericUpDownTrackingTX.Name = "numericUpDownTrackingTX";
            this.numericUpDownTrackingTX.Size = new System.Drawing.Size(77, 20);
            this.numericUpDownTrackingTX.TabIndex = 5;
            this.numericUpDownTrackingTX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTrackingTX, "Block offset X");
            // 
            // numericUpDownTrackingTY
            // 
            this.numericUpDownTrackingTY.Location = new System.Drawing.Point(617, 41);
            this.numericUpDownTrackingTY.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrackingTY.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericUpDownTrackingTY.Name = "numericUpDownTrackingTY";
            this.numericUpDownTrackingTY.Size = new System.Drawing.Size(77, 20);
            this.numericUpDownTrackingTY.TabIndex = 6;
            this.numericUpDownTrackingTY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTrackingTY, "Block offset Y");
            // 
            // numericUpDownTrackingCX
            // 
            this.numericUpDownTrackingCX.Location = new System.Drawing.Point(728, 17);
            this.numericUpDownTrackingCX.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrackingCX.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericUpDownTrackingCX.Name = "numericUpDownTrackingCX";
            this.numericUpDownTrackingCX.Size = new System.Drawing.Size(77, 20);
            this.numericUpDownTrackingCX.TabIndex = 9;
            this.numericUpDownTrackingCX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTrackingCX, "Block rotation center X");
            // 
            // numericUpDownTrackingCY
            // 
            this.numericUpDownTrackingCY.Location = new System.Drawing.Point(728, 41);
            this.numericUpDownTrackingCY.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrackingCY.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericUpDownTrackingCY.Name = "numericUpDownTrackingCY";
            this.numericUpDownTrackingCY.Size = new System.Drawing.Size(77, 20);
            this.numericUpDownTrackingCY.TabIndex = 12;
            this.numericUpDownTrackingCY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.numericUpDownTrackingCY, "Block rotation center Y");
            // 
            // buttonTrackingInit
            // 
            this.buttonTrackingInit.Location = new System.Drawing.Point(185, 26);
            this.buttonTrackingInit.Name = "buttonTrackingInit";
            this.buttonTrackingInit.Size = new System.Drawing.Size(60, 23);
            this.buttonTrackingInit.TabIndex = 15;
            this.buttonTrackingInit.Text = "&Init";
            this.toolTip.SetToolTip(this.buttonTrackingInit, "Initialize tracking block information for all blocks");
            this.buttonTrackingInit.UseVisualStyleBackColor = true;
            this.buttonTrackingInit.Click += new System.EventHandler(this.buttonTrackingInit_Click);
            // 
            // buttonTrackingApply
            // 
            this.buttonTrackingApply.Location = new System.Drawing.Point(937, 39);
            this.buttonTrackingApply.Name = "buttonTrackingApply";
            this.buttonTrackingApply.Size = new System.Drawing.Size(60, 23);
            this.buttonTrackingApply.TabIndex = 16;
            this.buttonTrackingApply.Text = "&Apply";
            this.toolTip.SetToolTip(this.buttonTrackingApply, "Apply tracking block information the specified block");
            this.buttonTrackingApply.UseVisualStyleBackColor = true;
            this.buttonTrackingApply.Click += new System.EventHandler(this.buttonTrackingApply_Click);
            // 
            // checkBoxBlockRescanAuto
            // 
            this.checkBoxBlockRescanAuto.AutoSize = true;
            this.checkBoxBlockRescanAuto.Checked = true;
            this.checkBoxBlockRescanAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBlockRescanAuto.Location = new System.Drawing.Point(7, 30);
            this.checkBoxBlockRescanAuto.Name = "checkBoxBlockRescanAuto";
            this.checkBoxBlockRescanAuto.Size = new System.Drawing.Size(73, 17);
            this.checkBoxBlockRescanAuto.TabIndex = 18;
            this.checkBoxBlockRescanAuto.Text = "Automatic";
            this.toolTip.SetToolTip(this.checkBoxBlockRescanAuto, "Automatically rescan bad block");
            this.checkBoxBlockRescanAuto.UseVisualStyleBackColor = true;
            this.checkBoxBlockRescanAuto.CheckedChanged += new System.EventHandler(this.checkBoxBlockRescanAuto_CheckedChanged);
            // 
            // buttonTrackingRandom
            // 
            this.buttonTrackingRandom.Location = new System.Drawing.Point(253, 26);
            this.buttonTrackingRandom.Name = "buttonTrackingRandom";
            this.buttonTrackingRandom.Size = new System.Drawing.Size(60, 23);
            this.buttonTrackingRandom.TabIndex = 19;
            this.buttonTrackingRandom.Text = "&Random";
            this.toolTip.SetToolTip(this.buttonTrackingRandom, "Initialize tracking block information for all blocks with random values");
            this.buttonTrackingRandom.UseVisualStyleBackColor = true;
            this.buttonTrackingRandom.Click += new System.EventHandler(this.buttonTrackingRandom_Click);
            // 
            // buttonSetSpiDiagData
            // 
            this.buttonSetSpiDiagData.Location = new System.Drawing.Point(148, 27);
            this.buttonSetSpiDiagData.Name = "buttonSetSpiDiagData";
            this.buttonSetSpiDiagData.Size = new System.Drawing.Size(60, 23);
            this.buttonSetSpiDiagData.TabIndex = 2;
            this.buttonSetSpiDiagData.Text = "Set";
            this.toolTip.SetToolTip(this.buttonSetSpiDiagData, "Set diagnostic data for SPI bus");
            this.buttonSetSpiDiagData.Click += new System.EventHandler(this.buttonSpiDiagData_Click);
            // 
            // numericUpDownSpiDiagData
            // 
            this.numericUpDownSpiDiagData.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSpiDiagData.Location = new System.Drawing.Point(44, 28);
            this.numericUpDownSpiDiagData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSpiDiagData.Name = "numericUpDownSpiDiagData";
            this.numericUpDownSpiDiagData.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownSpiDiagData.TabIndex = 1;
            this.numericUpDownSpiDiagData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSpiDiagData.ThousandsSeparator = true;
            this.toolTip.SetToolTip(this.numericUpDownSpiDiagData, "Diagnostic data for SPI bus");
            this.numericUpDownSpiDiagData.Value = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            // 
            // groupBoxReadWriteRegMem
            // 
            this.groupBoxReadWriteRegMem.Controls.Add(this.buttonOpenReadWriteRegMem);
            this.groupBoxReadWriteRegMem.Location = new System.Drawing.Point(730, 612);
            this.groupBoxReadWriteRegMem.Name = "groupBoxReadWriteRegMem";
            this.groupBoxReadWriteRegMem.Size = new System.Drawing.Size(102, 61);
            this.groupBoxReadWriteRegMem.TabIndex = 4;
            this.groupBoxReadWriteRegMem.TabStop = false;
            this.groupBoxReadWriteRegMem.Text = "R/W Reg/Mem";
            // 
            // groupBoxGalvoLeadInOutOCT
            // 
            this.groupBoxGalvoLeadInOutOCT.Controls.Add(this.buttonSetupGalvoLeadInOutOCT);
            this.groupBoxGalvoLeadInOutOCT.Location = new System.Drawing.Point(6, 612);
            this.groupBoxGalvoLeadInOutOCT.Name = "groupBoxGalvoLeadInOutOCT";
            this.groupBoxGalvoLeadInOutOCT.Size = new System.Drawing.Size(92, 61);
            this.groupBoxGalvoLeadInOutOCT.TabIndex = 1;
            this.groupBoxGalvoLeadInOutOCT.TabStop = false;
            this.groupBoxGalvoLeadInOutOCT.Text = "Lead-In/Out";
            // 
            // timerOCT
            // 
            this.timerOCT.Interval = 5000;
            this.timerOCT.Tick += new System.EventHandler(this.buttonSwitchTableOCT_Click);
            // 
            // labelTableIndexOCT
            // 
            this.labelTableIndexOCT.AutoSize = true;
            this.labelTableIndexOCT.Location = new System.Drawing.Point(4, 32);
            this.labelTableIndexOCT.Name = "labelTableIndexOCT";
            this.labelTableIndexOCT.Size = new System.Drawing.Size(33, 13);
            this.labelTableIndexOCT.TabIndex = 0;
            this.labelTableIndexOCT.Text = "Index";
            // 
            // labelSwitchTableDelayOCT
            // 
            this.labelSwitchTableDelayOCT.AutoSize = true;
            this.labelSwitchTableDelayOCT.Location = new System.Drawing.Point(112, 32);
            this.labelSwitchTableDelayOCT.Name = "labelSwitchTableDelayOCT";
            this.labelSwitchTableDelayOCT.Size = new System.Drawing.Size(34, 13);
            this.labelSwitchTableDelayOCT.TabIndex = 2;
            this.labelSwitchTableDelayOCT.Text = "Delay";
            // 
            // groupBoxSwitchTableOCT
            // 
            this.groupBoxSwitchTableOCT.Controls.Add(this.labelSwitchTableDelayOCT);
            this.groupBoxSwitchTableOCT.Controls.Add(this.labelTableIndexOCT);
            this.groupBoxSwitchTableOCT.Controls.Add(this.numericUpDownTableIndexOCT);
            this.groupBoxSwitchTableOCT.Controls.Add(this.checkBoxSwitchTableOCT);
            this.groupBoxSwitchTableOCT.Controls.Add(this.buttonSwitchTableOCT);
            this.groupBoxSwitchTableOCT.Controls.Add(this.numericUpDownSwitchTableDelayOCT);
            this.groupBoxSwitchTableOCT.Location = new System.Drawing.Point(106, 612);
            this.groupBoxSwitchTableOCT.Name = "groupBoxSwitchTableOCT";
            this.groupBoxSwitchTableOCT.Size = new System.Drawing.Size(323, 61);
            this.groupBoxSwitchTableOCT.TabIndex = 2;
            this.groupBoxSwitchTableOCT.TabStop = false;
            this.groupBoxSwitchTableOCT.Text = "Switch Galvo Table";
            // 
            // labelTrackingBlockIndex
            // 
            this.labelTrackingBlockIndex.AutoSize = true;
            this.labelTrackingBlockIndex.Location = new System.Drawing.Point(320, 31);
            this.labelTrackingBlockIndex.Name = "labelTrackingBlockIndex";
            this.labelTrackingBlockIndex.Size = new System.Drawing.Size(63, 13);
            this.labelTrackingBlockIndex.TabIndex = 4;
            this.labelTrackingBlockIndex.Text = "Block Index";
            // 
            // labelTrackingTX
            // 
            this.labelTrackingTX.AutoSize = true;
            this.labelTrackingTX.Location = new System.Drawing.Point(595, 20);
            this.labelTrackingTX.Name = "labelTrackingTX";
            this.labelTrackingTX.Size = new System.Drawing.Size(19, 13);
            this.labelTrackingTX.TabIndex = 7;
            this.labelTrackingTX.Text = "Tx";
            // 
            // labelTrackingTY
            // 
            this.labelTrackingTY.AutoSize = true;
            this.labelTrackingTY.Location = new System.Drawing.Point(595, 45);
            this.labelTrackingTY.Name = "labelTrackingTY";
            this.labelTrackingTY.Size = new System.Drawing.Size(19, 13);
            this.labelTrackingTY.TabIndex = 8;
            this.labelTrackingTY.Text = "Ty";
            // 
            // labelTrackingCX
            // 
            this.labelTrackingCX.AutoSize = true;
            this.labelTrackingCX.Location = new System.Drawing.Point(706, 21);
            this.labelTrackingCX.Name = "labelTrackingCX";
            this.labelTrackingCX.Size = new System.Drawing.Size(19, 13);
            this.labelTrackingCX.TabIndex = 10;
            this.labelTrackingCX.Text = "Cx";
            // 
            // labelTrackingCY
            // 
            this.labelTrackingCY.AutoSize = true;
            this.labelTrackingCY.Location = new System.Drawing.Point(706, 45);
            this.labelTrackingCY.Name = "labelTrackingCY";
            this.labelTrackingCY.Size = new System.Drawing.Size(19, 13);
            this.labelTrackingCY.TabIndex = 11;
            this.labelTrackingCY.Text = "Cy";
            // 
            // labelTrackingAngle
            // 
            this.labelTrackingAngle.AutoSize = true;
            this.labelTrackingAngle.Location = new System.Drawing.Point(815, 31);
            this.labelTrackingAngle.Name = "labelTrackingAngle";
            this.labelTrackingAngle.Size = new System.Drawing.Size(34, 13);
            this.labelTrackingAngle.TabIndex = 13;
            this.labelTrackingAngle.Text = "Angle";
            // 
            // labelBlockStatus
            // 
            this.labelBlockStatus.AutoSize = true;
            this.labelBlockStatus.Location = new System.Drawing.Point(466, 31);
            this.labelBlockStatus.Name = "labelBlockStatus";
            this.labelBlockStatus.Size = new System.Drawing.Size(67, 13);
            this.labelBlockStatus.TabIndex = 17;
            this.labelBlockStatus.Text = "Block Status";
            // 
            // groupBoxTrackingRescan
            // 
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingAutomatic);
            this.groupBoxTrackingRescan.Controls.Add(this.textBoxTrackingAngle);
            this.groupBoxTrackingRescan.Controls.Add(this.buttonTrackingRandom);
            this.groupBoxTrackingRescan.Controls.Add(this.checkBoxBlockRescanAuto);
            this.groupBoxTrackingRescan.Controls.Add(this.labelBlockStatus);
            this.groupBoxTrackingRescan.Controls.Add(this.buttonTrackingApply);
            this.groupBoxTrackingRescan.Controls.Add(this.buttonTrackingInit);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingAngle);
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingCY);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingCY);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingCX);
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingCX);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingTY);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingTX);
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingTY);
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingTX);
            this.groupBoxTrackingRescan.Controls.Add(this.labelTrackingBlockIndex);
            this.groupBoxTrackingRescan.Controls.Add(this.numericUpDownTrackingBlockIndex);
            this.groupBoxTrackingRescan.Controls.Add(this.radioButtonTrackingBlockBad);
            this.groupBoxTrackingRescan.Controls.Add(this.radioButtonTrackingBlockGood);
            this.groupBoxTrackingRescan.Controls.Add(this.buttonTrackingSet);
            this.groupBoxTrackingRescan.Location = new System.Drawing.Point(6, 675);
            this.groupBoxTrackingRescan.Name = "groupBoxTrackingRescan";
            this.groupBoxTrackingRescan.Size = new System.Drawing.Size(1009, 68);
            this.groupBoxTrackingRescan.TabIndex = 9;
            this.groupBoxTrackingRescan.TabStop = false;
            this.groupBoxTrackingRescan.Text = "Tracking Rescan";
            // 
            // numericUpDownTrackingAutomatic
            // 
            this.numericUpDownTrackingAutomatic.Location = new System.Drawing.Point(86, 29);
            this.numericUpDownTrackingAutomatic.Name = "numericUpDownTrackingAutomatic";
            this.numericUpDownTrackingAutomatic.Size = new System.Drawing.Size(79, 20);
            this.numericUpDownTrackingAutomatic.TabIndex = 21;
            this.numericUpDownTrackingAutomatic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownTrackingAutomatic.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // textBoxTrackingAngle
            // 
            this.textBoxTrackingAngle.Location = new System.Drawing.Point(853, 28);
            this.textBoxTrackingAngle.Name = "textBoxTrackingAngle";
            this.textBoxTrackingAngle.Size = new System.Drawing.Size(77, 20);
            this.textBoxTrackingAngle.TabIndex = 20;
            this.textBoxTrackingAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelSpiDiagData
            // 
            this.labelSpiDiagData.Location = new System.Drawing.Point(7, 32);
            this.labelSpiDiagData.Name = "labelSpiDiagData";
            this.labelSpiDiagData.Size = new System.Drawing.Size(96, 23);
            this.labelSpiDiagData.TabIndex = 0;
            this.labelSpiDiagData.Text = "Data";
            // 
            // buttonSaveSpiDiagData
            // 
            this.buttonSaveSpiDiagData.Location = new System.Drawing.Point(217, 27);
            this.buttonSaveSpiDiagData.Name = "buttonSaveSpiDiagData";
            this.buttonSaveSpiDiagData.Size = new System.Drawing.Size(60, 23);
            this.buttonSaveSpiDiagData.TabIndex = 3;
            this.buttonSaveSpiDiagData.Text = "Save";
            this.buttonSaveSpiDiagData.UseVisualStyleBackColor = true;
            this.buttonSaveSpiDiagData.Click += new System.EventHandler(this.buttonSaveSpiDiagData_Click);
            // 
            // groupBoxSPIDiag
            // 
            this.groupBoxSPIDiag.Controls.Add(this.buttonSaveSpiDiagData);
            this.groupBoxSPIDiag.Controls.Add(this.numericUpDownSpiDiagData);
            this.groupBoxSPIDiag.Controls.Add(this.labelSpiDiagData);
            this.groupBoxSPIDiag.Controls.Add(this.buttonSetSpiDiagData);
            this.groupBoxSPIDiag.Location = new System.Drawing.Point(434, 612);
            this.groupBoxSPIDiag.Name = "groupBoxSPIDiag";
            this.groupBoxSPIDiag.Size = new System.Drawing.Size(289, 61);
            this.groupBoxSPIDiag.TabIndex = 3;
            this.groupBoxSPIDiag.TabStop = false;
            this.groupBoxSPIDiag.Text = "SPI Diagnostic";
            // 
            // FormMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1018, 743);
            this.Controls.Add(this.groupBoxTrackingRescan);
            this.Controls.Add(this.groupBoxSwitchTableOCT);
            this.Controls.Add(this.groupBoxGalvoLeadInOutOCT);
            this.Controls.Add(this.groupBoxReadWriteRegMem);
            this.Controls.Add(this.groupBoxSPIDiag);
            this.Controls.Add(this.groupBoxLSLO);
            this.Controls.Add(this.groupBoxOCT);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zenlelio Demo";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.groupBoxLSLO.ResumeLayout(false);
            this.groupBoxLSLO.PerformLayout();
            this.groupBoxTracking.ResumeLayout(false);
            this.groupBoxGalvoLeadInOutLSLO.ResumeLayout(false);
            this.groupBoxFrameLSLO.ResumeLayout(false);
            this.groupBoxGalvoTableLSLO.ResumeLayout(false);
            this.groupBoxAcqLSLO.ResumeLayout(false);
            this.groupBoxAcqLSLO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapCountLSLO)).EndInit();
            this.groupBoxOCT.ResumeLayout(false);
            this.groupBoxOCT.PerformLayout();
            this.groupBoxGalvoTableOCT.ResumeLayout(false);
            this.groupBoxAcqOCT.ResumeLayout(false);
            this.groupBoxAcqOCT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnapCountOCT)).EndInit();
            this.groupBoxReconstructionParametersOCT.ResumeLayout(false);
            this.groupBoxFrameOCT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameHeightOCT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameNumberOCT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTableDelayOCT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndexOCT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingBlockIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingTX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingTY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingCX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingCY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpiDiagData)).EndInit();
            this.groupBoxReadWriteRegMem.ResumeLayout(false);
            this.groupBoxGalvoLeadInOutOCT.ResumeLayout(false);
            this.groupBoxSwitchTableOCT.ResumeLayout(false);
            this.groupBoxSwitchTableOCT.PerformLayout();
            this.groupBoxTrackingRescan.ResumeLayout(false);
            this.groupBoxTrackingRescan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackingAutomatic)).EndInit();
            this.groupBoxSPIDiag.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Main()

        /// <summary>
        /// WinForms and its modal dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Runs the message loop until the form closes; Load and Closing do all the Frodo setup
            // and teardown.
            Application.Run(new FormMain());
        }

        #endregion

        #region OCT Callback functions

        /// <summary>
        /// Handles each OCT transfer. Trash frames are ignored, so curFrameIndexOCT keeps pointing
        /// at the last good frame. Inversion changes the frame buffer before the repaint is queued,
        /// so the display, and any save made afterwards, see the inverted pixels.
        /// </summary>
        void OnXferCallbackOCT(ref XferCallbackInfoOCT info)
        {
            if( info.IsTrash() )
                return;

            // Written in the callback's context and read during painting; the paint uses whatever
            // value is current when it runs, which may be a later frame than the one queued here.
            curFrameIndexOCT = info.GetFrameIndex();

            if(formDisplayOCT.Inverse)
                InverseFrameOCT(info.GetFrameIndex());

            // BeginInvoke queues the update and returns at once, so the callback does not wait for
            // the repaint.
            this.BeginInvoke(UpdateFrameDelegateOCT, new object[]{info.GetFrameIndex(), info.GetSliceIndex()});
        }

        /// <summary>
        /// UI-thread half of an OCT frame: shows the counter stamp and refreshes statistics only
        /// when the stamp read succeeds, then forces an immediate repaint with Invalidate followed
        /// by Update instead of waiting for a queued paint.
        /// </summary>
        private void UpdateFrameOCT(int frameIndex, int sliceIndex)
        {
            UInt32 counterStamp = 0;
            if( Frodo.OCT.GetFrameCounterStamp(frameIndex, ref counterStamp) )
            {
                textBoxFrameCounterStampOCT.Text = counterStamp.ToString();
                UpdateAcqStatisticsOCT(sliceIndex);
            }

            panelOCT.Invalidate(false);
            panelOCT.Update();
        }

        /// <summary>
        /// Handles each LSLO transfer; tracking and inversion exclude each other, so while tracking
        /// is active the frame is never inverted, whatever the display option says.
        /// </summary>
        void OnXferCallbackLSLO(ref XferCallbackInfoLSLO info)
        {
            if( info.IsTrash() )
                return;

            curFrameIndexLSLO = info.GetFrameIndex();

            if( info.IsTrackingActive() )
            {
                // A fresh info structure is filled by the LSLO channel for this frame's table and
                // block, and TrackEyeLSLO then overwrites its fields from m_trackingBlockInfo
                // before sending it back.
                FrodoLSLO.TrackingBlockInfo trackingBlockInfo = new FrodoLSLO.TrackingBlockInfo();
                if( Frodo.LSLO.GetTrackingBlockInfo(info.GetTableIndex(), info.GetBlockIndex(), ref trackingBlockInfo) )
                {
                    TrackEyeLSLO( info.GetTableIndex(), info.GetBlockIndex(), trackingBlockInfo, info.GetFrameIndex() );
                }
            }
            else if( formDisplayLSLO.Inverse )
                InverseFrameLSLO(info.GetFrameIndex());

            // As on the OCT side, only the indices go to the UI thread; statistics and painting
            // happen there.
            this.BeginInvoke(UpdateFrameDelegateLSLO, new object[]{info.GetFrameIndex(), info.GetSliceIndex()});
        }

        private void UpdateFrameLSLO(int frameIndex, int sliceIndex)
        {
            UInt32 counterStamp = 0;
            // The counter stamp and statistics update only when the stamp can be read; the repaint
            // below happens either way.
            if( Frodo.LSLO.GetFrameCounterStamp(frameIndex, ref counterStamp) )
            {
                textBoxFrameCounterStampLSLO.Text = counterStamp.ToString();
                UpdateAcqStatisticsLSLO(sliceIndex);
            }

            panelLSLO.Invalidate(false);
            panelLSLO.Update();

            // Only the LSLO side: refreshing the OCT side on every LSLO frame would undo the user's
            // OCT edits (frame height and number, table index) while the LSLO runs.
            UpdateUILSLO();
        }

        /// <summary>
        /// Runs on the UI thread by way of OnAcqCallbackOCT. The flags are checked independently,
        /// so one event can add several lines, one per flag that is set.
        /// </summary>
        void AcqCallbackOCT(AcqCallbackInfoOCT info)
        {
            if (info.IsNoPixelClk())
                AddMessageOCT("No pixel clock");
            if (info.IsExternalTriggerIgnored())
                AddMessageOCT("External trigger ignored");
            if (info.IsDataOverflow())
                AddMessageOCT("Data Overflow");
            if (info.IsFrameLost())
                AddMessageOCT("Frame Lost");
        }

        /// <summary>
        /// Touches no controls; it only forwards the info to AcqCallbackOCT through BeginInvoke so
        /// the message list is changed on the UI thread.
        /// </summary>
        void OnAcqCallbackOCT(ref AcqCallbackInfoOCT info)
        {
            this.BeginInvoke(AcqCallbackDelegateOCT, new object[] { info });
        }

        #endregion

        #region LSLO Callback functions

        /// <summary>
        /// LSLO version of the event decoder, adding a timestamped line to the LSLO list for each
        /// flag that is set.
        /// </summary>
        void AcqCallbackLSLO(AcqCallbackInfoLSLO info)
        {
            if (info.IsNoPixelClk())
                AddMessageLSLO("No pixel clock");
            if (info.IsExternalTriggerIgnored())
                AddMessageLSLO("External trigger ignored");
            if (info.IsDataOverflow())
                AddMessageLSLO("Data Overflow");
            if (info.IsFrameLost())
                AddMessageLSLO("Frame Lost");
        }

        /// <summary>
        /// Forwards LSLO acquisition events to the UI thread exactly as OnAcqCallbackOCT does.
        /// </summary>
        void OnAcqCallbackLSLO(ref AcqCallbackInfoLSLO info)
        {
            this.BeginInvoke(AcqCallbackDelegateLSLO, new object[] { info });
        }

        #endregion

        #region OCT Buttons

        /// <summary>
        /// Starts continuous OCT acquisition. UpdateUI runs only when Acquire succeeds, so after a
        /// failure the buttons stay as they were.
        /// </summary>
        private void buttonAcquireOCT_Click(object sender, System.EventArgs e)
        {
            //
            // Check camera detection
            //
            if (!Frodo.OCT.IsCameraDetected())
            {
                MessageBox.Show("Camera 'OCT' has not been detected!", "Frodo Error");
                return;
            }

            //
            // Start continuous acquisition
            //
            ClearMessageOCT();
            // The message list is cleared just before the start, so it shows only events from this
            // run.
            if( !Frodo.OCT.Acquire() )
            {
                MessageBox.Show("Unable to start acquiring frames!", "Frodo Error");
                return;
            }

            UpdateUI();
        }

        /// <summary>
        /// Acquires the number of OCT frames in the snap box. While LSLO tracking is active, the
        /// LSLO camera must also be detected. Without tracking, a modal FormAbort waits for the
        /// acquisition; with tracking, the handler returns while the acquisition is still running.
        /// </summary>
        private void buttonSnapOCT_Click(object sender, System.EventArgs e)
        {
            //
            // Check camera detection
            //
            if (!Frodo.OCT.IsCameraDetected())
            {
                MessageBox.Show("Camera 'OCT' has not been detected!", "Frodo Error");
                return;
            }
            if ( Frodo.LSLO.IsTrackingActive() && !Frodo.LSLO.IsCameraDetected() )
            {
                MessageBox.Show("Camera 'LSLO' has not been detected!", "Frodo Error");
                return;
            }

            //
            // Acquire number of frame(s)
            //
            UInt32 frameCount = System.Convert.ToUInt32(numericUpDownSnapCountOCT.Value);
            // The galvo table's execution count is set to the same number as the frames requested,
            // and this must succeed before Acquire is called.
            if( !Frodo.OCT.SetGalvoTableNumExecutions(frameCount) )
            {
                MessageBox.Show("Unable to set number of executions for galvo table!", "Frodo Error");
                return;
            }

            ClearMessageOCT();
            if( !Frodo.OCT.Acquire(frameCount))
            {
                MessageBox.Show("Unable to start acquiring 'OCT' frames!", "Frodo Error");
                return;
            }

            //
            // Wait for acquisition to be done
            //
            if( !Frodo.LSLO.IsTrackingActive() )
            {
                // Called before the modal wait so that Freeze is enabled and Acquire and Snap are
                // disabled while frames arrive.
                UpdateUI();

                FormAbort formAbort = new FormAbort(ref Frodo.OCT);
                // Any result other than OK, such as closing the dialog, aborts the OCT
                // acquisition.
                if (formAbort.ShowDialog(this) != DialogResult.OK)
                {
                    //
                    // Stop the OCT acquisition
                    //
                    Frodo.OCT.Abort();
                }
            }

            // Runs after the wait ends, or at once in the tracking case, to bring the buttons up
            // to date.
            UpdateUI();
        }

        /// <summary>
        /// Asks OCT to stop continuous acquisition, then uses FormAbort to wait for it to finish; a
        /// result other than OK forces Abort. If Freeze fails, no wait happens.
        /// </summary>
        private void buttonFreezeOCT_Click(object sender, System.EventArgs e)
        {
            //
            // Stop continuous acquisition
            //
            if ( !Frodo.OCT.Freeze() )
                MessageBox.Show("Unable to stop acquiring frames!", "Frodo Error");
            else
            {
                FormAbort formAbort = new FormAbort(ref Frodo.OCT);
                if (formAbort.ShowDialog(this) != DialogResult.OK)
                {
                    //
                    // Stop the OCT acquisition
                    //
                    Frodo.OCT.Abort();
                }
            }

            UpdateUI();
        }

        #endregion

        #region LSLO Buttons

        /// <summary>
        /// Starts continuous LSLO acquisition after checking for the camera, clearing the LSLO
        /// messages first.
        /// </summary>
        private void buttonAcquireLSLO_Click(object sender, System.EventArgs e)
        {
            //
            // Check camera detection
            //
            if (!Frodo.LSLO.IsCameraDetected())
            {
                MessageBox.Show("Camera 'LSLO' has not been detected!", "Frodo Error");
                return;
            }

            //
            // Start continuous acquisition
            //
            ClearMessageLSLO();
            if (!Frodo.LSLO.Acquire())
            {
                MessageBox.Show("Unable to start acquiring frames!", "Frodo Error");
                return;
            }

            UpdateUI();
        }

        /// <summary>
        /// LSLO snap: the same steps as the OCT snap, but only the LSLO camera is checked, and the
        /// tracking state tested is the LSLO channel's own.
        /// </summary>
        private void buttonSnapLSLO_Click(object sender, System.EventArgs e)
        {
            //
            // Check camera detection
            //
            if (!Frodo.LSLO.IsCameraDetected())
            {
                MessageBox.Show("Camera 'LSLO' has not been detected!", "Frodo Error");
                return;
            }

            //
            // Acquire number of frame(s)
            //
            UInt32 frameCount = System.Convert.ToUInt32(numericUpDownSnapCountLSLO.Value);
            // Execution count equals the requested frame count; e.g. a snap count of 5 sets 5
            // executions before Acquire(5).
            if( !Frodo.LSLO.SetGalvoTableNumExecutions(frameCount) )
            {
                MessageBox.Show("Unable to set number of executions for galvo table!", "Frodo Error");
                return;
            }

            ClearMessageLSLO();
            if( !Frodo.LSLO.Acquire(frameCount))
            {
                MessageBox.Show("Unable to start acquiring frames!", "Frodo Error");
                return;
            }

            //
            // Wait for acquisition to be done
            //
            if( !Frodo.LSLO.IsTrackingActive() )
            {
                UpdateUI();

                FormAbort formAbort = new FormAbort(ref Frodo.LSLO);
                if (formAbort.ShowDialog(this) != DialogResult.OK)
                {
                    //
                    // Stop the LSLO acquisition
                    //
                    Frodo.LSLO.Abort();
                }
            }

            UpdateUI();
        }

        /// <summary>
        /// Stops continuous LSLO acquisition and waits through FormAbort, forcing Abort when the
        /// dialog does not return OK.
        /// </summary>
        private void buttonFreezeLSLO_Click(object sender, System.EventArgs e)
        {
            //
            // Stop continuous acquisition
            //
            if ( !Frodo.LSLO.Freeze() )
                MessageBox.Show("Unable to stop acquiring frames!", "Frodo Error");
            else
            {
                FormAbort formAbort = new FormAbort(ref Frodo.LSLO);
                if (formAbort.ShowDialog(this) != DialogResult.OK)
                {
                    //
                    // Stop the LSLO acquisition
                    //
                    Frodo.LSLO.Abort();
                }
            }

            UpdateUI();
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Refreshes the controls that depend on the whole Frodo object, then each channel's
        /// controls; it dereferences Frodo, so it may only run after Load has created it.
        /// </summary>
        public void UpdateUI()
        {
            buttonSetSpiDiagData.Enabled = Frodo.IsInit;
            numericUpDownSpiDiagData.Enabled = Frodo.IsInit;
            buttonSaveSpiDiagData.Enabled = Frodo.IsInit;
            buttonOpenReadWriteRegMem.Enabled = Frodo.IsInit;

            UpdateUIOCT();
            UpdateUILSLO();
        }

        private void ClearMessageOCT()
        {
            listBoxMessageOCT.Items.Clear();
        }

        /// <summary>
        /// Adds the current local time in dateTimeFormat in front of the message; the list only
        /// grows until the next Acquire or Snap clears it.
        /// </summary>
        private void AddMessageOCT(String msg)
        {
            string dateTimeStr = DateTime.Now.ToString(dateTimeFormat);
            listBoxMessageOCT.Items.Add( dateTimeStr + " => " + msg );
        }

        /// <summary>
        /// Shows the frame count, with the slice index after it as "count : slice". With one frame
        /// or none, only the count is shown and the rate and periods read N/A. The raw periods are
        /// divided by 1000 before being labelled ms: PeriodMin 33333 shows as 33.33 ms, and "00.00"
        /// pads 5.5 to 05.50.
        /// </summary>
        private void UpdateAcqStatisticsOCT(int sliceIndex)
        {
            AcqStatistics stats = new AcqStatistics();
            Frodo.OCT.GetAcqStatistics(ref stats);
            UInt32 frameCount = stats.FrameCount;

            if (frameCount > 1)
            {
                float frameRate = stats.FrameRate;
                float periodMin = stats.PeriodMin / 1000.0f;
                float periodMax = stats.PeriodMax / 1000.0f;

                textBoxFrameCountOCT.Text = frameCount.ToString() + " : " + sliceIndex.ToString();
                textBoxFrameRateOCT.Text = frameRate.ToString("00.00") + " fps";
                textBoxPeriodMinOCT.Text = periodMin.ToString("00.00") + " ms";
                textBoxPeriodMaxOCT.Text = periodMax.ToString("00.00") + " ms";
            }
            else
            {
                textBoxFrameCountOCT.Text = frameCount.ToString();
                textBoxFrameRateOCT.Text = "N/A";
                textBoxPeriodMinOCT.Text = "N/A";
                textBoxPeriodMaxOCT.Text = "N/A";
            }
        }

        /// <summary>
        /// LSLO twin of UpdateAcqStatisticsOCT, with the same count threshold, scaling and formats.
        /// </summary>
        private void UpdateAcqStatisticsLSLO(int sliceIndex)
        {
            AcqStatistics stats = new AcqStatistics();
            Frodo.LSLO.GetAcqStatistics(ref stats);
            UInt32 frameCount = stats.FrameCount;

            if( frameCount > 1 )
            {
                float frameRate = stats.FrameRate;
                float periodMin = stats.PeriodMin / 1000.0f;
                float periodMax = stats.PeriodMax / 1000.0f;

                textBoxFrameCountLSLO.Text = frameCount.ToString() + " : " + sliceIndex.ToString();
                textBoxFrameRateLSLO.Text = frameRate.ToString("00.00") + " fps";
                textBoxPeriodMinLSLO.Text = periodMin.ToString("00.00") + " ms";
                textBoxPeriodMaxLSLO.Text = periodMax.ToString("00.00") + " ms";
            }
            else
            {
                textBoxFrameCountLSLO.Text = frameCount.ToString();
                textBoxFrameRateLSLO.Text = "N/A";
                textBoxPeriodMinLSLO.Text = "N/A";
                textBoxPeriodMaxLSLO.Text = "N/A";
            }
        }

        /// <summary>
        /// Recomputes the scroll ranges, button states and geometry boxes for OCT. When the channel
        /// is not initialized, every queried value stays 0 and the dependent controls are hidden or
        /// disabled.
        /// </summary>
        void UpdateUIOCT()
        {
            UInt32 galvoTableActive = 0;
            UInt32 galvoTableNumber = 0;
            UInt32 frameSliceNumber = 0;
            UInt32 trackingBlockNumber = 0;
            int frameWidth = 0;
            int frameHeight = 0;
            int frameNumber = 0;

            if (Frodo.OCT.IsInit)
            {
                Frodo.OCT.GetGalvoTableActive(ref galvoTableActive);
                Frodo.OCT.GetGalvoTableNumber(ref galvoTableNumber);
                Frodo.OCT.GetFrameWidth(ref frameWidth);
                Frodo.OCT.GetFrameHeight(ref frameHeight);
                Frodo.OCT.GetFrameNumber(ref frameNumber);
                Frodo.OCT.GetGalvoTableSliceNumber(galvoTableActive, ref frameSliceNumber);
                // The block count of the active table sets the upper limit of the tracking block
                // index box below.
                Frodo.OCT.GetGalvoTableBlockNumber(galvoTableActive, ref trackingBlockNumber);
            }

            // LargeChange equals the panel size, so one page step moves the view by one panel
            // width or height.
            hScrollBarOCT.Minimum = 0;
            hScrollBarOCT.Maximum = frameWidth - 1;
            hScrollBarOCT.LargeChange = panelOCT.Width;
            hScrollBarOCT.Enabled = true;
            hScrollBarOCT.Visible = Frodo.OCT.IsInit && !formDisplayOCT.FitToWindow;

            vScrollBarOCT.Minimum = 0;
            vScrollBarOCT.Maximum = frameHeight - 1;
            vScrollBarOCT.LargeChange = panelOCT.Height;
            vScrollBarOCT.Enabled = true;
            vScrollBarOCT.Visible = Frodo.OCT.IsInit && !formDisplayOCT.FitToWindow;

            // Either rotation flag swaps width and height on screen, so the scroll ranges are
            // swapped to match. The LSLO side tests for equality instead, so there a combined
            // value of 3 does not swap.
            if( (formDisplayOCT.BltOptions & BLT_ROTATE_90) != 0 || (formDisplayOCT.BltOptions & BLT_ROTATE_270) != 0 )
            {
                hScrollBarOCT.Maximum = frameHeight - 1;
                vScrollBarOCT.Maximum = frameWidth - 1;
            }

            panelOCT.Visible = Frodo.OCT.IsInit;

            buttonAcquireOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring();
            buttonSnapOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring();
            buttonFreezeOCT.Enabled = Frodo.OCT.IsInit && Frodo.OCT.IsAcquiring();
            // The OCT snap count is locked while LSLO tracking is active, as well as during
            // acquisition.
            numericUpDownSnapCountOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring() && !Frodo.LSLO.IsTrackingActive();
            buttonSetupGalvoParametersOCT.Enabled = Frodo.OCT.IsInit;
            buttonSetupReconstructionParametersOCT.Enabled = Frodo.OCT.IsInit;

            // Double buffering follows the overlay option, so it is on only while overlay text and
            // lines are drawn.
            panelOCT.DoubleBuffering = formDisplayOCT.Overlay;

            buttonSaveFrameOCT.Enabled = Frodo.OCT.IsInit;
            numericUpDownFrameHeightOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring();
            numericUpDownFrameNumberOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring();

            // Writing these Values raises their ValueChanged handlers, which enable Apply; the
            // line that disables Apply after this block has to stay after these writes.
            if (Frodo.OCT.IsInit)
            {
                numericUpDownFrameHeightOCT.Value = System.Convert.ToDecimal(frameHeight);
                numericUpDownFrameNumberOCT.Value = System.Convert.ToDecimal(frameNumber);
                // The index range is 0 to count−1, with 0 tables treated like one: 4 tables allow
                // 0..3. Maximum is set before Value because NumericUpDown rejects a Value outside
                // its range.
                numericUpDownTableIndexOCT.Maximum = System.Convert.ToDecimal(galvoTableNumber >= 1 ? galvoTableNumber - 1 : 0);
                numericUpDownTableIndexOCT.Value = System.Convert.ToDecimal(galvoTableActive);

                // Same count−1 rule for tracking blocks, so the index box cannot go past the last
                // block of the OCT active table.
                numericUpDownTrackingBlockIndex.Maximum = System.Convert.ToDecimal(trackingBlockNumber >= 1 ? trackingBlockNumber - 1 : 0);
            }

            // Cancels the Apply enabling caused by the Value writes above, so Apply lights up only
            // after a user edit.
            buttonFrameHeightWidthApplyOCT.Enabled = false;

            checkBoxEnableOCT.Enabled = Frodo.IsInit;
            buttonSetupGalvoLeadInOutOCT.Enabled = Frodo.OCT.IsInit && !Frodo.OCT.IsAcquiring();

            // While the timer runs, the manual index, delay and switch button are locked; the
            // checkbox stays enabled so automatic switching can be turned off.
            buttonSwitchTableOCT.Enabled = Frodo.OCT.IsInit && !timerOCT.Enabled;
            numericUpDownSwitchTableDelayOCT.Enabled = Frodo.OCT.IsInit && !timerOCT.Enabled;
            numericUpDownTableIndexOCT.Enabled = Frodo.OCT.IsInit && !timerOCT.Enabled;
            checkBoxSwitchTableOCT.Enabled = Frodo.OCT.IsInit;

            // The rescan percentage can be edited only while automatic rescan is checked.
            numericUpDownTrackingAutomatic.Enabled = checkBoxBlockRescanAuto.Checked;
        }

        private void ClearMessageLSLO()
        {
            listBoxMessageLSLO.Items.Clear();
        }

        private void AddMessageLSLO(String msg)
        {
            string dateTimeStr = DateTime.Now.ToString(dateTimeFormat);
            listBoxMessageLSLO.Items.Add( dateTimeStr + " => " + msg );
        }

        /// <summary>
        /// LSLO version of the control refresh, which reads only width and height. The tracking
        /// setup button needs both channels initialized, tracking available and LSLO not acquiring;
        /// the rescan editor controls need LSLO initialized with tracking active.
        /// </summary>
        void UpdateUILSLO()
        {
            int frameWidth = 0;
            int frameHeight = 0;

            if (Frodo.LSLO.IsInit)
            {
                Frodo.LSLO.GetFrameWidth(ref frameWidth);
                Frodo.LSLO.GetFrameHeight(ref frameHeight);
            }

            hScrollBarLSLO.Minimum = 0;
            hScrollBarLSLO.Maximum = frameWidth - 1;
            hScrollBarLSLO.LargeChange = panelLSLO.Width;
            hScrollBarLSLO.Enabled = true;
            hScrollBarLSLO.Visible = Frodo.LSLO.IsInit && !formDisplayLSLO.FitToWindow;

            vScrollBarLSLO.Minimum = 0;
            vScrollBarLSLO.Maximum = frameHeight - 1;
            vScrollBarLSLO.LargeChange = panelLSLO.Height;
            vScrollBarLSLO.Enabled = true;
            vScrollBarLSLO.Visible = Frodo.LSLO.IsInit && !formDisplayLSLO.FitToWindow;

            if( formDisplayLSLO.BltOptions == BLT_ROTATE_90 || formDisplayLSLO.BltOptions == BLT_ROTATE_270 )
            {
                hScrollBarLSLO.Maximum = frameHeight - 1;
                vScrollBarLSLO.Maximum = frameWidth - 1;
            }

            panelLSLO.Visible = Frodo.LSLO.IsInit;

            buttonAcquireLSLO.Enabled = Frodo.LSLO.IsInit && !Frodo.LSLO.IsAcquiring();
            buttonFreezeLSLO.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsAcquiring();
            buttonSnapLSLO.Enabled = Frodo.LSLO.IsInit && !Frodo.LSLO.IsAcquiring();
            numericUpDownSnapCountLSLO.Enabled = Frodo.LSLO.IsInit && !Frodo.LSLO.IsAcquiring() && !Frodo.LSLO.IsTrackingActive();
            buttonSetupGalvoParametersLSLO.Enabled = Frodo.LSLO.IsInit;

            panelLSLO.DoubleBuffering = formDisplayLSLO.Overlay;
            buttonSaveFrameLSLO.Enabled = Frodo.LSLO.IsInit;

            checkBoxEnableLSLO.Enabled = Frodo.IsInit;
            buttonSetupGalvoLeadInOutLSLO.Enabled = Frodo.LSLO.IsInit && !Frodo.LSLO.IsAcquiring();

            //
            // Tracking
            //
            buttonSetupTracking.Enabled = Frodo.OCT.IsInit && Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingAvailable() && !Frodo.LSLO.IsAcquiring();

            checkBoxBlockRescanAuto.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            buttonTrackingInit.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            buttonTrackingRandom.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            numericUpDownTrackingBlockIndex.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            radioButtonTrackingBlockGood.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            radioButtonTrackingBlockBad.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            numericUpDownTrackingCX.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            numericUpDownTrackingCY.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            numericUpDownTrackingTX.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            numericUpDownTrackingTY.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            textBoxTrackingAngle.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            buttonTrackingSet.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
            buttonTrackingApply.Enabled = Frodo.LSLO.IsInit && Frodo.LSLO.IsTrackingActive();
        }

        /// <summary>
        /// The interval is read from the delay box only when the box is checked; since UpdateUI
        /// locks the delay box while the timer runs, a new delay takes effect on the next check.
        /// Example: 2000 ms moves to the next table every two seconds.
        /// </summary>
        private void checkBoxSwitchTableOCT_CheckedChanged(object sender, System.EventArgs e)
        {
            if( checkBoxSwitchTableOCT.Checked )
            {
                timerOCT.Interval = System.Convert.ToInt32(numericUpDownSwitchTableDelayOCT.Value);
                timerOCT.Enabled = true;
            }
            else
            {
                timerOCT.Enabled = false;
            }

            UpdateUI();
        }

        /// <summary>
        /// Serves both the switch button and every timer tick. With the timer running, it steps
        /// forward from galvoTableIndexOCT and wraps: with 3 tables, index 2 becomes 3, which is
        /// not below 3, so it becomes 0. Otherwise the index comes from the index box. If the table
        /// count cannot be read, the tick does nothing.
        /// </summary>
        private void buttonSwitchTableOCT_Click(object sender, System.EventArgs e)
        {
            UInt32 tableIndex;
            if( timerOCT.Enabled )
            {
                UInt32 galvoTableNumber = 0;
                if( !Frodo.OCT.GetGalvoTableNumber(ref galvoTableNumber) )
                    return;

                tableIndex = galvoTableIndexOCT + 1;
                if( tableIndex >= galvoTableNumber )
                    tableIndex = 0;
            }
            else
            {
                tableIndex = System.Convert.ToUInt32(numericUpDownTableIndexOCT.Value);
            }
            // UpdateUI after activation writes the active index back into the index box.
            ActivateTableOCT(tableIndex);

            UpdateUI();
        }

        /// <summary>
        /// Activates the table and records the index in galvoTableIndexOCT whether or not
        /// activation succeeded; the failure message uses the index as its caption.
        /// </summary>
        private void ActivateTableOCT(UInt32 tableIndex)
        {
            if( !Frodo.OCT.SetGalvoTableActive(tableIndex) )
                MessageBox.Show("Unable to activate galvo table", tableIndex.ToString());

            galvoTableIndexOCT = tableIndex;
        }

        /// <summary>
        /// Paints the current OCT frame into panelOCT. The source offset comes from the scroll bars
        /// (swapped when rotated), and in fit mode a smaller rectangle with the frame's aspect
        /// ratio is computed. The frame is drawn with BitBlt or StretchBlt, any uncovered strip is
        /// filled black, and when the overlay is on the transform is set so that drawing in frame
        /// coordinates lines up with the image.
        /// </summary>
        private void DrawFrameOCT(Graphics graphic)
        {
            try
            {
                if (!Frodo.OCT.IsInit)
                    return;

                int frameWidth = 0;
                if( !Frodo.OCT.GetFrameWidth(ref frameWidth) )
                    return;

                int frameHeight = 0;
                if( !Frodo.OCT.GetFrameHeight(ref frameHeight) )
                    return;

                int panelWidth = panelOCT.Width;
                int panelHeight = panelOCT.Height;

                int frameX;
                int frameY;
                float ratioX = 1.0f;
                float ratioY = 1.0f;

                frameX = hScrollBarOCT.Value;
                frameY = vScrollBarOCT.Value;

                float angle = 0;
                
                if( (formDisplayOCT.BltOptions & BLT_ROTATE_90) != 0 || (formDisplayOCT.BltOptions & BLT_ROTATE_270) != 0 )
                {
                    // When rotated, the horizontal bar scrolls along the frame's height, so the
                    // two bar values are swapped to give frame X and Y.
                    frameX = vScrollBarOCT.Value;
                    frameY = hScrollBarOCT.Value;

                    if( formDisplayOCT.FitToWindow )
                    {
                        // A rotated frame appears frameHeight wide and frameWidth tall; the
                        // cross-multiplied test picks the limiting side. Example: panel 464×368
                        // and frame 1000×200: 464*1000 is not below 368*200, so panelWidth =
                        // 368*200/1000 = 73, giving a 73×368 area.
                        if( panelWidth * frameWidth < panelHeight * frameHeight )
                        {
                            panelHeight = panelWidth * frameWidth / frameHeight;
                        }
                        else
                        {
                            panelWidth = panelHeight * frameHeight / frameWidth;
                        }

                        // Panel pixels per frame unit along each displayed axis, used later to
                        // scale the overlay to match the stretched image.
                        ratioX = Convert.ToSingle(panelWidth) / frameHeight;
                        ratioY = Convert.ToSingle(panelHeight) / frameWidth;
                    }

                    // The overlay angle matches the rotation flag; when both flags are set, the 90
                    // case wins.
                    angle = (formDisplayOCT.BltOptions & BLT_ROTATE_90) != 0 ? -90.0f : -270.0f;
                }
                else
                {
                    if( formDisplayOCT.FitToWindow )
                    {
                        // Unrotated fit example: panel 464×368 and frame 1024×512: 464*512=237568
                        // is below 368*1024=376832, so panelHeight = 464*512/1024 = 232, and both
                        // ratios come to about 0.453.
                        if( panelWidth * frameHeight < panelHeight * frameWidth )
                        {
                            panelHeight = panelWidth * frameHeight / frameWidth;
                        }
                        else
                        {
                            panelWidth = panelHeight * frameWidth / frameHeight;
                        }

                        ratioX = Convert.ToSingle(panelWidth) / frameWidth;
                        ratioY = Convert.ToSingle(panelHeight) / frameHeight;
                    }
                }

                //
                // Display without zoom
                //
                if( !formDisplayOCT.FitToWindow )
                {
                    // Without zoom, a panel-sized window of the frame is copied, starting at the
                    // scroll offset, at a 1:1 scale.
                    Frodo.OCT.BitBlt(graphic, 0, 0, panelWidth, panelHeight, curFrameIndexOCT, frameX, frameY, formDisplayOCT.BltOptions);

                    //
                    // Fill the background as needed
                    //
                    int surfaceWidth = frameWidth;
                    // The size of the frame as it appears on screen, used to find which parts of
                    // the panel the image does not cover.
                    int surfaceHeight = frameHeight;
                    if( (formDisplayOCT.BltOptions & BLT_ROTATE_90) != 0 || (formDisplayOCT.BltOptions & BLT_ROTATE_270) != 0 )
                    {
                        int temp = surfaceWidth;
                        surfaceWidth = surfaceHeight;
                        surfaceHeight = temp;
                    }

                    // Example: a displayed height of 300 on the 368-pixel panel fills a black
                    // strip at y=300, 68 pixels high.
                    if(surfaceHeight < panelOCT.Height)
                        graphic.FillRectangle(Brushes.Black, 0, surfaceHeight, panelOCT.Width, panelOCT.Height - surfaceHeight);

                    // R 270 lays the picture against the panel's right edge, so the strip left of it is filled.
                    if(surfaceWidth < panelOCT.Width)
                        graphic.FillRectangle(Brushes.Black, (formDisplayOCT.BltOptions & BLT_ROTATE_270) != 0 ? 0 : surfaceWidth, 0, panelOCT.Width - surfaceWidth, panelOCT.Height);
                }
                //
                // Display with zoom
                //
                else
                {
                    // In fit mode the whole frame is stretched into the fitted rectangle at the
                    // top-left corner, and the rest of the panel is filled black below.
                    Frodo.OCT.StretchBlt(graphic, 0, 0, panelWidth, panelHeight, curFrameIndexOCT, 0, 0, frameWidth, frameHeight, formDisplayOCT.BltOptions);

                    //
                    // Fill the background as needed
                    //
                    if(panelHeight < panelOCT.Height)
                        graphic.FillRectangle(Brushes.Black, 0, panelHeight, panelOCT.Width, panelOCT.Height - panelHeight);

                    if(panelWidth < panelOCT.Width)
                        graphic.FillRectangle(Brushes.Black, panelWidth, 0, panelOCT.Width - panelWidth, panelOCT.Height);
                }

                // The overlay is drawn in frame coordinates. Without zoom it rotates, shifts by
                // the scroll offset, then moves the rotated content back into the panel; with zoom
                // it scales by the fit ratios before rotating.
                if( formDisplayOCT.Overlay )
                {
                    if( !formDisplayOCT.FitToWindow )
                    {
                        graphic.RotateTransform(angle);
                        graphic.TranslateTransform(-frameX, -frameY);
                        if (angle == -90.0f)
                            graphic.TranslateTransform(-panelOCT.Height, 0.0f);
                        else if (angle == -270.0f)
                            graphic.TranslateTransform(0.0f, -panelOCT.Width);
                    }
                    else
                    {
                        graphic.ScaleTransform(ratioX, ratioY);

                        graphic.RotateTransform(angle);
                        if (angle == -90.0f)
                            graphic.TranslateTransform(-frameWidth, 0.0f);
                        else if (angle == -270.0f)
                            graphic.TranslateTransform(0.0f, -frameHeight);
                    }

                    // The label shows the index with four digits (frame 7 prints as 0007), and the
                    // diagonal runs from frame corner (0,0) to (frameWidth, frameHeight), so after
                    // the transforms it spans the displayed frame.
                    String text = "OCT [ Frame Index:" + curFrameIndexOCT.ToString("0000") + "]";
                    // The font is created and disposed on every paint.
                    using (Font font = new Font("Arial", 12))
                        graphic.DrawString(text, font, Brushes.Aqua, 100.0f, 10.0f);
                    graphic.DrawLine(Pens.Aqua, 0, 0, frameWidth, frameHeight);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the Frodo calls or GDI+ are shown in a message box instead of
                // leaving the paint handler.
                MessageBox.Show(e.Message, "Frodo Error");
            }
        }

        /// <summary>
        /// Inverts an OCT frame in place by applying bitwise NOT to each pixel: depths above 8 bits
        /// are handled as 16-bit words, otherwise as bytes. The walk covers width*height
        /// consecutive elements starting at the frame address, so rows must lie back to back.
        /// Examples: byte 0x10 becomes 0xEF, and word 0x0001 becomes 0xFFFE.
        /// </summary>
        unsafe private void InverseFrameOCT(Int32 frameIndex)
        {
            void* framePtr = null;
            int width = 0;
            int height = 0;
            int pixelDepth = 0;

            try
            {
                if (!Frodo.OCT.IsInit)
                    return;

                if (!Frodo.OCT.GetFrameAddress(frameIndex, ref framePtr))
                    return;

                if (!Frodo.OCT.GetFrameWidth(ref width))
                    return;

                if (!Frodo.OCT.GetFrameHeight(ref height))
                    return;

                if (!Frodo.OCT.GetFramePixelDepth(ref pixelDepth))
                    return;

                if (pixelDepth > 8)
                {
                    ushort* framePtr16 = (ushort*)framePtr;
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            (*framePtr16) = (ushort)~(*framePtr16);
                            framePtr16++;
                        }
                }
                else
                {
                    byte* framePtr8 = (byte*)framePtr;
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            (*framePtr8) = (byte)~(*framePtr8);
                            framePtr8++;
                        }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Frodo Error");
            }
        }

        /// <summary>
        /// Painting is delegated entirely to DrawFrameOCT, which also runs when UpdateFrameOCT
        /// forces an immediate paint.
        /// </summary>
        private void panelOCT_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawFrameOCT(e.Graphics);
        }

        /// <summary>
        /// Opens the display options dialog without blocking; its settings apply from the next
        /// refresh and repaint.
        /// </summary>
        private void panelOCT_DoubleClick(object sender, System.EventArgs e)
        {
            if (Frodo.OCT.IsInit)
                formDisplayOCT.Show();
        }

        /// <summary>
        /// A scroll change only invalidates the panel; the new offset is read in DrawFrameOCT.
        /// </summary>
        private void vScrollBarOCT_ValueChanged(object sender, System.EventArgs e)
        {
            panelOCT.Invalidate(false);
        }

        private void hScrollBarOCT_ValueChanged(object sender, System.EventArgs e)
        {
            panelOCT.Invalidate(false);
        }

        /// <summary>
        /// Writes the same default pattern into every OCT galvo table, then activates table 0. Each
        /// table is set to factor*frameHeight entries; entries below frameHeight are marked as
        /// background and the rest as reconstruct. The repeat start is set to frameHeight and the
        /// table is uploaded. Example: frameHeight 10 and 40 entries give background at 0–9,
        /// reconstruct at 10–39, and frame starts at 0, 10, 20 and 30.
        /// </summary>
        void InitializeGalvoTableOCT()
        {
            AddMessageOCT("Initializing galvo table");


            //
            // Initialize the galvo table based on camera parameters
            //
            UInt32 galvoTableNumber = 0;
            if( !Frodo.OCT.GetGalvoTableNumber(ref galvoTableNumber) )
            {
                MessageBox.Show("Unable to get number of galvo table for OCT", "Frodo Error");
                return;
            }
            
            int frameHeight = 0;
            if( !Frodo.OCT.GetFrameHeight(ref frameHeight) )
            {
                MessageBox.Show("Unable to get frame height for OCT", "Frodo Error");
                return;
            }

            ushort backgroundLines = 0;
            if( !Frodo.OCT.GetBackgroundLines(ref backgroundLines) )
            {
                MessageBox.Show("Unable to get number of background lines for OCT", "Frodo Error");
                return;
            }

            // Starting at 2 gives at least one background pass plus one reconstruct pass; e.g.
            // frameHeight 100 already gives 200, which is above 32, so the loop adds nothing.
            int factorLength = 2;
            while( factorLength * frameHeight < MAX_LENGTH_GALVO_TABLE_OCT )
                factorLength++;

            for (UInt32 galvoTableIndex = 0; galvoTableIndex < galvoTableNumber; galvoTableIndex++)
            {
                if( !Frodo.OCT.SetGalvoTableLength(galvoTableIndex, System.Convert.ToUInt32(factorLength * frameHeight)) )
                {
                    MessageBox.Show("Unable to get galvo table length for OCT", "Frodo Error");
                    return;
                }

                UInt32 galvoLength = 0;
                // Entries are written up to the length read back, not the length just requested.
                if( !Frodo.OCT.GetGalvoTableLength(galvoTableIndex, ref galvoLength) )
                {
                    MessageBox.Show("Unable to get galvo table length for OCT", "Frodo Error");
                    return;
                }

                FrodoOCT.GalvoTableEntry galvoTableEntry = new FrodoOCT.GalvoTableEntry();
                for (UInt32 galvoTableEntryIndex = 0; galvoTableEntryIndex < galvoLength; galvoTableEntryIndex++)
                {
                    // The frame-start and flyback-start flags are set on the same entries, every
                    // multiple of frameHeight.
                    galvoTableEntry.startOfFrame = galvoTableEntryIndex % frameHeight == 0;
                    galvoTableEntry.startOfFlyback = galvoTableEntryIndex % frameHeight == 0;
                    galvoTableEntry.doBackground = galvoTableEntryIndex < frameHeight;
                    galvoTableEntry.doReconstruct = galvoTableEntryIndex >= frameHeight;
                    // Sweeps x from 0 to 65535 across one frame and y the opposite way. Example:
                    // frameHeight 5 gives x = 0, 16383, 32767, 49151, 65535. A frameHeight of 1
                    // keeps x at 0.
                    galvoTableEntry.xPosition = Convert.ToUInt16(65535 * (galvoTableEntryIndex % frameHeight) / Math.Max(frameHeight - 1, 1));
                    // Y mirrors X, e.g. x 16383 gives y 49152, so the two axes sweep in opposite
                    // directions.
                    galvoTableEntry.yPosition = Convert.ToUInt16(65535 - galvoTableEntry.xPosition);
                    if( !Frodo.OCT.SetGalvoTableEntry(galvoTableIndex, galvoTableEntryIndex, galvoTableEntry) )
                    {
                        MessageBox.Show("Unable to set galvo table entry for OCT", "Frodo Error");
                        // A failed entry write ends only this table's entry loop; the repeat index
                        // and upload below still run. The returns above, by contrast, stop every
                        // remaining table and the activation of table 0.
                        break;
                    }
                }
                // The repeat start is frameHeight, which is the first entry marked doReconstruct.
                if( !Frodo.OCT.SetGalvoTableRepeatStartIndex(galvoTableIndex, Convert.ToUInt32(frameHeight)) )
                {
                    MessageBox.Show("Unable to set repeat start index for OCT galvo table", "Frodo Error");
                }
                if( !Frodo.OCT.UploadGalvoTable(galvoTableIndex) )
                {
                    MessageBox.Show("Unable to upload galvo table for OCT", "Frodo Error");
                }
            }

            //
            // Activate galvo table index 0
            //
            if( !Frodo.OCT.SetGalvoTableActive(0) )
            {
                MessageBox.Show("Unable to set active galvo table for OCT", "Frodo Error");
            }
        }

        /// <summary>
        /// After the OCT galvo dialog closes, TrackingBlockInit rebuilds and resets every tracking
        /// block from the active table's block count, but only when LSLO tracking is active; no
        /// UpdateUI follows here.
        /// </summary>
        private void buttonSetupGalvoParametersOCT_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FormGalvoParametersOCT formGalvoParametersOCT = new FormGalvoParametersOCT(ref Frodo);
            formGalvoParametersOCT.ShowDialog(this);
            this.Cursor = Cursors.Default;

            TrackingBlockInit();
        }

        /// <summary>
        /// After the reconstruction dialog, UpdateUI re-reads the frame geometry and the panel is
        /// repainted with the new settings.
        /// </summary>
        private void buttonSetupReconstructionParametersOCT_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FormReconstructionParametersOCT formReconstructionParametersOCT = new FormReconstructionParametersOCT(ref Frodo);
            formReconstructionParametersOCT.ShowDialog(this);
            UpdateUI();
            panelOCT.Invalidate(false);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens or closes the OCT channel when the box changes. Checking it while closed runs the
        /// resource check, Init and table setup; a failed check clears the box, which runs this
        /// handler again through its close branch. Clearing the box closes the channel and hides
        /// its display dialog.
        /// </summary>
        private void checkBoxEnableOCT_CheckedChanged(object sender, System.EventArgs e)
        {
            //
            // Check the camera resources
            //
            int errorCode = 0;
            string errorString = null;
            if (checkBoxEnableOCT.Checked)
            {
                if (!Frodo.OCT.IsInit)
                {
                    if (!Frodo.OCT.CheckResources(ref errorCode, ref errorString))
                    {
                        MessageBox.Show("Check OCT resources failed!" +
                                        "\n\n\tError code= " + errorCode.ToString() +
                                        "\n\tError string= " + errorString, "Frodo Error");
                        checkBoxEnableOCT.Checked = false;
                    }
                    else if (Frodo.OCT.Init())
                    {
                        InitializeGalvoTableOCT();
                    }
                }
            }
            else
            {
                //
                // Destroy OCT camera
                //
                Frodo.OCT.Close();
                // The frame index goes back to 0 so the next paint after reopening does not read
                // an index from the old session.
                curFrameIndexOCT = 0;
                formDisplayOCT.Hide();
            }

            UpdateUI();
        }

        /// <summary>
        /// Applies the frame height and number from the two boxes. The scroll bars and frame index
        /// are reset first so the old offsets are not used with the new geometry. UpdateUI then
        /// reloads the boxes from the channel and disables Apply again.
        /// </summary>
        private void buttonFrameHeightWidthApplyOCT_Click(object sender, System.EventArgs e)
        {
            int frameHeight = System.Convert.ToInt32(numericUpDownFrameHeightOCT.Value);
            int frameNumber = System.Convert.ToInt32(numericUpDownFrameNumberOCT.Value);
            hScrollBarOCT.Value = 0;
            vScrollBarOCT.Value = 0;
            curFrameIndexOCT = 0;

            if( !Frodo.OCT.SetFrameHeight(frameHeight, frameNumber) )
            {
                MessageBox.Show("Unable to change OCT frame height", "Frodo Error");
            }
            
            UpdateUI();
        }

        /// <summary>
        /// Any change to height or number enables Apply. UpdateUIOCT's own Value writes also reach
        /// this handler, which is why it disables Apply afterwards.
        /// </summary>
        private void numericUpDownFrameHeightOCT_ValueChanged(object sender, System.EventArgs e)
        {
            buttonFrameHeightWidthApplyOCT.Enabled = true;
        }

        /// <summary>
        /// A keypress enables Apply even before the typed value has been committed, since KeyDown
        /// fires before ValueChanged.
        /// </summary>
        private void numericUpDownFrameHeightOCT_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            buttonFrameHeightWidthApplyOCT.Enabled = true;
        }

        private void numericUpDownFrameNumberOCT_ValueChanged(object sender, System.EventArgs e)
        {
            buttonFrameHeightWidthApplyOCT.Enabled = true;
        }

        private void numericUpDownFrameNumberOCT_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            buttonFrameHeightWidthApplyOCT.Enabled = true;
        }

        /// <summary>
        /// Opens the OCT lead-in/out dialog as a modal dialog; no UI refresh follows it.
        /// </summary>
        private void buttonSetupGalvoLeadInOutOCT_Click(object sender, System.EventArgs e)
        {
            FormGalvoLeadInOutOCT formGalvoLeadInOutOCT = new FormGalvoLeadInOutOCT(ref Frodo);
            formGalvoLeadInOutOCT.ShowDialog(this);
        }

        #endregion

        #region LSLO Methods

        /// <summary>
        /// LSLO version of DrawFrameOCT with the same fit, fill and overlay steps. Rotation is
        /// recognized only when BltOptions equals exactly one of the two values.
        /// </summary>
        private void DrawFrameLSLO(Graphics graphic)
        {
            try
            {
                if (!Frodo.LSLO.IsInit)
                    return;

                int frameWidth = 0;
                if( !Frodo.LSLO.GetFrameWidth(ref frameWidth) )
                    return;

                int frameHeight = 0;
                if( !Frodo.LSLO.GetFrameHeight(ref frameHeight) )
                    return;

                int panelWidth = panelLSLO.Width;
                int panelHeight = panelLSLO.Height;

                int frameX;
                int frameY;
                float ratioX = 1.0f;
                float ratioY = 1.0f;

                frameX = hScrollBarLSLO.Value;
                frameY = vScrollBarLSLO.Value;

                float angle = 0;

                if( formDisplayLSLO.BltOptions == BLT_ROTATE_90 || formDisplayLSLO.BltOptions == BLT_ROTATE_270 )
                {
                    // Swapped offsets for a rotated frame, as on the OCT path.
                    frameX = vScrollBarLSLO.Value;
                    frameY = hScrollBarLSLO.Value;

                    if( formDisplayLSLO.FitToWindow )
                    {
                        // Rotated fit test: the displayed width is frameHeight, so the same
                        // cross-multiplication picks whichever panel side limits the scale.
                        if( panelWidth * frameWidth < panelHeight * frameHeight )
                        {
                            panelHeight = panelWidth * frameWidth / frameHeight;
                        }
                        else
                        {
                            panelWidth = panelHeight * frameHeight / frameWidth;
                        }

                        ratioX = Convert.ToSingle(panelWidth) / frameHeight;
                        ratioY = Convert.ToSingle(panelHeight) / frameWidth;
                    }

                    // Only an exact 90 value gives −90; any other rotated value reaching this line
                    // is 270.
                    angle = formDisplayLSLO.BltOptions == BLT_ROTATE_90 ? -90.0f : -270.0f;
                }
                else
                {
                    if( formDisplayLSLO.FitToWindow )
                    {
                        // Unrotated fit example: panel 464×368 and frame 512×512: 464*512 is not
                        // below 368*512, so panelWidth = 368*512/512 = 368.
                        if( panelWidth * frameHeight < panelHeight * frameWidth )
                        {
                            panelHeight = panelWidth * frameHeight / frameWidth;
                        }
                        else
                        {
                            panelWidth = panelHeight * frameWidth / frameHeight;
                        }

                        ratioX = Convert.ToSingle(panelWidth) / frameWidth;
                        ratioY = Convert.ToSingle(panelHeight) / frameHeight;
                    }
                }

                //
                // Display without zoom
                //
                if( !formDisplayLSLO.FitToWindow )
                {
                    // At a 1:1 scale, a panel-sized window starting at the scroll offset.
                    Frodo.LSLO.BitBlt(graphic, 0, 0, panelWidth, panelHeight, curFrameIndexLSLO, frameX, frameY, formDisplayLSLO.BltOptions);

                    //
                    // Fill the background as needed
                    //
                    // As on the OCT path, a rotated frame's height lies along the panel's width.
                    int surfaceWidth = angle != 0 ? frameHeight : frameWidth;
                    int surfaceHeight = angle != 0 ? frameWidth : frameHeight;
                    if(surfaceHeight < panelLSLO.Height)
                        graphic.FillRectangle(Brushes.Black, 0, surfaceHeight, panelLSLO.Width, panelLSLO.Height - surfaceHeight);

                    // R 270 lays the picture against the panel's right edge, so the strip left of it is filled.
                    if(surfaceWidth < panelLSLO.Width)
                        graphic.FillRectangle(Brushes.Black, formDisplayLSLO.BltOptions == BLT_ROTATE_270 ? 0 : surfaceWidth, 0, panelLSLO.Width - surfaceWidth, panelLSLO.Height);
                }
                //
                // Display with zoom
                //
                else
                {
                    // The whole frame is stretched into the fitted rectangle, and the black fills
                    // below cover the unused right or bottom part.
                    Frodo.LSLO.StretchBlt(graphic, 0, 0, panelWidth, panelHeight, curFrameIndexLSLO, 0, 0, frameWidth, frameHeight, formDisplayLSLO.BltOptions);

                    //
                    // Fill the background as needed
                    //
                    if(panelHeight < panelLSLO.Height)
                        graphic.FillRectangle(Brushes.Black, 0, panelHeight, panelLSLO.Width, panelLSLO.Height - panelHeight);

                    if(panelWidth < panelLSLO.Width)
                        graphic.FillRectangle(Brushes.Black, panelWidth, 0, panelLSLO.Width - panelWidth, panelLSLO.Height);
                }

                if( formDisplayLSLO.Overlay )
                {
                    if( !formDisplayLSLO.FitToWindow )
                    {
                        // Without zoom the overlay is rotated, moved by the scroll offset, then
                        // moved back by the panel size so it lies over the rotated image.
                        graphic.RotateTransform(angle);
                        graphic.TranslateTransform(-frameX, -frameY);
                        if (angle == -90.0f)
                            graphic.TranslateTransform(-panelLSLO.Height, 0.0f);
                        else if (angle == -270.0f)
                            graphic.TranslateTransform(0.0f, -panelLSLO.Width);
                    }
                    else
                    {
                        // In fit mode the overlay is scaled first, so later drawing in frame units
                        // lands on the stretched image.
                        graphic.ScaleTransform(ratioX, ratioY);

                        graphic.RotateTransform(angle);
                        if (angle == -90.0f)
                            graphic.TranslateTransform(-frameWidth, 0.0f);
                        else if (angle == -270.0f)
                            graphic.TranslateTransform(0.0f, -frameHeight);
                    }

                    String text = "LSLO [ Frame Index:" + curFrameIndexLSLO.ToString("0000") + "]";
                    using (Font font = new Font("Arial", 12))
                        graphic.DrawString(text, font, Brushes.Aqua, 100.0f, 10.0f);
                    // The diagonal spans the frame corner to corner, which shows whether the
                    // overlay transform follows the image.
                    graphic.DrawLine(Pens.Aqua, 0, 0, frameWidth, frameHeight);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Frodo Error");
            }
        }

        /// <summary>
        /// Same in-place bitwise NOT as InverseFrameOCT, on the LSLO buffer; it is called only
        /// while LSLO tracking is inactive.
        /// </summary>
        unsafe private void InverseFrameLSLO(Int32 frameIndex)
        {
            void* framePtr = null;
            int width = 0;
            int height = 0;
            int pixelDepth = 0;

            try
            {
                if (!Frodo.LSLO.IsInit)
                    return;

                if (!Frodo.LSLO.GetFrameAddress(frameIndex, ref framePtr))
                    return;

                if (!Frodo.LSLO.GetFrameWidth(ref width))
                    return;

                if (!Frodo.LSLO.GetFrameHeight(ref height))
                    return;

                if (!Frodo.LSLO.GetFramePixelDepth(ref pixelDepth))
                    return;

                if (pixelDepth > 8)
                {
                    ushort* framePtr16 = (ushort*)framePtr;
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            (*framePtr16) = (ushort)~(*framePtr16);
                            framePtr16++;
                        }
                }
                else
                {
                    byte* framePtr8 = (byte*)framePtr;
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            (*framePtr8) = (byte)~(*framePtr8);
                            framePtr8++;
                        }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Frodo Error");
            }
        }

        /// <summary>
        /// Applies the edited tracking data to the block of one tracked LSLO frame. Status,
        /// offsets, angle and center in the info read from the channel are replaced by the values
        /// stored for that block. The result is sent to the channel when automatic rescan is
        /// checked or the block is GOOD. With automatic rescan on, a non-GOOD block may then be
        /// marked GOOD for later frames.
        /// </summary>
        unsafe private void TrackEyeLSLO(UInt32 tableIndex, UInt32 blockIndex, FrodoLSLO.TrackingBlockInfo trackingBlockInfo, Int32 frameIndex)
        {
            void* framePtr = null;
            int frameWidth = 0;
            int frameHeight = 0;

            try
            {
                // If any of the three reads fails, the method returns before anything is copied or
                // sent for this frame.
                if (!Frodo.LSLO.GetFrameAddress(frameIndex, ref framePtr))
                    return;

                if (!Frodo.LSLO.GetFrameWidth(ref frameWidth))
                    return;

                if (!Frodo.LSLO.GetFrameHeight(ref frameHeight))
                    return;

                // m_trackingBlockInfo is indexed by the frame's block index alone; the table index
                // is used only for the call back to the channel.
                trackingBlockInfo.BlockStatus = m_trackingBlockInfo[blockIndex].BlockStatus;
                trackingBlockInfo.OffsetX = m_trackingBlockInfo[blockIndex].OffsetX;
                trackingBlockInfo.OffsetY = m_trackingBlockInfo[blockIndex].OffsetY;
                trackingBlockInfo.RotationAngle = m_trackingBlockInfo[blockIndex].RotationAngle;
                trackingBlockInfo.RotationCenterX = m_trackingBlockInfo[blockIndex].RotationCenterX;
                trackingBlockInfo.RotationCenterY = m_trackingBlockInfo[blockIndex].RotationCenterY;

                // With automatic rescan off, a BAD block's info is not written back, so the
                // channel keeps the values it already had for it.
                if( checkBoxBlockRescanAuto.Checked || trackingBlockInfo.BlockStatus == BLOCK_STATUS_GOOD )
                    Frodo.LSLO.SetTrackingBlockInfo(tableIndex, blockIndex, trackingBlockInfo);

                // Next(100) returns 0–99, and a value of at most N turns the block GOOD; N=20
                // passes on 21 of 100 values, about 21% per frame, while N of 99 or more always
                // passes.
                if( checkBoxBlockRescanAuto.Checked && m_trackingBlockInfo[blockIndex].BlockStatus != BLOCK_STATUS_GOOD && (Convert.ToUInt32(randBlockStatus.Next(100))) <= Convert.ToUInt32(numericUpDownTrackingAutomatic.Value) )
                    m_trackingBlockInfo[blockIndex].BlockStatus = BLOCK_STATUS_GOOD;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Frodo Error");
            }
        }

        /// <summary>
        /// Painting is delegated to DrawFrameLSLO, also triggered directly by UpdateFrameLSLO.
        /// </summary>
        private void panelLSLO_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawFrameLSLO(e.Graphics);
        }

        /// <summary>
        /// The LSLO display dialog opens only while the channel is initialized.
        /// </summary>
        private void panelLSLO_DoubleClick(object sender, System.EventArgs e)
        {
            if (Frodo.LSLO.IsInit)
                formDisplayLSLO.Show();
        }

        /// <summary>
        /// Scrolling only marks the panel for repaint; DrawFrameLSLO reads the new value.
        /// </summary>
        private void vScrollBarLSLO_ValueChanged(object sender, System.EventArgs e)
        {
            panelLSLO.Invalidate(false);
        }

        private void hScrollBarLSLO_ValueChanged(object sender, System.EventArgs e)
        {
            panelLSLO.Invalidate(false);
        }

        /// <summary>
        /// Fills every LSLO galvo table with a ramp and activates table 0. Each entry has locking
        /// on and retrieve off, and its setPoint climbs from 0 to 65535 over each frame's lines,
        /// with actualPoint equal to setPoint. The repeat start is 0, so the whole table repeats.
        /// </summary>
        void InitializeGalvoTableLSLO()
        {
            AddMessageLSLO("Initializing galvo table");

            //
            // Initialize the galvo table based on camera parameters
            //
            UInt32 galvoTableNumber = 0;
            if( !Frodo.LSLO.GetGalvoTableNumber(ref galvoTableNumber) )
            {
                MessageBox.Show("Unable to get number of galvo table for LSLO", "Frodo Error");
                return;
            }

            int frameHeight = 0;
            if( !Frodo.LSLO.GetFrameHeight(ref frameHeight) )
            {
                MessageBox.Show("Unable to get frame height for LSLO", "Frodo Error");
                return;
            }

            // Example: frameHeight 10 gives 1, 2, 3 and then 4, for 40 entries; frameHeight 32
            // gives 1, because 32 is not below 32.
            int factorLength = 1;
            while( factorLength * frameHeight < MAX_LENGTH_GALVO_TABLE_LSLO )
                factorLength++;

            for (UInt32 galvoTableIndex = 0; galvoTableIndex < galvoTableNumber; galvoTableIndex++)
            {
                if( !Frodo.LSLO.SetGalvoTableLength(galvoTableIndex, System.Convert.ToUInt32(factorLength * frameHeight)) )
                {
                    MessageBox.Show("Unable to get galvo table length for OCT", "Frodo Error");
                    return;
                }

                UInt32 galvoLength = 0;
                if( !Frodo.LSLO.GetGalvoTableLength(galvoTableIndex, ref galvoLength) )
                {
                    MessageBox.Show("Unable to get galvo table length for LSLO", "Frodo Error");
                    return;
                }

                FrodoLSLO.GalvoTableEntry galvoTableEntry = new FrodoLSLO.GalvoTableEntry();

                for (UInt32 galvoTableEntryIndex = 0; galvoTableEntryIndex < galvoLength; galvoTableEntryIndex++)
                {
                    galvoTableEntry.startOfFrame = galvoTableEntryIndex % frameHeight == 0;
                    galvoTableEntry.doLocking = true;
                    galvoTableEntry.doRetrieve = false;
                    // Example: frameHeight 5 gives setPoints 0, 16383, 32767, 49151 and 65535,
                    // restarting at every multiple of 5.
                    galvoTableEntry.setPoint = Convert.ToUInt16(65535 * (galvoTableEntryIndex % frameHeight) / (frameHeight - 1));
                    galvoTableEntry.actualPoint = galvoTableEntry.setPoint;

                    if( !Frodo.LSLO.SetGalvoTableEntry(galvoTableIndex, galvoTableEntryIndex, galvoTableEntry) )
                    {
                        MessageBox.Show("Unable to set galvo table entry for LSLO", "Frodo Error");
                        // As on the OCT side, a failed entry ends only this table's entries; its
                        // repeat index and upload still run.
                        break;
                    }
                }
                if( !Frodo.LSLO.SetGalvoTableRepeatStartIndex(galvoTableIndex, 0) )
                {
                    MessageBox.Show("Unable to set repeat start index for LSLO galvo table", "Frodo Error");
                }
                if( !Frodo.LSLO.UploadGalvoTable(galvoTableIndex) )
                {
                    MessageBox.Show("Unable to upload galvo table for LSLO", "Frodo Error");
                }
            }

            //
            // Activate galvo table index 0
            //
            if( !Frodo.LSLO.SetGalvoTableActive(0) )
            {
                MessageBox.Show("Unable to set active galvo table for LSLO", "Frodo Error");
            }
        }

        /// <summary>
        /// Opens the LSLO galvo dialog; unlike the OCT one, it does not reset the tracking blocks
        /// afterwards.
        /// </summary>
        private void buttonSetupGalvoParametersLSLO_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FormGalvoParametersLSLO formGalvoParametersLSLO = new FormGalvoParametersLSLO(ref Frodo);
            formGalvoParametersLSLO.ShowDialog(this);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// LSLO counterpart of checkBoxEnableOCT_CheckedChanged, with the same resource check, Init
        /// and table setup, and the same close branch.
        /// </summary>
        private void checkBoxEnableLSLO_CheckedChanged(object sender, System.EventArgs e)
        {
            //
            // Check the camera resources
            //
            int errorCode = 0;
            string errorString = null;
            if (checkBoxEnableLSLO.Checked)
            {
                if (!Frodo.LSLO.IsInit)
                {
                    if (!Frodo.LSLO.CheckResources(ref errorCode, ref errorString))
                    {
                        MessageBox.Show("Check LSLO resources failed!" +
                                        "\n\n\tError code= " + errorCode.ToString() +
                                        "\n\tError string= " + errorString, "Frodo Error");
                        checkBoxEnableLSLO.Checked = false;
                    }
                    else if (Frodo.LSLO.Init())
                    {
                        InitializeGalvoTableLSLO();
                    }
                }
            }
            else
            {
                //
                // Destroy LSLO camera
                //
                Frodo.LSLO.Close();
                // The LSLO frame index is reset so a reopened channel starts drawing from frame 0.
                curFrameIndexLSLO = 0;
                formDisplayLSLO.Hide();
            }

            UpdateUI();
        }

        /// <summary>
        /// Opens the LSLO lead-in/out dialog as a modal dialog, with no refresh afterwards.
        /// </summary>
        private void buttonSetupGalvoLeadInOutLSLO_Click(object sender, System.EventArgs e)
        {
            FormGalvoLeadInOutLSLO formGalvoLeadInOutLSLO = new FormGalvoLeadInOutLSLO(ref Frodo);
            formGalvoLeadInOutLSLO.ShowDialog(this);
        }

        #endregion

        /// <summary>
        /// The box's range of 0–65535 keeps the value inside UInt16 for the conversion.
        /// </summary>
        private void buttonSpiDiagData_Click(object sender, System.EventArgs e)
        {
            if ( !Frodo.SetSpiDiagData(System.Convert.ToUInt16(numericUpDownSpiDiagData.Value)) )
                MessageBox.Show("Unable to set SPI Data");
        }

        /// <summary>
        /// Writes the SPI diagnostic data to a file chosen by the user; cancelling the dialog skips
        /// the save.
        /// </summary>
        private void buttonSaveSpiDiagData_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.FileName = "SpiData";
            saveFileDialog.DefaultExt = "txt";
            saveFileDialog.Filter = "Texte (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.Title = "Save SPI Data";
            if( saveFileDialog.ShowDialog() == DialogResult.OK )
                if( !Frodo.SaveSpiDiagData(saveFileDialog.FileName) )
                    MessageBox.Show("Unable to save SPI Data");
        }

        private void buttonReadWriteRegMem_Click(object sender, System.EventArgs e)
        {
            FormReadWriteRegMem formReadWriteRegMem = new FormReadWriteRegMem(ref Frodo);
            formReadWriteRegMem.ShowDialog(this);
        }

        /// <summary>
        /// Saves the current OCT frame through SaveFrame to the chosen file. Then, whatever the
        /// dialog returned, it also writes a raw dump, frameOCT.raw, in the working directory. The
        /// dump is 8-bit when reconstruction is enabled and 16-bit otherwise; e.g. 1024×512 gives
        /// 524288 bytes or 1048576 bytes.
        /// </summary>
        private void buttonSaveFrameOCT_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.DefaultExt = "tif";
            saveFileDialog.Filter = "Tiff (*.tif)|*.tif|Bitmap (*.bmp)|*.bmp|All files (*.*)|*.*";
            saveFileDialog.Title = "Save frame data";
            if ( saveFileDialog.ShowDialog() == DialogResult.OK )
                if (!Frodo.OCT.SaveFrame(curFrameIndexOCT, saveFileDialog.FileName))
                    MessageBox.Show("Unable to save OCT frame");

            // get frame
            int frameWidth = 0;
            if (!Frodo.OCT.GetFrameWidth(ref frameWidth))
                return;

            int frameHeight = 0;
            if (!Frodo.OCT.GetFrameHeight(ref frameHeight))
                return;


            // File.Create overwrites any earlier dump, and the file is created before the pixel
            // read is attempted.
            FileStream imageFile = File.Create("frameOCT.raw");
            System.IO.BinaryWriter binWriter = new BinaryWriter(imageFile);

            if (Frodo.OCT.IsReconstructionEnabled())
            {
                byte[] data = new byte[frameWidth * frameHeight];
                if (Frodo.OCT.ReadFrameRect(curFrameIndexOCT, 0, 0, frameWidth, frameHeight, data))
                {
                    binWriter.Write(data, 0, frameWidth * frameHeight);
                }
            }
            else
            {
                UInt16[] data = new UInt16[frameWidth * frameHeight];
                if (Frodo.OCT.ReadFrameRect16bit(curFrameIndexOCT, 0, 0, frameWidth, frameHeight, data))
                {
                    // BinaryWriter writes each UInt16 as two little-endian bytes, one pixel after
                    // another in row order.
                    for (int i = 0; i < frameWidth * frameHeight; i++)
                        binWriter.Write(data[i]);
                }
            }
            // Closing the writer also closes the stream, so the second Close has nothing left to
            // do.
            binWriter.Close();
            imageFile.Close();
        }

        /// <summary>
        /// LSLO save: the chosen-file save, then an 8-bit raw dump named frameLSLO.raw; here the
        /// file is created only after ReadFrameRect succeeds.
        /// </summary>
        private void buttonSaveFrameLSLO_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.DefaultExt = "tif";
            saveFileDialog.Filter = "Tiff (*.tif)|*.tif|Bitmap (*.bmp)|*.bmp|All files (*.*)|*.*";
            saveFileDialog.Title = "Save frame data";
            if ( saveFileDialog.ShowDialog() == DialogResult.OK )
                if (!Frodo.LSLO.SaveFrame(curFrameIndexLSLO, saveFileDialog.FileName))
                    MessageBox.Show("Unable to save LSLO frame");

            // get frame
            int frameWidth = 0;
            if (!Frodo.LSLO.GetFrameWidth(ref frameWidth))
                return;

            int frameHeight = 0;
            if (!Frodo.LSLO.GetFrameHeight(ref frameHeight))
                return;

            byte[] data = new byte[frameWidth * frameHeight];
            if (!Frodo.LSLO.ReadFrameRect(curFrameIndexLSLO, 0, 0, frameWidth, frameHeight, data))
                return;

            FileStream imageFile = File.Create("frameLSLO.raw");
            System.IO.BinaryWriter binWriter = new BinaryWriter(imageFile);

            binWriter.Write(data, 0, frameWidth * frameHeight);

            binWriter.Close();
            imageFile.Close();
        }

        /// <summary>
        /// After the tracking dialog closes, the block table is rebuilt and UpdateUI enables or
        /// disables the rescan editor to match the new tracking state.
        /// </summary>
        private void buttonSetupTracking_Click(object sender, System.EventArgs e)
        {
            FormTrackingPrms formTrackingPrms = new FormTrackingPrms(ref Frodo);
            formTrackingPrms.ShowDialog(this);

            TrackingBlockInit();
            UpdateUI();
        }

        /// <summary>
        /// Resets every tracking block to GOOD with zero offsets, centers and angle, and loads
        /// block 0 into the editor. The block count comes from the OCT active galvo table, and
        /// nothing happens when LSLO tracking is inactive or either OCT query fails.
        /// </summary>
        private void TrackingBlockInit()
        {
            if (!Frodo.LSLO.IsTrackingActive())
                return;

            UInt32 galvoTableActive = 0;
            UInt32 trackingBlockNumber = 0;
            if( Frodo.OCT.GetGalvoTableActive(ref galvoTableActive) && Frodo.OCT.GetGalvoTableBlockNumber(galvoTableActive, ref trackingBlockNumber) )
            {
                // The array is reallocated only when missing or when the block count changed;
                // otherwise the existing entries are overwritten in place.
                if( m_trackingBlockInfo == null || (UInt32)m_trackingBlockInfo.Length != trackingBlockNumber )
                {
                    m_trackingBlockInfo = new FrodoLSLO.TrackingBlockInfo[trackingBlockNumber];
                    for (UInt32 blockIndex = 0; blockIndex < trackingBlockNumber; blockIndex++)
                        m_trackingBlockInfo[blockIndex] = new FrodoLSLO.TrackingBlockInfo();
                }

                for (UInt32 blockIndex = 0; blockIndex < trackingBlockNumber; blockIndex++)
                {
                    m_trackingBlockInfo[blockIndex].BlockStatus = BLOCK_STATUS_GOOD;
                    m_trackingBlockInfo[blockIndex].OffsetX = 0;
                    m_trackingBlockInfo[blockIndex].OffsetY = 0;
                    m_trackingBlockInfo[blockIndex].RotationCenterX = 0;
                    m_trackingBlockInfo[blockIndex].RotationCenterY = 0;
                    m_trackingBlockInfo[blockIndex].RotationAngle = 0.0;
                }

                // A table without blocks has no block 0 to show.
                if( trackingBlockNumber == 0 )
                    return;

                // Setting the index to 0 raises ValueChanged only when it was not already 0, so
                // the explicit field writes below cover both cases.
                numericUpDownTrackingBlockIndex.Value = 0;
                radioButtonTrackingBlockGood.Checked = m_trackingBlockInfo[0].BlockStatus == BLOCK_STATUS_GOOD;
                radioButtonTrackingBlockBad.Checked = m_trackingBlockInfo[0].BlockStatus == BLOCK_STATUS_BAD;
                numericUpDownTrackingTX.Value = Convert.ToDecimal(m_trackingBlockInfo[0].OffsetX);
                numericUpDownTrackingTY.Value = Convert.ToDecimal(m_trackingBlockInfo[0].OffsetY);
                numericUpDownTrackingCX.Value = Convert.ToDecimal(m_trackingBlockInfo[0].RotationCenterX);
                numericUpDownTrackingCY.Value = Convert.ToDecimal(m_trackingBlockInfo[0].RotationCenterY);
                // Format "000.00" pads the angle: 0 shows as 000.00 and 12.5 as 012.50.
                textBoxTrackingAngle.Text = m_trackingBlockInfo[0].RotationAngle.ToString("000.00");
            }
        }

        /// <summary>
        /// Same sizing and editor loading as TrackingBlockInit, but each block's status is random:
        /// Next(100) of at most 50 gives GOOD, 51 of 100 values, otherwise BAD.
        /// </summary>
        private void TrackingBlockInitRandom()
        {
            if (!Frodo.LSLO.IsTrackingActive())
                return;

            UInt32 galvoTableActive = 0;
            UInt32 trackingBlockNumber = 0;
            if( Frodo.OCT.GetGalvoTableActive(ref galvoTableActive) && Frodo.OCT.GetGalvoTableBlockNumber(galvoTableActive, ref trackingBlockNumber) )
            {
                if( m_trackingBlockInfo == null || (UInt32)m_trackingBlockInfo.Length != trackingBlockNumber )
                {
                    m_trackingBlockInfo = new FrodoLSLO.TrackingBlockInfo[trackingBlockNumber];
                    for (UInt32 blockIndex = 0; blockIndex < trackingBlockNumber; blockIndex++)
                        m_trackingBlockInfo[blockIndex] = new FrodoLSLO.TrackingBlockInfo();
                }

                for (UInt32 blockIndex = 0; blockIndex < trackingBlockNumber; blockIndex++)
                {
                    m_trackingBlockInfo[blockIndex].BlockStatus = randBlockStatus.Next(100) <= 50 ? BLOCK_STATUS_GOOD : BLOCK_STATUS_BAD;
                    m_trackingBlockInfo[blockIndex].OffsetX = 0;
                    m_trackingBlockInfo[blockIndex].OffsetY = 0;
                    m_trackingBlockInfo[blockIndex].RotationCenterX = 0;
                    m_trackingBlockInfo[blockIndex].RotationCenterY = 0;
                    m_trackingBlockInfo[blockIndex].RotationAngle = 0.0;
                }

                // A table without blocks has no block 0 to show.
                if( trackingBlockNumber == 0 )
                    return;

                numericUpDownTrackingBlockIndex.Value = 0;
                radioButtonTrackingBlockGood.Checked = m_trackingBlockInfo[0].BlockStatus == BLOCK_STATUS_GOOD;
                radioButtonTrackingBlockBad.Checked = m_trackingBlockInfo[0].BlockStatus == BLOCK_STATUS_BAD;
                numericUpDownTrackingTX.Value = Convert.ToDecimal(m_trackingBlockInfo[0].OffsetX);
                numericUpDownTrackingTY.Value = Convert.ToDecimal(m_trackingBlockInfo[0].OffsetY);
                numericUpDownTrackingCX.Value = Convert.ToDecimal(m_trackingBlockInfo[0].RotationCenterX);
                numericUpDownTrackingCY.Value = Convert.ToDecimal(m_trackingBlockInfo[0].RotationCenterY);
                textBoxTrackingAngle.Text = m_trackingBlockInfo[0].RotationAngle.ToString("000.00");
            }
        }

        /// <summary>
        /// Only refreshes the UI, so the percentage box follows the checkbox; TrackEyeLSLO reads
        /// the checkbox directly on each frame.
        /// </summary>
        private void checkBoxBlockRescanAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void buttonTrackingInit_Click(object sender, System.EventArgs e)
        {
            TrackingBlockInit();
        }

        private void buttonTrackingRandom_Click(object sender, System.EventArgs e)
        {
            TrackingBlockInitRandom();
        }

        /// <summary>
        /// TrackingBlockInfo is changed through the parameter. The changes reach the array only if
        /// the type is a reference type. An angle that is not a number gives a message and leaves
        /// the block as it was.
        /// </summary>
        private void TrackingBlockSet(FrodoLSLO.TrackingBlockInfo trackingBlockInfo)
        {
            double rotationAngle;
            try
            {
                // Double.Parse uses the current culture, so the decimal separator expected depends
                // on the system settings.
                rotationAngle = Double.Parse(textBoxTrackingAngle.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Rotation angle is invalid:\n '" + ex.Message + "'");
                return;
            }

            trackingBlockInfo.BlockStatus = radioButtonTrackingBlockGood.Checked ? BLOCK_STATUS_GOOD : BLOCK_STATUS_BAD;
            // These boxes show no decimals, so the conversion passes whole numbers from the
            // −32768–65535 range.
            trackingBlockInfo.OffsetX = Convert.ToInt32(numericUpDownTrackingTX.Value);
            trackingBlockInfo.OffsetY = Convert.ToInt32(numericUpDownTrackingTY.Value);
            trackingBlockInfo.RotationCenterX = Convert.ToInt32(numericUpDownTrackingCX.Value);
            trackingBlockInfo.RotationCenterY = Convert.ToInt32(numericUpDownTrackingCY.Value);
            trackingBlockInfo.RotationAngle = rotationAngle;
        }

        /// <summary>
        /// Stores the editor values in m_trackingBlockInfo only; the channel receives them when
        /// Apply is pressed or when TrackEyeLSLO copies them into the next tracked frame for that
        /// block.
        /// </summary>
        private void buttonTrackingSet_Click(object sender, System.EventArgs e)
        {
            UInt32 index = Convert.ToUInt32(numericUpDownTrackingBlockIndex.Value);
            if( m_trackingBlockInfo.Length > index )
                TrackingBlockSet( m_trackingBlockInfo[index] );
        }

        /// <summary>
        /// Stores the editor values for the chosen block, then sends that block at once to the LSLO
        /// channel under the OCT active table index.
        /// </summary>
        private void buttonTrackingApply_Click(object sender, System.EventArgs e)
        {
            UInt32 blockIndex = Convert.ToUInt32(numericUpDownTrackingBlockIndex.Value);
            if( m_trackingBlockInfo.Length > blockIndex )
                TrackingBlockSet( m_trackingBlockInfo[blockIndex] );

            UInt32 galvoTableIndex = 0;
            if( !Frodo.OCT.GetGalvoTableActive(ref galvoTableIndex) )
                return;
            Frodo.LSLO.SetTrackingBlockInfo(galvoTableIndex, blockIndex, m_trackingBlockInfo[blockIndex]);
            
            UpdateUI();
        }

        /// <summary>
        /// Loads the selected block's stored values into the editor; before any block table exists,
        /// the null check leaves the editor unchanged.
        /// </summary>
        private void numericUpDownTrackingBlockIndex_ValueChanged(object sender, System.EventArgs e)
        {
            UInt32 index = Convert.ToUInt32(numericUpDownTrackingBlockIndex.Value);
            if ( m_trackingBlockInfo != null && m_trackingBlockInfo.Length > index )
            {
                radioButtonTrackingBlockGood.Checked = m_trackingBlockInfo[index].BlockStatus == BLOCK_STATUS_GOOD;
                radioButtonTrackingBlockBad.Checked = m_trackingBlockInfo[index].BlockStatus == BLOCK_STATUS_BAD;
                numericUpDownTrackingTX.Value = Convert.ToDecimal(m_trackingBlockInfo[index].OffsetX);
                numericUpDownTrackingTY.Value = Convert.ToDecimal(m_trackingBlockInfo[index].OffsetY);
                numericUpDownTrackingCX.Value = Convert.ToDecimal(m_trackingBlockInfo[index].RotationCenterX);
                numericUpDownTrackingCY.Value = Convert.ToDecimal(m_trackingBlockInfo[index].RotationCenterY);
                textBoxTrackingAngle.Text = m_trackingBlockInfo[index].RotationAngle.ToString("000.00");
            }
        }
    }
}
