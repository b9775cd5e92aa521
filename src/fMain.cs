/*
 * Main window of the modem tool. At load it builds its menus, tree and device toolbar, hosts three
 * user-control pages in P_Show, and switches among them from the tree and the device combo box.
 * Settings are read from the registry and applied to the port at load, and saved when the form
 * closes. Operations report back through the static EnableVisual and SetExecutionProgress. These
 * reach the form through rfMain and marshal onto the UI thread with Invoke and the delegates
 * assigned in Load, so neither works before Load has run.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using DraraRia;


namespace ModemTools
{
    /// <summary>
    /// One entry per ModemOpsIndex value. Reset walks up to N, so Operations must have at least
    /// that many entries.
    /// </summary>
    public struct ModemOperations
    {
        public ModemPar[] Operations;
        
        /// <summary>
        /// The array holds parsN default elements; the static instance passes ModemOpsIndex.N,
        /// which is the count Reset relies on.
        /// </summary>
        public ModemOperations(
            byte parsN
            )
        {
            Operations = new ModemPar[parsN];
        }

        /// <summary>
        /// Clears ExecuteFl on every entry up to ModemOpsIndex.N and leaves the other members of
        /// each element as they are.
        /// </summary>
        public void Reset()
        {
            for (byte i = 0; i < (byte)ModemOpsIndex.N; i++)
            {
                Operations[i].ExecuteFl = false;
            }
        }


    }
    
    public partial class fMain : Form
    {

        public const string C_APP_NAME = "ModemTools";
        public const string C_VER_DESIGNATION = " v";
        public const string C_VER_DEVIDER = ".";
        public const string C_VER_LETTER = "a";

        public const string C_Ver = "О программе";

        private enum DEVICE_TYPE
        {
            DEVICE_TYPE_MODEM = 0,
            DEVICE_TYPE_MODULE,
            DEVICES_TYPES_N
        };

        /// <summary>
        /// The order must follow DEVICE_TYPE, because the enum values index this array in Load and
        /// in the combo box handler.
        /// </summary>
        public static string[] DeviceType = { CstrDeviceModem, CstrDeviceModule };

        /// <summary>
        /// Entry 0 names the single root node of TrV_Main, and entries 1 and 2 name its two
        /// children, as the loops in Load assign them.
        /// </summary>
        public static string[] TrMainlist = { CstrDeviceModem, "Настройки", "Сеть"};

        


        public const string СstrFile = "Файл";
        public const string CstrAbout = "О программе";
        public const string CstrApplClose = "Выход";
        public const string CstrDevice = "Устройство:";
        public const string CstrDeviceModem = "Модем СЕ831C1.03";
        public const string CstrDeviceModule = "Модуль WMRNET";
		public const string CstrComSettings = "Настройки COM-порта";

        public const string CstrExecutionInPogress = "Идёт выполнение операции";
        public const string CstrExecutionOk = "Операция выполнена успешно";
        public const string CstrExecutionError = "Операция завершилась ошибкой";
        public const string CstrExecutionStop = "Операция остановлена пользователем";
        public const string CstrExecutionDef = "";

        public const string CstrCancel = "Отмена";

         public const string C_ER_HelpFileName_OpeningFailed =
			"\nВозможно, файл справки не находится в одном каталоге с исполняемым файлом программы";
         
		public const string HelpFileName = "Руководство оператора.pdf";

        public const string C_END = "";

        /// <summary>
        /// Set at the start of Load. The static members below go through it, so calling them
        /// earlier dereferences null.
        /// </summary>
        public static fMain rfMain;
        public static All_Settings Settings;

        public SerialPort SerialPortModem = new SerialPort();
        /// <summary>
        /// Sized with ModemOpsIndex.N, so Reset, which walks up to that value, stays in bounds.
        /// </summary>
        public static ModemOperations ModemOps = new ModemOperations((byte)ModemOpsIndex.N);

		private ucModem UCmodem = new ucModem();
		private ucModule UCmodule = new ucModule();
		private ucModemNet UCmodemNet = new ucModemNet();

        /// <summary>
        /// EnableVisual writes the result and message on the calling thread, and EnableVisualMethod
        /// reads them on the UI thread. Invoke blocks the caller until that read is done.
        /// </summary>
        private EXECUTION_RES ExecutionLastRes = EXECUTION_RES.N;
        public enum EXECUTION_RES
        {
            SUCCESS = 0,
            ERROR,
            STOP,

            N
        };

        private string ExecutionLastMessage;

        /// <summary>
        /// PrInterval is how many percent of the bar one progress step is worth, set by
        /// PrBar_MakeInterval. PrIntervalBuf holds the part not yet drawn.
        /// </summary>
        private static double PrInterval = 0;
        private static double PrIntervalBuf = 0;


        /// <summary>
        /// Both delegates are assigned in Load and are what Invoke runs on the UI thread.
        /// </summary>
        public delegate void Del_EnableVisual();
        public Del_EnableVisual varEnableVisual = null;

        public delegate void Del_ExecutionProgress();
        public Del_ExecutionProgress varExecutionProgress = null;

        public fMain()
        {
            InitializeComponent();
			
        }

        private void fMain_Load(object sender, EventArgs e)
        {
            #region INITITIALIZATION
			rfMain = this;

			Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            Text = C_APP_NAME + C_VER_DESIGNATION + ver.Major + C_VER_DEVIDER + ver.Minor + C_VER_LETTER;
            toolStripMenuItem1.Text = СstrFile;
            toolStripMenuItem2.Text = CstrAbout;
            toolStripMenuItem3.Text = CstrApplClose;
            toolStripMenuItem_ComSettings.Text = CstrComSettings;

			// All three pages fill P_Show on top of each other, so which one shows is decided by
			// Visible and z-order.
			UCmodem.Parent = P_Show;
			UCmodem.Dock = DockStyle.Fill;
			UCmodemNet.Parent = P_Show;
			UCmodemNet.Dock = DockStyle.Fill;
			UCmodule.Parent = P_Show;
			UCmodule.Dock = DockStyle.Fill;

			// The device toolbar comes from usBuf and stands above the pages.
			ToolStrip tStrip_Device = (ToolStrip)new usBuf().Controls["tStrip_Device"];
			tStrip_Device.Parent = P_Show;
			tStrip_Device.SendToBack();
			tStrip_Device.Items["toolStripLabel1"].Text = CstrDevice;
			tStrip_Device.Items["tStripB_ComSettings"].Text = CstrComSettings;
			tStrip_Device.Items["tStripB_ComSettings"].ToolTipText = CstrComSettings;
			tStrip_Device.Items["tStripB_ComSettings"].Click += tStripB_ComSettings_Click;
			ToolStripComboBox tStripCB_Device = (ToolStripComboBox)tStrip_Device.Items["tStripCB_Device"];
			tStripCB_Device.Items.AddRange(DeviceType);
			// The handler is attached before SelectedIndex is set, so the initial choice already
			// drives the module page.
			tStripCB_Device.TextChanged += tStripCB_Device_TextChanged;
			tStripCB_Device.SelectedIndex = (int)DEVICE_TYPE.DEVICE_TYPE_MODEM;

            L_ExecStatus.Text = CstrExecutionDef;
            // The label is now empty, so this puts the progress panel just right of it. For a
            // label at Left 15 and width 73, the panel starts at 15*2+73 = 103.
            fMain_SizeChanged_Proc();

            B_Cancel.Text = CstrCancel;
            // Делегаты
            varEnableVisual = EnableVisualMethod;
            varExecutionProgress = ExecutionProgressMethod;

            // The window starts unlocked, with the progress panel hidden.
            ExecuteVisual(true, EXECUTION_RES.N);

			// The tree has one root, so the first loop names it from entry 0 and the second names
			// its children from entries 1 and 2.
			for (byte i = 0; i < TrV_Main.Nodes.Count; i++) 
			{
				TrV_Main.Nodes[i].Text = TrMainlist[i];
			}
			for (byte i = 0; i < TrV_Main.Nodes[0].Nodes.Count; i++) 
			{
				TrV_Main.Nodes[0].Nodes[i].Text = TrMainlist[i+1];
			}
			TrV_Main.ExpandAll();

			// Show sets Visible back to true, so the modem page ends visible and in front of the
			// net page.
			UCmodem.Visible = false;
			UCmodemNet.Visible = true;

			UCmodem.Show();
			UCmodem.BringToFront();
			

            #endregion

            #region SETTINGS LOAD
			// The result is ignored because a failed load already leaves defaults in Settings.
			// Errors from applying them to the port are swallowed, so the window still opens.
			ProgramSettings.LoadSettingsFromRegistry(ref Settings);
            try
            {
                PortModem.SetPortSettings();
            }
            catch { }
            #endregion

			// Runs here because size events that arrived before rfMain was set were skipped.
			ReiszeVisual();



        }


        public static void ShowInquiry()
        {
            try
            {
                System.Diagnostics.Process HelpFileProcess = new System.Diagnostics.Process();
                // The bare file name is opened through the shell. Any failure is shown with the
                // hint appended.
                HelpFileProcess.StartInfo.FileName = HelpFileName;
                HelpFileProcess.StartInfo.UseShellExecute = true;
                HelpFileProcess.Start();
            }
            catch (Exception e)
            {
                DraraRia.VisLib.ShowErr(e.Message + C_ER_HelpFileName_OpeningFailed);
            }
        }

        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region SETTINGS SAVE
            // Settings are saved on every close, including the one EnableVisualMethod forces on
            // the assert marker.
            ProgramSettings.SaveSettingsToRegistry(Settings);
            #endregion

            Device.CheckThreads();

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            fVersion VersionWindow = new fVersion();
            VersionWindow.ShowInTaskbar = false;
            VersionWindow.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            VersionWindow.Dispose();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tStripCB_Device_TextChanged(object sender, EventArgs e)
        {
			// The module's page stands in front of the modem's pages while the module is chosen.
			UCmodule.Visible = ((ToolStripComboBox)sender).Text == DeviceType[(int)DEVICE_TYPE.DEVICE_TYPE_MODULE];
			UCmodule.BringToFront();
        }

        private void tStripB_ComSettings_Click(object sender, EventArgs e)
        {
            fCom ComSettingsWindow = new fCom();
            ComSettingsWindow.ShowInTaskbar = false;
            ComSettingsWindow.ShowDialog();
            ComSettingsWindow.Dispose();  
        }


        /// <summary>
        /// May be called from a worker thread; Invoke runs EnableVisualMethod on the UI thread and
        /// waits for it to finish.
        /// </summary>
        public static void EnableVisual(EXECUTION_RES res, string message)
        {
            rfMain.ExecutionLastRes = res;
            rfMain.ExecutionLastMessage = message;
            rfMain.Invoke(rfMain.varEnableVisual);
        }

        public void EnableVisualMethod()
        {

            // The assert marker is shown as an error and the form is closed.
            if (rfMain.ExecutionLastMessage == VisLib.C_Assert)
            {
                VisLib.ShowErr(rfMain.ExecutionLastMessage);
                this.Close(); // Закроем программу
                return;
            }

            // Any result other than the assert unlocks the window first. EXECUTION_RES.N falls to
            // default and only unlocks.
            ExecuteVisual(true, ExecutionLastRes);
            switch (ExecutionLastRes)
            {
                // On success, both modem pages reload their visuals.
                case EXECUTION_RES.SUCCESS:
                    L_ExecStatus.Text = CstrExecutionOk;
					ucModem.rfModem.SetModemVisual ();
					ucModemNet.rfModemNet.SetModemVisual();
                    break;
                // On error, the message is shown in a box and the net page's node count is
                // refreshed.
                case EXECUTION_RES.ERROR:
                    L_ExecStatus.Text = CstrExecutionError;
                    VisLib.ShowErr(rfMain.ExecutionLastMessage);
					ucModemNet.rfModemNet.SetNodesN();
                    break;
                case EXECUTION_RES.STOP:
                    L_ExecStatus.Text = CstrExecutionStop;
                    break;
                default: break;

            };
        }

        /// <summary>
        /// Locks the window for a new operation. The status text changes width, so the progress
        /// panel is moved, and the bar and the carried fraction both start from zero.
        /// </summary>
        public void DisableVisual()
        {
            L_ExecStatus.Text = CstrExecutionInPogress;
            fMain_SizeChanged_Proc();
            rfMain.PrBar_Execution.Value = 0;
            PrIntervalBuf = 0;
            ExecuteVisual(false, EXECUTION_RES.N);
        }

        private void ExecuteVisual(bool enableFl, EXECUTION_RES res)
        {
            P_Progress.Visible = !enableFl;
            toolStripMenuItem1.Enabled = enableFl;

			P_Main.Enabled = enableFl;
			// Cancel is re-enabled on every call because B_Cancel_Click disables it.
			B_Cancel.Enabled = true;

            PrBar_WorkAnim.Value = 0;
        }


        private void fMain_SizeChanged_Proc()
        {
            P_Progress.Left = (L_ExecStatus.Left * 2) + L_ExecStatus.Width;
        }
        private void fMain_SizeChanged(object sender, EventArgs e)
        {
            fMain_SizeChanged_Proc();
        }

        private void B_Cancel_Click(object sender, EventArgs e)
        {
            // Disabled at once, so a stop is requested only once until ExecuteVisual enables it
            // again.
            B_Cancel.Enabled = false;
            Device.SetStopFl();
        }

        public static void SetExecutionProgress()
        {
            rfMain.Invoke(rfMain.varExecutionProgress);
        }

        /// <summary>
        /// Adds PrInterval to the carried fraction and moves the bar by its whole part. With 8
        /// steps, PrInterval is 12.5: the first call moves 12 and keeps 0.5, and the second moves
        /// 13 and keeps 0, so 8 calls reach 100. Calls while the progress panel is hidden are
        /// ignored. A step that would pass Maximum is dropped, while its amount stays in the
        /// buffer.
        /// </summary>
        public static void ExecutionProgressMethod()
        {
            if (rfMain.P_Progress.Visible == false) return;

            PrIntervalBuf += PrInterval;

            if (PrIntervalBuf < 1) return;

            if (rfMain.PrBar_Execution.Value + (byte)(PrIntervalBuf) > rfMain.PrBar_Execution.Maximum) return;
            rfMain.PrBar_Execution.Value += (byte)(PrIntervalBuf);
            PrIntervalBuf -= (byte)(PrIntervalBuf);
        }


        /// <summary>
        /// The 100 matches PrBar_Execution's Maximum, which the designer leaves at its default, so
        /// InterN steps fill the bar. With more than 100 steps each step is worth less than 1, and
        /// ExecutionProgressMethod waits until the fraction adds up.
        /// </summary>
        public void PrBar_MakeInterval(
            UInt16 InterN
            )
        {
            /* INTERVAL CALCULATIONS */
            PrInterval = 100;
            PrInterval /= InterN;
        }




        private void toolStripMenuItem_ComSettings_Click(object sender, EventArgs e)
        {
            fCom ComSettingsWindow = new fCom();

            ComSettingsWindow.ShowDialog();
            ComSettingsWindow.Dispose();  

        }

		private void TrV_Main_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Only the two child nodes have StateImageIndex 1, so selecting the root does nothing.
			// Index is the position among siblings: 0 for the options node and 1 for the net node.
			if (TrV_Main.SelectedNode.StateImageIndex == 1)
			{
				switch (TrV_Main.SelectedNode.Index)
				{
					// Showing the modem page also hides the module page. The net page case does
					// not touch it and only brings the net page forward.
					case 0:
						UCmodule.Visible = false;
						UCmodem.Visible = true;

						UCmodem.Show();
						UCmodem.BringToFront();
						break;
					case 1:
						UCmodem.Visible = false;
						UCmodemNet.Visible = true;

						UCmodemNet.Show();
						UCmodemNet.BringToFront();
						break;

					default:
						break;
				}

				
			}

		}

		private void ReiszeVisual()
		{
			// Resize can arrive before Load sets rfMain; such calls are skipped, and Load calls
			// this once at its end.
			if (rfMain == null)
			{
				return;

			}
			// Both heights follow the outer form height, less a fixed margin and the bottom status
			// panel. For an outer height of 514 and the 44-pixel panel, the tree gets 388 and
			// P_Show gets 404.
			TrV_Main.Height = rfMain.Size.Height - 82 - P_Execution.Height;
			P_Show.Height = rfMain.Size.Height - 66 - P_Execution.Height;
		}


		private void fMain_Resize(object sender, EventArgs e)
		{
			ReiszeVisual();
		}

		

 
	}
}
