/*
 * Presents a modal dialog for choosing the serial port and line format, filling its lists from the
 * registry or a fallback range and loading the current values from fMain.Settings.ComSettings. On
 * OK, the chosen data bits, parity and stop bits are checked against four accepted formats. Only
 * if they pass are the values written back to the shared settings and PortModem.SetPortSettings
 * called to apply them. GetComPorts runs on load and again each time the port list drops down.
 * GetPortNum is public and static, so it turns any "COM<n>" selection into a port number for other
 * callers too.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using DraraRia;

namespace ModemTools
{
    #region CLASS-fCom

    public class fCom : Form
    {
        #region CONSTANTS

        private const string C_FormCaption = "Настройки COM-порта";

        /// <summary>
        /// Shown when OK is pressed with a combination outside the four accepted in B_Ok_Click; the
        /// text lists the same four formats, so both must change together.
        /// </summary>
        private const string C_ER_NOT_SUPPORT = "Устройство не поддерживает данный формат байта\nПоддерживаемые форматы: 8-Нет-1, 8-Нет-2, 7-Нечёт-1, 7-Чёт-1";

        private const string C_NO = "Нет";
        private const string C_ODD = "Нечёт";
        private const string C_EVEN = "Чёт";

        private const string C_STOPBIT_ONE = "1";
        private const string C_STOPBIT_TWO = "2";

        private const string C_B_Ok = "OK";
        private const string C_B_Cancel = "Отмена";

        private const string C_PortN = "COM-порт:";
        private const string C_Rate = "Скорость (бит/с):";
        private const string C_DataBits = "Битов данных:";
        private const string C_Parity = "Чётность:";
        private const string C_Stop_Bits = "Стоповых битов:";

        private const string C_Def = "";

        /// <summary>
        /// Shown by GetPortNum when the selected name cannot be parsed, just before it falls back
        /// to port 1.
        /// </summary>
        public const string C_NOT_IncPortName = "Ошибка при применении COM-порта. Возможно, название выбранного COM-порта не соответствует формату ''COM<номер порта>''. Будет выбран порт ''COM1''";
        /// <summary>
        /// Prefix used to build fallback names and, by its length, to strip names back to a number
        /// in GetPortNum.
        /// </summary>
        public const string C_COM = "COM";

        #endregion
        #region COMPONENET INIT

        private System.ComponentModel.IContainer components;

        private Panel panel1;
        private Label L_StopBits;
        private Label L_Parity;
        private Label L_DataBits;
        private Label L_Rate;
        private Label L_PortN;
        private Button B_Cancel;
        private Button B_Ok;
        private ComboBox CB_StopBits;
        private ComboBox CB_Parity;
        private ComboBox CB_Rate;
        private ComboBox CB_PortN;
        private ComboBox CB_DataBits;

        #endregion
        #region INSERTS

        [DllImport("user32.dll", EntryPoint = "MessageBox")] public static extern int Api_MessageBox( int hWnd, string strMessage, string strCaption, uint uiType);

        #endregion
        #region INTERNAL PROCEDURES - COM-Ports

        /// <summary>
        /// Получение списка COM-портов с машины.
        /// </summary>
        /// <param name="CB">Контрол, через который будет осуществлён вывод списка.</param>
        /// <returns>Возращает логическое значение, в зависимости от успеха или неудачи.</returns>
        private static bool GetMashineComPorts(ComboBox CB)
        {
            // Any failure, including a missing SERIALCOMM key that leaves Key null, falls through
            // to the catch and reports false so the caller can use its fallback list.
            try
            {
                // Each value under this key maps a device name to the port name, such as "COM3",
                // that the list shows.
                RegistryKey Key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                string[] Buff = Key.GetValueNames();
                string[] RegistryComs = new String[Buff.Length];

                byte I;
                for (I = 0; I < Buff.Length; I++)
                {
                    // The value data, not the value name, is what ends up in the list.
                    RegistryComs[I] = (string)Key.GetValue(Buff[I]);
                }
                Key.Close();

                Sorting SortCom = new Sorting();
                // Ordering happens before anything is added, so items appear in the order
                // SortStrArray leaves rather than registry order.
                SortCom.SortStrArray(RegistryComs);

                for (I = 0; I < Buff.Length; I++)
                {
                    CB.Items.Add(RegistryComs[I]);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Получение списка COM-портов и занесение его в указанный контрол.
        /// </summary>
        /// <param name="CB">Контрол, куда будет занесён список COM-портов</param>
        public static void GetComPorts(ComboBox CB)
        {
            // The current text is captured before clearing so the user's port can be reselected if
            // it still exists after the refresh.
            string PortName = CB.Text;
            CB.Items.Clear();

            byte I;
            if (!GetMashineComPorts(CB))
            {
                //Если COM-порта с машины не были считаны
                CB.Items.Clear();
                // Fallback fills COM0 through COM254, since the byte counter stops before 255.
                for (I = 0; I < 255; I++)
                {
                    CB.Items.Add(C_COM + I.ToString());
                }
            }

            ushort Index;
            for (Index = 0; Index < CB.Items.Count; Index++)
            {
                if (PortName == CB.Items[Index].ToString())
                {
                    //Если есть уже выбранный COM-порт
                    break;
                }
            }

            // Index equals Count only when the loop ran out without a match; with "COM3" selected
            // and the list COM1, COM3, the loop breaks at 1 and COM3 stays selected.
            if (Index < CB.Items.Count)
            {
                CB.Text = PortName;
            }
            else
            {
                //Иначе выбор первого порта из списка
                if (CB.Items.Count > 0)
                {
                    // If the old port is gone the first one is picked; with an empty list the text
                    // is left as it was.
                    CB.Text = CB.Items[0].ToString();
                }
            }
        }
        #endregion
        #region FORM EVENTS

        public fCom ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Событие отображения формы
        /// </summary>
        /// <param name="sender">Форма</param>
        /// <param name="e"></param>
        private void fCom_Load(object sender, EventArgs e)
        {
            this.Text = C_FormCaption;
            // This makes the Cancel button close the dialog with DialogResult.Cancel without a
            // click handler of its own.
            this.B_Cancel.DialogResult = DialogResult.Cancel;
            this.B_Ok.Text = C_B_Ok;
            this.B_Cancel.Text = C_B_Cancel;

            this.L_PortN.Text = C_PortN;
            this.L_Rate.Text = C_Rate;
            this.L_DataBits.Text = C_DataBits;
            this.L_Parity.Text = C_Parity;
            this.L_StopBits.Text = C_Stop_Bits;

            //Заполнение выпадающих списков
            //Список со списком имеющихся COM-портов
            GetComPorts(this.CB_PortN);

            // Rates are stored as text; B_Ok_Click converts the selected item back with
            // Convert.ToUInt32.
            this.CB_Rate.Items.Clear();
            this.CB_Rate.Items.Add("2400");
            this.CB_Rate.Items.Add("4800");
            this.CB_Rate.Items.Add("9600");
            this.CB_Rate.Items.Add("19200");
            this.CB_Rate.Items.Add("38400");
            this.CB_Rate.Items.Add("57600");
            this.CB_Rate.Items.Add("115200");

            this.CB_DataBits.Items.Clear();
            this.CB_DataBits.Items.Add("7");
            this.CB_DataBits.Items.Add("8");

            // The order none, odd, even matters: B_Ok_Click uses the selected index as the parity
            // value, so indexes 0, 1, 2 must match the PARITY values compared there.
            this.CB_Parity.Items.Clear();
            this.CB_Parity.Items.Add(C_NO);
            this.CB_Parity.Items.Add(C_ODD);
            this.CB_Parity.Items.Add(C_EVEN);

            this.CB_StopBits.Items.Clear();
            this.CB_StopBits.Items.Add("1");
            this.CB_StopBits.Items.Add("2");

            //Приведение комбобоксов к соотвествию с сохраннёнными значениями
            this.CB_PortN.Text = C_COM + fMain.Settings.ComSettings.m_COMNumber.ToString();
            this.CB_Rate.Text = Convert.ToString(fMain.Settings.ComSettings.m_BaudRate);
            this.CB_DataBits.Text = Convert.ToString(fMain.Settings.ComSettings.m_ByteSize);
            // A stored parity other than the three listed leaves the parity box without a matching
            // text.
            if (fMain.Settings.ComSettings.m_Parity == Convert.ToByte(PARITY.NOPARITY))
                CB_Parity.Text = C_NO;
            else if (fMain.Settings.ComSettings.m_Parity == Convert.ToByte(PARITY.ODDPARITY))
                CB_Parity.Text = C_ODD;
            else if(fMain.Settings.ComSettings.m_Parity == Convert.ToByte(PARITY.EVENPARITY))
                CB_Parity.Text = C_EVEN;

            // Stored stop bits of 0 show as "1" and 2 as "2"; any other stored code leaves the box
            // without a matching text.
            if (fMain.Settings.ComSettings.m_StopBits == 0)
                CB_StopBits.Text = C_STOPBIT_ONE;
            else if (fMain.Settings.ComSettings.m_StopBits == 2)
                CB_StopBits.Text = C_STOPBIT_TWO;
        }

        //Событие формы (присходит закрытие формы настроек COM и проверяются введённые данные)
        private void B_Ok_Click(object sender, EventArgs e)
        {
            //Проверка отклонений от поддерживаемых форматов
            byte ByteSize = Convert.ToByte(CB_DataBits.SelectedItem);
            byte Parity;
            byte StopBit;
            // Any item other than "1" is treated as two stop bits.
            if (CB_StopBits.SelectedItem.ToString() == C_STOPBIT_ONE)
                StopBit = Convert.ToByte(STOP_BITS.ONESTOPBIT);
            else
                StopBit = Convert.ToByte(STOP_BITS.TWOSTOPBITS);

            // Index 0, 1 or 2 becomes the parity code directly, relying on the item order set in
            // fCom_Load.
            Parity = Convert.ToByte(CB_Parity.SelectedIndex);

            // Only 8-N-1, 8-N-2, 7-O-1 and 7-E-1 pass; 7 data bits with no parity fails every
            // clause and shows the error while the dialog stays open.
            if ((ByteSize == Convert.ToByte(DATA_BITS.EIGHT) && Parity == Convert.ToByte(PARITY.NOPARITY) && StopBit == Convert.ToByte(STOP_BITS.ONESTOPBIT)) ||
                (ByteSize == Convert.ToByte(DATA_BITS.EIGHT) && Parity == Convert.ToByte(PARITY.NOPARITY) && StopBit == Convert.ToByte(STOP_BITS.TWOSTOPBITS)) ||
                (ByteSize == Convert.ToByte(DATA_BITS.SEVEN) && Parity == Convert.ToByte(PARITY.ODDPARITY) && StopBit == Convert.ToByte(STOP_BITS.ONESTOPBIT)) ||
                (ByteSize == Convert.ToByte(DATA_BITS.SEVEN) && Parity == Convert.ToByte(PARITY.EVENPARITY) && StopBit == Convert.ToByte(STOP_BITS.ONESTOPBIT)))
            {
                //Сохраняем данные в глобальные переменные
                GetPortNum(ref CB_PortN, ref fMain.Settings.ComSettings.m_COMNumber);
                // GetPortNum on the line above has already stored the port number, or 1 with a
                // notice if parsing failed.
                fMain.Settings.ComSettings.m_BaudRate  = Convert.ToUInt32(CB_Rate.SelectedItem);
                fMain.Settings.ComSettings.m_ByteSize  = ByteSize;
                fMain.Settings.ComSettings.m_StopBits  = StopBit;
                // Flow control is reset to 0 on every save, since the dialog offers no choice for
                // it.
                fMain.Settings.ComSettings.m_FlowControl = 0;
                fMain.Settings.ComSettings.m_Parity = Parity;

                // The port is reconfigured only after all fields are written, and the dialog
                // closes only after that call returns.
                PortModem.SetPortSettings();
                Close();
            }
            else
            {
                // The dialog stays open, so the user can correct the selection and press OK again.
                VisLib.ShowErr(C_ER_NOT_SUPPORT);
            }
        }
        /// <summary>
        /// Обновление списка COM-портов при клике на выпадающий список
        /// </summary>
        private void CB_PortN_DropDown(object sender, EventArgs e)
        {
            // Refreshing on each drop-down picks up ports that appeared while the dialog was open,
            // and GetComPorts keeps the current port if it is still listed.
            GetComPorts(this.CB_PortN);//Заполнение выпадающего списка выбора COM-порта
        }
        #endregion

        #region External PROCEDURES - GetComPort

        /// <summary>
        /// Получить индекс COM-порта
        /// </summary>
        /// <param name="CB">Контрол, в котором находится название COM-порта. Формат имени "COM\#(где # - индекс COM-порта)".</param>
        /// <param name="Setting">Переменная, куда будет загружен индекс COM-порта из контрола.</param>
        public static void GetPortNum(ref ComboBox CB, ref ushort Setting)
        {
            try
            {
                //Сохранение номера порта из комбобокса
                string Buff = CB.SelectedItem.ToString();
                // The prefix is dropped by length, so "COM12" becomes "12" and Setting becomes 12.
                Buff = Buff.Substring(C_COM.Length);
                Setting = Convert.ToUInt16(Buff);
            }
            catch (Exception)
            {
                // A null selection, a non-numeric remainder or a number above 65535 lands here,
                // and the port number falls back to 1.
                VisLib.ShowNot(C_NOT_IncPortName);
                Setting = 1;
            }
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the designer container's components only on an explicit Dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
              if( disposing )
              {
                    if( components != null )
                          components.Dispose();
              }
              base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Button and label texts set here are replaced in fCom_Load; only OK's Click and the port
        /// list's DropDown are wired to handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCom));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CB_DataBits = new System.Windows.Forms.ComboBox();
            this.B_Cancel = new System.Windows.Forms.Button();
            this.B_Ok = new System.Windows.Forms.Button();
            this.CB_StopBits = new System.Windows.Forms.ComboBox();
            this.CB_Parity = new System.Windows.Forms.ComboBox();
            this.CB_Rate = new System.Windows.Forms.ComboBox();
            this.CB_PortN = new System.Windows.Forms.ComboBox();
            this.L_StopBits = new System.Windows.Forms.Label();
            this.L_Parity = new System.Windows.Forms.Label();
            this.L_DataBits = new System.Windows.Forms.Label();
            this.L_Rate = new System.Windows.Forms.Label();
            this.L_PortN = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CB_DataBits);
            this.panel1.Controls.Add(this.B_Cancel);
            this.panel1.Controls.Add(this.B_Ok);
            this.panel1.Controls.Add(this.CB_StopBits);
            this.panel1.Controls.Add(this.CB_Parity);
            this.panel1.Controls.Add(this.CB_Rate);
            this.panel1.Controls.Add(this.CB_PortN);
            this.panel1.Controls.Add(this.L_StopBits);
            this.panel1.Controls.Add(this.L_Parity);
            this.panel1.Controls.Add(this.L_DataBits);
            this.panel1.Controls.Add(this.L_Rate);
            this.panel1.Controls.Add(this.L_PortN);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 358);
            this.panel1.TabIndex = 0;
            // 
            // CB_DataBits
            // 
            this.CB_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DataBits.FormattingEnabled = true;
            this.CB_DataBits.Location = new System.Drawing.Point(37, 152);
            this.CB_DataBits.Name = "CB_DataBits";
            this.CB_DataBits.Size = new System.Drawing.Size(219, 24);
            this.CB_DataBits.TabIndex = 12;
            // 
            // B_Cancel
            // 
            this.B_Cancel.Location = new System.Drawing.Point(187, 316);
            this.B_Cancel.Name = "B_Cancel";
            this.B_Cancel.Size = new System.Drawing.Size(90, 30);
            this.B_Cancel.TabIndex = 11;
            this.B_Cancel.Text = "B_Cancel";
            this.B_Cancel.UseVisualStyleBackColor = true;
            // 
            // B_Ok
            // 
            this.B_Ok.Location = new System.Drawing.Point(95, 316);
            this.B_Ok.Name = "B_Ok";
            this.B_Ok.Size = new System.Drawing.Size(93, 30);
            this.B_Ok.TabIndex = 10;
            this.B_Ok.Text = " B_Ok";
            this.B_Ok.UseVisualStyleBackColor = true;
            this.B_Ok.Click += new System.EventHandler(this.B_Ok_Click);
            // 
            // CB_StopBits
            // 
            this.CB_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_StopBits.FormattingEnabled = true;
            this.CB_StopBits.Location = new System.Drawing.Point(37, 267);
            this.CB_StopBits.Name = "CB_StopBits";
            this.CB_StopBits.Size = new System.Drawing.Size(219, 24);
            this.CB_StopBits.TabIndex = 9;
            // 
            // CB_Parity
            // 
            this.CB_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Parity.FormattingEnabled = true;
            this.CB_Parity.Location = new System.Drawing.Point(37, 209);
            this.CB_Parity.Name = "CB_Parity";
            this.CB_Parity.Size = new System.Drawing.Size(219, 24);
            this.CB_Parity.TabIndex = 8;
            // 
            // CB_Rate
            // 
            this.CB_Rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Rate.FormattingEnabled = true;
            this.CB_Rate.Location = new System.Drawing.Point(37, 96);
            this.CB_Rate.Name = "CB_Rate";
            this.CB_Rate.Size = new System.Drawing.Size(219, 24);
            this.CB_Rate.TabIndex = 6;
            // 
            // CB_PortN
            // 
            this.CB_PortN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PortN.FormattingEnabled = true;
            this.CB_PortN.Location = new System.Drawing.Point(37, 40);
            this.CB_PortN.Name = "CB_PortN";
            this.CB_PortN.Size = new System.Drawing.Size(219, 24);
            this.CB_PortN.TabIndex = 5;
            this.CB_PortN.DropDown += new System.EventHandler(this.CB_PortN_DropDown);
            // 
            // L_StopBits
            // 
            this.L_StopBits.AutoSize = true;
            this.L_StopBits.Location = new System.Drawing.Point(34, 247);
            this.L_StopBits.Name = "L_StopBits";
            this.L_StopBits.Size = new System.Drawing.Size(76, 17);
            this.L_StopBits.TabIndex = 4;
            this.L_StopBits.Text = "L_StopBits";
            // 
            // L_Parity
            // 
            this.L_Parity.AutoSize = true;
            this.L_Parity.Location = new System.Drawing.Point(34, 189);
            this.L_Parity.Name = "L_Parity";
            this.L_Parity.Size = new System.Drawing.Size(60, 17);
            this.L_Parity.TabIndex = 3;
            this.L_Parity.Text = "L_Parity";
            // 
            // L_DataBits
            // 
            this.L_DataBits.AutoSize = true;
            this.L_DataBits.Location = new System.Drawing.Point(34, 132);
            this.L_DataBits.Name = "L_DataBits";
            this.L_DataBits.Size = new System.Drawing.Size(77, 17);
            this.L_DataBits.TabIndex = 2;
            this.L_DataBits.Text = "L_DataBits";
            // 
            // L_Rate
            // 
            this.L_Rate.AutoSize = true;
            this.L_Rate.Location = new System.Drawing.Point(34, 76);
            this.L_Rate.Name = "L_Rate";
            this.L_Rate.Size = new System.Drawing.Size(54, 17);
            this.L_Rate.TabIndex = 1;
            this.L_Rate.Text = "L_Rate";
            // 
            // L_PortN
            // 
            this.L_PortN.AutoSize = true;
            this.L_PortN.Location = new System.Drawing.Point(34, 20);
            this.L_PortN.Name = "L_PortN";
            this.L_PortN.Size = new System.Drawing.Size(60, 17);
            this.L_PortN.TabIndex = 0;
            this.L_PortN.Text = "L_PortN";
            // 
            // fCom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 358);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fCom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "fCom";
            this.Load += new System.EventHandler(this.fCom_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #endregion

    }
    #endregion

 }
