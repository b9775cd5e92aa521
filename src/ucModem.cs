/*
 * User control for reading and writing modem parameters and sending network commands. Every button
 * handler does the same three things in order. It resets the shared fMain.ModemOps operation set,
 * marks the wanted operations with a type and value, and then calls Device.ExecuteModemCmd. Read
 * results return through the public SetModemVisual, which copies StrVal from flagged READ
 * operations into the text boxes. Combo parameters are sent as the selected item's index byte, and
 * text-box parameters as raw text. Load fills captions and lists from Device tables and local
 * arrays, and stores the instance in rfModem.
 */
using System;
using System.Windows.Forms;
using DraraRia;


namespace ModemTools
{
	public partial class ucModem : UserControl
	{
		const string CstrComOptions = " Настройки ";

		const string CstrAddr       = "Адрес модуля:";
		const string CstrNetId      = "Идентификатор сети:";
		const string CstrFreq       = "Частота, используемая сетью, КГц:";
		const string CstrRead       = "Считать";
		const string CstrWrite      = "Записать";
		const string CstrDelete     = "Удалить все узлы";
		const string CstrDeleteTip  = "Удалить обнаруженные узлы и данные сети";
		const string CstrStartNet   = "Активировать построение";
		const string CstrStopNet    = "Остановить построение";
		const string CstrNet        = " Управление сетью ";
		const string CstrReadNetStatus = "Считать";
		const string CstNetStatus   = " Статус сети ";
		const string Cstr_WriteCommon= "Записать";
		const string CstrWritePars   = " Параметры для записи ";
		const string CstrDataRate    = "Скорость передачи данных, бит/c:";
		const string CstrSerialRate  = "Скорость COM-порта, бит/c:";
		const string CstrIOdelay     = "Задержка ввода/вывода, c:";
		const string CsrtReadWrite   = " Параметры для чтения/записи ";

		const string Cstr = "";


		/// <summary>
		/// 0xFFFF is 65535, five digits, which matches NetIdMaxSymbols; this ceiling is passed to
		/// VisLib.TB_ControlMaxVal on every edit of the net id box.
		/// </summary>
		public static ushort NetIdMaxVal      = 0xFFFF;//макс. значение идентификатора сети
		public static ushort NetIdMaxSymbols  = 5;     //макс. кол-во символов в идентификаторе сети

		public static ushort FreqMaxSymbols = 8;       //макс. кол-во символов в поле "Частота, используемая сетью"
		/// <summary>
		/// 0x1000000 is 16777216, eight digits, matching FreqMaxSymbols, which becomes the
		/// frequency box MaxLength.
		/// </summary>
		public static uint FreqMaxVal       = 0x1000000; //макс. значение частоты


		/// <summary>
		/// Captions use a comma as the decimal separator; since the selected index is what gets
		/// sent, "1,5" at index 2 goes out as byte 2. Load reads the first Device.IOdelaysN
		/// entries, so that count must not exceed eight.
		/// </summary>
		public static string[] IOdelays = new string[] {

			"0,5", "1", "1,5", "2", 
			"2,5", "3", "3,5", "4"
		};

		/// <summary>
		/// Load adds NetStatus[i] for every i below Device.ModemNetStatus.N, so N must not exceed
		/// the two entries here.
		/// </summary>
		public static string[] NetStatus = new string[]
		{
			"Построение сети активно",
			"Построение сети остановлено"
		};


		/// <summary>
		/// Assigned in the Load handler, so it is null until a Load fires and then refers to the
		/// most recently loaded instance.
		/// </summary>
		public static ucModem rfModem;

		public ucModem()
		{
			InitializeComponent();
		}

		private void ucModem_Load( object sender, EventArgs e )
		{
			rfModem = this;
			
			// The network group and delete button are hidden, yet their captions are still filled
			// below.
			GrB_Net.Visible = false;
			B_DelNodes.Visible = false;
			//***********************
			//Управление сетью
			//***********************
			GrB_Net.Text = CstrNet;
			B_DelNodes.Text = CstrDelete;
			//***********************
			//Старт/стоп сети
			//***********************
			B_StartNet.Text = CstrStartNet;
			B_StopNet.Text = CstrStopNet;
			//***********************
			//Статус сети
			//***********************
			GrB_NetStatus.Text = CstNetStatus;
			B_ReadNetStatus.Text = CstrRead;
			for ( byte i = 0; i < (byte)Device.ModemNetStatus.N; i++ )
				CB_NetStatus.Items.Add( NetStatus[i] );
			//***********************
			//Параметры для записи
			//***********************
			GrB_ParsToWrite.Text = CstrWritePars;
			B_CoomonWrite.Text = Cstr_WriteCommon;
			//***********************
			//Скорость передачи данных
			//***********************
			L_DataRate.Text = CstrDataRate;
			// Each item's index is the byte sent.
			for ( byte i = 0; i < Device.DataRatesN; i++ )
				CB_DataRate.Items.Add( Device.DataRates[i] );
			// Setting Text on a DropDownList combo selects the item with that text, so this makes
			// index 0 the default.
			CB_DataRate.Text = Device.DataRates[0];
			//***********************
			//Последовательный интерфейс
			//***********************
			L_SerialRate.Text = CstrSerialRate;
			for ( byte i = 0; i < Device.SerialRatesN; i++ )
				CB_SerialRate.Items.Add( Device.SerialRates[i] );
			// Defaults to the fifth serial rate, so Device.SerialRates must hold at least five
			// entries.
			CB_SerialRate.Text = Device.SerialRates[4];
			//***********************
			//Задержка ввода-вывода
			//***********************
			L_IOdelay.Text = CstrIOdelay;
			for ( byte i = 0; i < Device.IOdelaysN; i++ )
				CB_IOdelay.Items.Add( IOdelays[i] );
			CB_IOdelay.Text = IOdelays[0];
			//
			ChB_DataRate.Checked = true;
			ChB_SerialRate.Checked = true;
			ChB_IOdelay.Checked = true;
			//***********************
			//Параметры для чтения/записи
			//***********************
			GrB_ReadWirte.Text = CsrtReadWrite;
			L_Freq.Text = CstrFreq;
			// MaxLength only caps how many characters can be typed; the numeric ceiling is applied
			// separately in the TextChanged handlers.
			TB_Freq.MaxLength = FreqMaxSymbols;
			L_NetId.Text= CstrNetId;
			TB_NetId.MaxLength = NetIdMaxSymbols;
			B_Read.Text = CstrRead;
			B_Write.Text = CstrWrite;
			//
			ChB_Freq.Checked = true;
			ChB_NetId.Checked = true;
		}
//**********************************************************************************************
//Кнопка B_DelNodes
//**********************************************************************************************
		void B_DelNodes_click( object sender, EventArgs e )
		{
			// Reset comes before the flag is set, so the one operation flagged here is part of
			// this run; the stop, start and status handlers below repeat this sequence with their
			// own index.
			fMain.ModemOps.Reset();
			//
			fMain.ModemOps.Operations[(int)ModemOpsIndex.DEL_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Кнопка B_Stop_Click
//**********************************************************************************************
		void B_StopNet_Click( object sender, EventArgs e )
		{
			fMain.ModemOps.Reset();
			//
			fMain.ModemOps.Operations[(int)ModemOpsIndex.STOP_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Кнопка B_StartNet_Click
//**********************************************************************************************
		void B_StartNet_Click( object sender, EventArgs e )
		{
			fMain.ModemOps.Reset();
			//
			fMain.ModemOps.Operations[(int)ModemOpsIndex.START_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Кнопка B_ReadNetStatus
//**********************************************************************************************
		void B_ReadNetStatus_Click( object sender, EventArgs e )
		{
			fMain.ModemOps.Reset();
			//
			fMain.ModemOps.Operations[(int)ModemOpsIndex.NET_STATUS].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Функция проверки корректности ввода данных в Comboboxes и установка в пакет данных
//**********************************************************************************************
		bool Write( CheckBox chb, ComboBox cb, ModemOpsIndex index ) 
		{
			// True tells the caller to go on, false to abort; an unchecked box is skipped without
			// flagging anything.
			if ( !chb.Checked ) 
				return true;//продолжить выполнение
			
			// An empty selection shows a warning, focuses the combo and aborts the whole write
			// before any command runs.
			if ( cb.Text=="" )
			{
				VisLib.ShowWar( Main.ErNoPar );
				cb.Focus();
				//
				return false;//прерать выполнение
			}
			//
			fMain.ModemOps.Operations[(int)index].ExecuteFl = true;
			// The item's position, not its text, is sent; Convert.ToByte throws OverflowException
			// for an index outside 0 to 255.
			fMain.ModemOps.Operations[(int)index].Val = Convert.ToByte( cb.SelectedIndex );
			//
			return true;//продолжить выполнение
		}
//**********************************************************************************************
//Кнопка B_CoomonWrite
//**********************************************************************************************
		void B_CoomonWrite_Click( object sender, EventArgs e )
		{
			// Checked in order data rate, serial rate, I/O delay; a failure returns at once,
			// leaving earlier operations flagged but no command executed.
			fMain.ModemOps.Reset();
			//
			if ( !Write( ChB_DataRate, CB_DataRate, ModemOpsIndex.DATA_RATE ) ) 
				return;
			if ( !Write( ChB_SerialRate, CB_SerialRate, ModemOpsIndex.SERIAL_RATE ) ) 
				return;
			if ( !Write( ChB_IOdelay, CB_IOdelay, ModemOpsIndex.IO_DELAY ) ) 
				return;
			
			
			// Evaluated after the Write calls, which flag nothing when every box is unchecked, so
			// this warning fires with an empty operation set.
			if ( !ChB_DataRate.Checked && !ChB_SerialRate.Checked && !ChB_IOdelay.Checked ) 
			{ 
				VisLib.ShowWar( Main.ErNoChekedPars );
				return;
			}
			//
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Функция для установки параметров, выполняемых операций в визуальные поля
//**********************************************************************************************
		void SetVisualData( ref TextBox tb, ModemOpsIndex index )
		{
			// A result is copied only when the operation is both flagged and typed READ, so after
			// a write run the box text is left as typed.
			if ( (fMain.ModemOps.Operations[(int)index].ExecuteFl) && 
				 (fMain.ModemOps.Operations[(int)index].OperType==OPER_TYPE.READ) ) 
				tb.Text = fMain.ModemOps.Operations[(int)index].StrVal;
		}
		//
		public void SetModemVisual() 
		{
			// Reads nothing but the shared operation set, so the boxes show whatever StrVal holds
			// at the moment of the call.
			SetVisualData( ref TB_Freq, ModemOpsIndex.FREQ );
			SetVisualData( ref TB_NetId, ModemOpsIndex.NET_ID );
		}
//**********************************************************************************************
//Событие TextBox Freq - TextChanged
//**********************************************************************************************
		private void TB_Freq_TextChanged( object sender, EventArgs e )
		{
			// Runs on each text change with the frequency ceiling; keystrokes are filtered earlier
			// by TB_OnlyNum in KeyPress.
			VisLib.TB_ControlMaxVal( sender, FreqMaxVal );
		}
//**********************************************************************************************
//Событие TextBox Freq - KeyPress
//**********************************************************************************************
		private void TB_Freq_KeyPress( object sender, KeyPressEventArgs e )
		{
			VisLib.TB_OnlyNum( sender, e );
		}
//**********************************************************************************************
//Событие TextBox NetId - TextChanged
//**********************************************************************************************
		private void TB_NetId_TextChanged( object sender, EventArgs e )
		{
			VisLib.TB_ControlMaxVal( sender, NetIdMaxVal );
		}
//**********************************************************************************************
//Событие TextBox NetId - KeyPress
//**********************************************************************************************
		private void TB_NetId_KeyPress( object sender, KeyPressEventArgs e )
		{
			VisLib.TB_OnlyNum( sender, e );
		}
//**********************************************************************************************
//Функция для чтения параметров
//**********************************************************************************************
		void ReadPar( CheckBox chb, ref TextBox tb, ModemOpsIndex index ) 
		{ //перед чтением очищаем поля TextBoxes
			// A checked box is emptied before the command is sent, so afterwards it shows only
			// what SetVisualData copies in.
			if ( chb.Checked ) tb.Text = "";
			//
			if ( chb.Checked ) 
			{ 
				// Both type and flag are needed, because SetVisualData checks both before copying
				// the result back.
				fMain.ModemOps.Operations[(int)index].OperType=OPER_TYPE.READ;
				fMain.ModemOps.Operations[(int)index].ExecuteFl = true;
			}
		}
//**********************************************************************************************
//Кнопка B_Read
//**********************************************************************************************
		void B_Read_Click( object sender, EventArgs e )
		{
			// Unchecked fields are neither cleared nor flagged, so their boxes keep their current
			// text.
			fMain.ModemOps.Reset();
			//
			ReadPar( ChB_Freq, ref TB_Freq, ModemOpsIndex.FREQ );
			ReadPar( ChB_NetId, ref TB_NetId, ModemOpsIndex.NET_ID );
			//
			if ( !ChB_Freq.Checked && !ChB_NetId.Checked )
			{ 
				VisLib.ShowWar( Main.ErNoChekedPars );
				return;
			}
			//выполнение команд
			Device.ExecuteModemCmd();
		}
//**********************************************************************************************
//Функция для записи параметров
//**********************************************************************************************
		bool WritePar( CheckBox chb, ref TextBox tb, ModemOpsIndex index )
		{
			if ( !chb.Checked ) 
				return true;//продолжить выполнение
			
			// Only emptiness is checked here; digit-only entry and the maximum value come from the
			// box event handlers.
			if ( tb.Text == "" )
			{ 
				VisLib.ShowWar( Main.ErNoPar );
				tb.Focus();
				//
				return false;//прерать выполнение
			}
			//
			fMain.ModemOps.Operations[(int)index].OperType=OPER_TYPE.WRITE;
			fMain.ModemOps.Operations[(int)index].ExecuteFl = true;
			// The raw text is stored in StrVal, unlike the combo writes, which store an index byte
			// in Val.
			fMain.ModemOps.Operations[(int)index].StrVal = tb.Text;
			//
			return true;//продолжить выполнение
		}
//**********************************************************************************************
//Кнопка B_Write
//**********************************************************************************************
		void B_Write_Click( object sender, EventArgs e )
		{
			// Frequency is validated before net id; if frequency is empty, the net id box is never
			// checked and nothing is sent.
			fMain.ModemOps.Reset();
			//
			if ( !WritePar( ChB_Freq, ref TB_Freq, ModemOpsIndex.FREQ ) ) 
				return;
			if ( !WritePar( ChB_NetId, ref TB_NetId, ModemOpsIndex.NET_ID ) ) 
				return;
			if ( !ChB_Freq.Checked && !ChB_NetId.Checked )
			{ 
				VisLib.ShowWar( Main.ErNoChekedPars );
				return;
			}
			//выполнение команд
			Device.ExecuteModemCmd();
		}
	}
}
