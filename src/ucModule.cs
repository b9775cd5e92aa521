/*
 * User control that shows a module's address, network ID and frequency and limits what can be
 * typed into them. Its read button clears the boxes and starts Device.ExecuteModuleCmd.
 * FillModuleData later copies Device.ModulePars into the boxes through a delegate invoked on the
 * control's thread. Load must run first, since it stores the instance in rfModule and builds that
 * delegate.
 */
using System;
using System.Windows.Forms;

namespace ModemTools
{
    public partial class ucModule : UserControl
    {
        public delegate void Del_FillParsData();

        public const string CstrNetId = "Идентификатор сети:";
        public const string CstrFreq = "Частота, используемая сетью, КГц:";

        private const string CstrComOptions = @" Настройки ";
        private const string CstrAddr = "Адрес модуля:";
        private const string CstrRead = "Считать";
        private const string CstrWrite = "Записать";

        private const string Cstr = "";

        /// <summary>
        /// The instance whose Load ran last. It stays null until then, and FillModuleData depends
        /// on it.
        /// </summary>
        public static ucModule rfModule = null;
        public Del_FillParsData varFillParsData = null;


        public ucModule()
        {
            InitializeComponent();
        }

        private void ucModule_Load(object sender, EventArgs e)
        {
            ucModule.rfModule = this;

            GrB_ComSettings.Text = CstrComOptions;
            L_Addr.Text = CstrAddr;
            L_NetId.Text = CstrNetId;
            L_Freq.Text = CstrFreq;

            // Box lengths come from limits defined in ucModem and Device.
            TB_NetId.MaxLength = ucModem.NetIdMaxSymbols;
            TB_Addr.MaxLength = Device.AddrMaxSymbols;
            TB_Freq.MaxLength = ucModem.FreqMaxSymbols;

            tStripB_ModuleRead.Text = CstrRead;
            tStripB_ModuleWrite.Text = CstrWrite;

            // Stored so that FillModuleData can pass it to Invoke.
            this.varFillParsData = new Del_FillParsData(this.FillModuleDataMehtod);
        }
        
        private void TB_NetId_TextChanged(object sender, EventArgs e)
        {
            DraraRia.VisLib.TB_ControlMaxVal(sender, ucModem.NetIdMaxVal);
        }

        private void TB_NetId_KeyPress(object sender, KeyPressEventArgs e)
        {
           DraraRia.VisLib.TB_OnlyNum(sender, e);
        }

        private void TB_Freq_TextChanged(object sender, EventArgs e)
        {
            DraraRia.VisLib.TB_ControlMaxVal(sender, ucModem.FreqMaxVal);
        }

        private void TB_Freq_KeyPress(object sender, KeyPressEventArgs e)
        {
            DraraRia.VisLib.TB_OnlyNum(sender, e);
        }

        /// <summary>
        /// The address box takes hex input, while the other two boxes take numbers and also clamp
        /// through their TextChanged handlers.
        /// </summary>
        private void TB_Addr_KeyPress(object sender, KeyPressEventArgs e)
        {
            DraraRia.VisLib.TB_OnlyHex(sender, e);
        }

        private void tStripB_ModuleRead_Click(object sender, EventArgs e)
        {
            // No modem operation is shown again when the read ends.
            fMain.ModemOps.Reset();
            // Old values are cleared before the read, so none stay visible while it runs.
            this.TB_Addr.Text = ucModule.Cstr;
            this.TB_Freq.Text = ucModule.Cstr;
            this.TB_NetId.Text = ucModule.Cstr;
            Device.ExecuteModuleCmd(OPER_TYPE.READ);
        }

        
        public void FillModuleDataMehtod()
        {
            this.TB_Addr.Text = Device.ModulePars.Addr;
            this.TB_Freq.Text = Device.ModulePars.Freq;
            this.TB_NetId.Text = Device.ModulePars.NetId;
        }

        public static void FillModuleData()
        {
            // Invoke runs the delegate on the thread that owns the control and waits for it, so
            // this can be called from another thread.
            ucModule.rfModule.Invoke(ucModule.rfModule.varFillParsData);
        }

        
    }
}
