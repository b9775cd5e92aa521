/*
 * Shows an about dialog with the program name, a version string, a build timestamp decoded from
 * the assembly version, a purpose line and the rights holder's contact text. All text is set in
 * fVersion_Load, which then repositions some labels using their new auto-sized widths. Clicking
 * the site label hands the site name to the shell through ExecUrl.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace ModemTools
{
    #region CLASS-fVersion

    public class fVersion : Form
    {
        #region CONSTANTS

        public const string C_Ver = "Версия: ";
        public const string C_Build = "Сборка: ";
        public const string C_Purpose = "Назначение:";
        public const string C_PurposeText = "Настройка и тестирование CE831C1.03";
        public const string C_OwnerData = "Сведения о правообладателе:";

        public const string C_CompanyName = "000000, Россия, г. Образцово, ул. Примерная, 1.\r" +
                                            "Тел.: 8-800-000-00-00 (горячая линия, звонок бесплатный);\r" +
                                            "(0000) 00-00-00 (канцелярия). Факс: (0000) 00-00-01\r" +
                                            "(центр консультации), (0000) 00-00-02.\r" +
                                            "E-mail: support@vendor.example (тех. поддержка),\r" +
                                            "office@vendor.example";

        public const string C_Site = "Сайт:";
        public const string C_SiteName = "www.vendor.example";
        public const string C_Def = "";

        #endregion

        #region CONSTANTS

        private const ushort C_TextDiv = 1;

        #endregion

        #region COMPONENET INIT

        private System.ComponentModel.IContainer components;

        private Panel P_Version;
        private PictureBox PictB_Com;
        private Label L_Build;
        private Label L_ProgName;
        private Label L_Ver;
        private Panel P_Separ2;
        private Panel P_Separ1;
        private Label L_CompanyName;
        private Label L_Site;
        private Label L_SiteName;
        private Panel panel1;
        private Label L_Purpose;
        private Label L_PurposeText;
        private Panel panel2;
        private Label L_OwnerData;

        #endregion
        #region INTERNAL PROCEDURES

        /// <summary>
        /// Starts the string through the shell so the system's default handler opens it; any
        /// exception is swallowed, so a click that cannot open anything does nothing.
        /// </summary>
        private static void ExecUrl(string Url)
        {
            try
            {
                Process Proc = new Process();

                Proc.StartInfo.FileName = Url;
                Proc.StartInfo.UseShellExecute = true;
                Proc.Start();
                Proc.Dispose();
            }
            catch
            {
            }
        }

        #endregion
        #region FORM EVENTS

        public fVersion ()
        {
            InitializeComponent();
        }

        private void fVersion_Load(object sender, EventArgs e)
        {
            // Centres the picture horizontally within the panel, then shifts it 3 pixels right.
            this.PictB_Com.Left = (this.P_Version.Width - this.PictB_Com.Width) / 2 + 3;

            Version Ver = Assembly.GetExecutingAssembly().GetName().Version;
            DateTime Day = new DateTime(2000,1,1);
            // Build counts days from the base date and Revision counts two-second steps, as with
            // wildcard assembly versions; Build 100 and Revision 3600 add 100 days and 7200
            // seconds, two hours.
            DateTime Date = Day.AddDays(Ver.Build).AddSeconds(Ver.Revision * 2);

            
            this.Text = fMain.C_Ver;
            this.L_ProgName.Text = fMain.C_APP_NAME;

            // Only major and minor appear here, joined with fMain's separator and suffix; build
            // and revision are shown as the date instead.
            this.L_Ver.Text = C_Ver +
                              Ver.Major.ToString() + fMain.C_VER_DEVIDER +
                              Ver.Minor.ToString() + fMain.C_VER_LETTER;
            this.L_Build.Text = C_Build + Date.ToString();

            this.L_CompanyName.Text = C_CompanyName;
            // Centering runs after the text is set, so the auto-sized width already fits the new
            // text.
            this.L_CompanyName.Left = (P_Version.Width - this.L_CompanyName.Width) / 2;

            this.L_Site.Text = C_Site;
            this.L_SiteName.Text = C_SiteName;
            // Placed one pixel right of the site caption, which depends on that caption's text
            // being set two lines above.
            this.L_SiteName.Left = L_Site.Left + L_Site.Width + 1;

            this.L_Purpose.Text = C_Purpose;
            this.L_PurposeText.Text = C_PurposeText;
            this.L_OwnerData.Text = C_OwnerData;
        }

        private void L_SiteName_Click(object sender, EventArgs e)
        {
            ExecUrl(C_SiteName);
        }

        #endregion

        #region Windows Form Designer generated code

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fVersion));
            this.P_Version = new System.Windows.Forms.Panel();
            this.L_OwnerData = new System.Windows.Forms.Label();
            this.L_Purpose = new System.Windows.Forms.Label();
            this.L_PurposeText = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.L_SiteName = new System.Windows.Forms.Label();
            this.L_Site = new System.Windows.Forms.Label();
            this.L_CompanyName = new System.Windows.Forms.Label();
            this.P_Separ1 = new System.Windows.Forms.Panel();
            this.P_Separ2 = new System.Windows.Forms.Panel();
            this.L_Ver = new System.Windows.Forms.Label();
            this.PictB_Com = new System.Windows.Forms.PictureBox();
            this.L_Build = new System.Windows.Forms.Label();
            this.L_ProgName = new System.Windows.Forms.Label();
            this.P_Version.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictB_Com)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Version
            // 
            this.P_Version.Controls.Add(this.L_OwnerData);
            this.P_Version.Controls.Add(this.L_Purpose);
            this.P_Version.Controls.Add(this.L_PurposeText);
            this.P_Version.Controls.Add(this.panel2);
            this.P_Version.Controls.Add(this.panel1);
            this.P_Version.Controls.Add(this.L_SiteName);
            this.P_Version.Controls.Add(this.L_Site);
            this.P_Version.Controls.Add(this.L_CompanyName);
            this.P_Version.Controls.Add(this.P_Separ1);
            this.P_Version.Controls.Add(this.P_Separ2);
            this.P_Version.Controls.Add(this.L_Ver);
            this.P_Version.Controls.Add(this.PictB_Com);
            this.P_Version.Controls.Add(this.L_Build);
            this.P_Version.Controls.Add(this.L_ProgName);
            this.P_Version.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Version.Location = new System.Drawing.Point(0, 0);
            this.P_Version.Name = "P_Version";
            this.P_Version.Size = new System.Drawing.Size(448, 505);
            this.P_Version.TabIndex = 0;
            // 
            // L_OwnerData
            // 
            this.L_OwnerData.AutoSize = true;
            this.L_OwnerData.Location = new System.Drawing.Point(20, 333);
            this.L_OwnerData.Name = "L_OwnerData";
            this.L_OwnerData.Size = new System.Drawing.Size(95, 17);
            this.L_OwnerData.TabIndex = 57;
            this.L_OwnerData.Text = "L_OwnerData";
            // 
            // L_Purpose
            // 
            this.L_Purpose.AutoSize = true;
            this.L_Purpose.Location = new System.Drawing.Point(20, 248);
            this.L_Purpose.Name = "L_Purpose";
            this.L_Purpose.Size = new System.Drawing.Size(77, 17);
            this.L_Purpose.TabIndex = 56;
            this.L_Purpose.Text = "L_Purpose";
            // 
            // L_PurposeText
            // 
            this.L_PurposeText.AutoSize = true;
            this.L_PurposeText.Location = new System.Drawing.Point(20, 281);
            this.L_PurposeText.Name = "L_PurposeText";
            this.L_PurposeText.Size = new System.Drawing.Size(104, 17);
            this.L_PurposeText.TabIndex = 55;
            this.L_PurposeText.Text = "L_PurposeText";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(5, 316);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(440, 1);
            this.panel2.TabIndex = 54;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(0, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(440, 1);
            this.panel1.TabIndex = 53;
            // 
            // L_SiteName
            // 
            this.L_SiteName.AutoSize = true;
            this.L_SiteName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_SiteName.ForeColor = System.Drawing.Color.Blue;
            this.L_SiteName.Location = new System.Drawing.Point(70, 460);
            this.L_SiteName.Name = "L_SiteName";
            this.L_SiteName.Size = new System.Drawing.Size(85, 17);
            this.L_SiteName.TabIndex = 49;
            this.L_SiteName.Text = "L_SiteName";
            this.L_SiteName.Click += new System.EventHandler(this.L_SiteName_Click);
            // 
            // L_Site
            // 
            this.L_Site.AutoSize = true;
            this.L_Site.Location = new System.Drawing.Point(20, 460);
            this.L_Site.Name = "L_Site";
            this.L_Site.Size = new System.Drawing.Size(48, 17);
            this.L_Site.TabIndex = 47;
            this.L_Site.Text = "L_Site";
            // 
            // L_CompanyName
            // 
            this.L_CompanyName.AutoSize = true;
            this.L_CompanyName.Location = new System.Drawing.Point(20, 359);
            this.L_CompanyName.Name = "L_CompanyName";
            this.L_CompanyName.Size = new System.Drawing.Size(120, 17);
            this.L_CompanyName.TabIndex = 46;
            this.L_CompanyName.Text = "L_CompanyName";
            // 
            // P_Separ1
            // 
            this.P_Separ1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Separ1.BackColor = System.Drawing.SystemColors.Control;
            this.P_Separ1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Separ1.Location = new System.Drawing.Point(2, 143);
            this.P_Separ1.Name = "P_Separ1";
            this.P_Separ1.Size = new System.Drawing.Size(440, 1);
            this.P_Separ1.TabIndex = 45;
            // 
            // P_Separ2
            // 
            this.P_Separ2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Separ2.BackColor = System.Drawing.SystemColors.Control;
            this.P_Separ2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Separ2.Location = new System.Drawing.Point(2, 230);
            this.P_Separ2.Name = "P_Separ2";
            this.P_Separ2.Size = new System.Drawing.Size(440, 1);
            this.P_Separ2.TabIndex = 44;
            // 
            // L_Ver
            // 
            this.L_Ver.AutoSize = true;
            this.L_Ver.Location = new System.Drawing.Point(20, 162);
            this.L_Ver.Name = "L_Ver";
            this.L_Ver.Size = new System.Drawing.Size(46, 17);
            this.L_Ver.TabIndex = 3;
            this.L_Ver.Text = "L_Ver";
            // 
            // PictB_Com
            // 
            this.PictB_Com.Image = ((System.Drawing.Image)(resources.GetObject("PictB_Com.Image")));
            this.PictB_Com.Location = new System.Drawing.Point(61, 12);
            this.PictB_Com.Name = "PictB_Com";
            this.PictB_Com.Size = new System.Drawing.Size(329, 39);
            this.PictB_Com.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictB_Com.TabIndex = 2;
            this.PictB_Com.TabStop = false;
            // 
            // L_Build
            // 
            this.L_Build.AutoSize = true;
            this.L_Build.Location = new System.Drawing.Point(20, 193);
            this.L_Build.Name = "L_Build";
            this.L_Build.Size = new System.Drawing.Size(55, 17);
            this.L_Build.TabIndex = 1;
            this.L_Build.Text = "L_Build";
            // 
            // L_ProgName
            // 
            this.L_ProgName.AutoSize = true;
            this.L_ProgName.Location = new System.Drawing.Point(20, 96);
            this.L_ProgName.Name = "L_ProgName";
            this.L_ProgName.Size = new System.Drawing.Size(91, 17);
            this.L_ProgName.TabIndex = 0;
            this.L_ProgName.Text = "L_ProgName";
            // 
            // fVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 505);
            this.Controls.Add(this.P_Version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "fVersion";
            this.Load += new System.EventHandler(this.fVersion_Load);
            this.P_Version.ResumeLayout(false);
            this.P_Version.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictB_Com)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #endregion

    }
    #endregion

}
