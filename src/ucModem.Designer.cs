namespace ModemTools
{
    partial class ucModem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.P_Main = new System.Windows.Forms.Panel();
            this.GrB_ReadWirte = new System.Windows.Forms.GroupBox();
            this.ChB_NetId = new System.Windows.Forms.CheckBox();
            this.L_NetId = new System.Windows.Forms.Label();
            this.TB_NetId = new System.Windows.Forms.TextBox();
            this.ChB_Freq = new System.Windows.Forms.CheckBox();
            this.L_Freq = new System.Windows.Forms.Label();
            this.TB_Freq = new System.Windows.Forms.TextBox();
            this.B_Write = new System.Windows.Forms.Button();
            this.B_Read = new System.Windows.Forms.Button();
            this.B_DelNodes = new System.Windows.Forms.Button();
            this.GrB_ParsToWrite = new System.Windows.Forms.GroupBox();
            this.ChB_IOdelay = new System.Windows.Forms.CheckBox();
            this.CB_IOdelay = new System.Windows.Forms.ComboBox();
            this.L_IOdelay = new System.Windows.Forms.Label();
            this.ChB_SerialRate = new System.Windows.Forms.CheckBox();
            this.ChB_DataRate = new System.Windows.Forms.CheckBox();
            this.CB_SerialRate = new System.Windows.Forms.ComboBox();
            this.L_SerialRate = new System.Windows.Forms.Label();
            this.CB_DataRate = new System.Windows.Forms.ComboBox();
            this.B_CoomonWrite = new System.Windows.Forms.Button();
            this.L_DataRate = new System.Windows.Forms.Label();
            this.GrB_Net = new System.Windows.Forms.GroupBox();
            this.GrB_NetStatus = new System.Windows.Forms.GroupBox();
            this.B_ReadNetStatus = new System.Windows.Forms.Button();
            this.CB_NetStatus = new System.Windows.Forms.ComboBox();
            this.B_StartNet = new System.Windows.Forms.Button();
            this.B_StopNet = new System.Windows.Forms.Button();
            this.P_Main.SuspendLayout();
            this.GrB_ReadWirte.SuspendLayout();
            this.GrB_ParsToWrite.SuspendLayout();
            this.GrB_Net.SuspendLayout();
            this.GrB_NetStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Main
            // 
            this.P_Main.Controls.Add(this.GrB_ReadWirte);
            this.P_Main.Controls.Add(this.B_DelNodes);
            this.P_Main.Controls.Add(this.GrB_ParsToWrite);
            this.P_Main.Controls.Add(this.GrB_Net);
            this.P_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Main.Location = new System.Drawing.Point(0, 0);
            this.P_Main.Name = "P_Main";
            this.P_Main.Size = new System.Drawing.Size(760, 580);
            this.P_Main.TabIndex = 0;
            // 
            // GrB_ReadWirte
            // 
            this.GrB_ReadWirte.Controls.Add(this.ChB_NetId);
            this.GrB_ReadWirte.Controls.Add(this.L_NetId);
            this.GrB_ReadWirte.Controls.Add(this.TB_NetId);
            this.GrB_ReadWirte.Controls.Add(this.ChB_Freq);
            this.GrB_ReadWirte.Controls.Add(this.L_Freq);
            this.GrB_ReadWirte.Controls.Add(this.TB_Freq);
            this.GrB_ReadWirte.Controls.Add(this.B_Write);
            this.GrB_ReadWirte.Controls.Add(this.B_Read);
            this.GrB_ReadWirte.Location = new System.Drawing.Point(21, 12);
            this.GrB_ReadWirte.Name = "GrB_ReadWirte";
            this.GrB_ReadWirte.Size = new System.Drawing.Size(304, 264);
            this.GrB_ReadWirte.TabIndex = 3;
            this.GrB_ReadWirte.TabStop = false;
            this.GrB_ReadWirte.Text = "GrB_ReadWirte";
            // 
            // ChB_NetId
            // 
            this.ChB_NetId.AutoSize = true;
            this.ChB_NetId.Location = new System.Drawing.Point(266, 161);
            this.ChB_NetId.Name = "ChB_NetId";
            this.ChB_NetId.Size = new System.Drawing.Size(15, 14);
            this.ChB_NetId.TabIndex = 10;
            this.ChB_NetId.UseVisualStyleBackColor = true;
            // 
            // L_NetId
            // 
            this.L_NetId.AutoSize = true;
            this.L_NetId.Location = new System.Drawing.Point(20, 138);
            this.L_NetId.Name = "L_NetId";
            this.L_NetId.Size = new System.Drawing.Size(57, 17);
            this.L_NetId.TabIndex = 9;
            this.L_NetId.Text = "L_NetId";
            // 
            // TB_NetId
            // 
            this.TB_NetId.Location = new System.Drawing.Point(23, 156);
            this.TB_NetId.Name = "TB_NetId";
            this.TB_NetId.Size = new System.Drawing.Size(237, 22);
            this.TB_NetId.TabIndex = 8;
            this.TB_NetId.TextChanged += new System.EventHandler(this.TB_NetId_TextChanged);
            this.TB_NetId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_NetId_KeyPress);
            // 
            // ChB_Freq
            // 
            this.ChB_Freq.AutoSize = true;
            this.ChB_Freq.Location = new System.Drawing.Point(266, 106);
            this.ChB_Freq.Name = "ChB_Freq";
            this.ChB_Freq.Size = new System.Drawing.Size(15, 14);
            this.ChB_Freq.TabIndex = 7;
            this.ChB_Freq.UseVisualStyleBackColor = true;
            // 
            // L_Freq
            // 
            this.L_Freq.AutoSize = true;
            this.L_Freq.Location = new System.Drawing.Point(20, 83);
            this.L_Freq.Name = "L_Freq";
            this.L_Freq.Size = new System.Drawing.Size(53, 17);
            this.L_Freq.TabIndex = 3;
            this.L_Freq.Text = "L_Freq";
            // 
            // TB_Freq
            // 
            this.TB_Freq.Location = new System.Drawing.Point(23, 101);
            this.TB_Freq.Name = "TB_Freq";
            this.TB_Freq.Size = new System.Drawing.Size(237, 22);
            this.TB_Freq.TabIndex = 2;
            this.TB_Freq.TextChanged += new System.EventHandler(this.TB_Freq_TextChanged);
            this.TB_Freq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Freq_KeyPress);
            // 
            // B_Write
            // 
            this.B_Write.Location = new System.Drawing.Point(160, 30);
            this.B_Write.Name = "B_Write";
            this.B_Write.Size = new System.Drawing.Size(121, 33);
            this.B_Write.TabIndex = 1;
            this.B_Write.Text = "B_Write";
            this.B_Write.UseVisualStyleBackColor = true;
            this.B_Write.Click += new System.EventHandler(this.B_Write_Click);
            // 
            // B_Read
            // 
            this.B_Read.Location = new System.Drawing.Point(23, 30);
            this.B_Read.Name = "B_Read";
            this.B_Read.Size = new System.Drawing.Size(121, 33);
            this.B_Read.TabIndex = 0;
            this.B_Read.Text = "B_Read";
            this.B_Read.UseVisualStyleBackColor = true;
            this.B_Read.Click += new System.EventHandler(this.B_Read_Click);
            // 
            // B_DelNodes
            // 
            this.B_DelNodes.Location = new System.Drawing.Point(431, 330);
            this.B_DelNodes.Name = "B_DelNodes";
            this.B_DelNodes.Size = new System.Drawing.Size(276, 33);
            this.B_DelNodes.TabIndex = 0;
            this.B_DelNodes.Text = "B_DelNodes";
            this.B_DelNodes.UseVisualStyleBackColor = true;
            this.B_DelNodes.Click += new System.EventHandler(this.B_DelNodes_click);
            // 
            // GrB_ParsToWrite
            // 
            this.GrB_ParsToWrite.Controls.Add(this.ChB_IOdelay);
            this.GrB_ParsToWrite.Controls.Add(this.CB_IOdelay);
            this.GrB_ParsToWrite.Controls.Add(this.L_IOdelay);
            this.GrB_ParsToWrite.Controls.Add(this.ChB_SerialRate);
            this.GrB_ParsToWrite.Controls.Add(this.ChB_DataRate);
            this.GrB_ParsToWrite.Controls.Add(this.CB_SerialRate);
            this.GrB_ParsToWrite.Controls.Add(this.L_SerialRate);
            this.GrB_ParsToWrite.Controls.Add(this.CB_DataRate);
            this.GrB_ParsToWrite.Controls.Add(this.B_CoomonWrite);
            this.GrB_ParsToWrite.Controls.Add(this.L_DataRate);
            this.GrB_ParsToWrite.Location = new System.Drawing.Point(344, 12);
            this.GrB_ParsToWrite.Name = "GrB_ParsToWrite";
            this.GrB_ParsToWrite.Size = new System.Drawing.Size(305, 264);
            this.GrB_ParsToWrite.TabIndex = 2;
            this.GrB_ParsToWrite.TabStop = false;
            this.GrB_ParsToWrite.Text = "GrB_ParsToWrite";
            // 
            // ChB_IOdelay
            // 
            this.ChB_IOdelay.AutoSize = true;
            this.ChB_IOdelay.Location = new System.Drawing.Point(268, 226);
            this.ChB_IOdelay.Name = "ChB_IOdelay";
            this.ChB_IOdelay.Size = new System.Drawing.Size(15, 14);
            this.ChB_IOdelay.TabIndex = 9;
            this.ChB_IOdelay.UseVisualStyleBackColor = true;
            // 
            // CB_IOdelay
            // 
            this.CB_IOdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_IOdelay.FormattingEnabled = true;
            this.CB_IOdelay.Location = new System.Drawing.Point(23, 221);
            this.CB_IOdelay.Name = "CB_IOdelay";
            this.CB_IOdelay.Size = new System.Drawing.Size(239, 24);
            this.CB_IOdelay.TabIndex = 8;
            // 
            // L_IOdelay
            // 
            this.L_IOdelay.AutoSize = true;
            this.L_IOdelay.Location = new System.Drawing.Point(20, 201);
            this.L_IOdelay.Name = "L_IOdelay";
            this.L_IOdelay.Size = new System.Drawing.Size(72, 17);
            this.L_IOdelay.TabIndex = 7;
            this.L_IOdelay.Text = "L_IOdelay";
            // 
            // ChB_SerialRate
            // 
            this.ChB_SerialRate.AutoSize = true;
            this.ChB_SerialRate.Location = new System.Drawing.Point(268, 168);
            this.ChB_SerialRate.Name = "ChB_SerialRate";
            this.ChB_SerialRate.Size = new System.Drawing.Size(15, 14);
            this.ChB_SerialRate.TabIndex = 6;
            this.ChB_SerialRate.UseVisualStyleBackColor = true;
            // 
            // ChB_DataRate
            // 
            this.ChB_DataRate.AutoSize = true;
            this.ChB_DataRate.Location = new System.Drawing.Point(268, 108);
            this.ChB_DataRate.Name = "ChB_DataRate";
            this.ChB_DataRate.Size = new System.Drawing.Size(15, 14);
            this.ChB_DataRate.TabIndex = 5;
            this.ChB_DataRate.UseVisualStyleBackColor = true;
            // 
            // CB_SerialRate
            // 
            this.CB_SerialRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_SerialRate.FormattingEnabled = true;
            this.CB_SerialRate.Location = new System.Drawing.Point(23, 163);
            this.CB_SerialRate.Name = "CB_SerialRate";
            this.CB_SerialRate.Size = new System.Drawing.Size(239, 24);
            this.CB_SerialRate.TabIndex = 4;
            // 
            // L_SerialRate
            // 
            this.L_SerialRate.AutoSize = true;
            this.L_SerialRate.Location = new System.Drawing.Point(20, 143);
            this.L_SerialRate.Name = "L_SerialRate";
            this.L_SerialRate.Size = new System.Drawing.Size(90, 17);
            this.L_SerialRate.TabIndex = 3;
            this.L_SerialRate.Text = "L_SerialRate";
            // 
            // CB_DataRate
            // 
            this.CB_DataRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_DataRate.FormattingEnabled = true;
            this.CB_DataRate.Location = new System.Drawing.Point(23, 103);
            this.CB_DataRate.Name = "CB_DataRate";
            this.CB_DataRate.Size = new System.Drawing.Size(239, 24);
            this.CB_DataRate.TabIndex = 2;
            // 
            // B_CoomonWrite
            // 
            this.B_CoomonWrite.Location = new System.Drawing.Point(23, 28);
            this.B_CoomonWrite.Name = "B_CoomonWrite";
            this.B_CoomonWrite.Size = new System.Drawing.Size(260, 33);
            this.B_CoomonWrite.TabIndex = 1;
            this.B_CoomonWrite.Text = "B_CoomonWrite";
            this.B_CoomonWrite.UseVisualStyleBackColor = true;
            this.B_CoomonWrite.Click += new System.EventHandler(this.B_CoomonWrite_Click);
            // 
            // L_DataRate
            // 
            this.L_DataRate.AutoSize = true;
            this.L_DataRate.Location = new System.Drawing.Point(20, 83);
            this.L_DataRate.Name = "L_DataRate";
            this.L_DataRate.Size = new System.Drawing.Size(84, 17);
            this.L_DataRate.TabIndex = 0;
            this.L_DataRate.Text = "L_DataRate";
            // 
            // GrB_Net
            // 
            this.GrB_Net.Controls.Add(this.GrB_NetStatus);
            this.GrB_Net.Controls.Add(this.B_StartNet);
            this.GrB_Net.Controls.Add(this.B_StopNet);
            this.GrB_Net.Location = new System.Drawing.Point(72, 316);
            this.GrB_Net.Name = "GrB_Net";
            this.GrB_Net.Size = new System.Drawing.Size(321, 264);
            this.GrB_Net.TabIndex = 1;
            this.GrB_Net.TabStop = false;
            this.GrB_Net.Text = "GrB_Net";
            // 
            // GrB_NetStatus
            // 
            this.GrB_NetStatus.Controls.Add(this.B_ReadNetStatus);
            this.GrB_NetStatus.Controls.Add(this.CB_NetStatus);
            this.GrB_NetStatus.Location = new System.Drawing.Point(23, 127);
            this.GrB_NetStatus.Name = "GrB_NetStatus";
            this.GrB_NetStatus.Size = new System.Drawing.Size(276, 117);
            this.GrB_NetStatus.TabIndex = 2;
            this.GrB_NetStatus.TabStop = false;
            this.GrB_NetStatus.Text = "GrB_NetStatus";
            // 
            // B_ReadNetStatus
            // 
            this.B_ReadNetStatus.Location = new System.Drawing.Point(18, 70);
            this.B_ReadNetStatus.Name = "B_ReadNetStatus";
            this.B_ReadNetStatus.Size = new System.Drawing.Size(240, 33);
            this.B_ReadNetStatus.TabIndex = 1;
            this.B_ReadNetStatus.Text = "B_ReadNetStatus";
            this.B_ReadNetStatus.UseVisualStyleBackColor = true;
            this.B_ReadNetStatus.Click += new System.EventHandler(this.B_ReadNetStatus_Click);
            // 
            // CB_NetStatus
            // 
            this.CB_NetStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_NetStatus.FormattingEnabled = true;
            this.CB_NetStatus.Location = new System.Drawing.Point(18, 31);
            this.CB_NetStatus.Name = "CB_NetStatus";
            this.CB_NetStatus.Size = new System.Drawing.Size(240, 24);
            this.CB_NetStatus.TabIndex = 0;
            // 
            // B_StartNet
            // 
            this.B_StartNet.Location = new System.Drawing.Point(23, 70);
            this.B_StartNet.Name = "B_StartNet";
            this.B_StartNet.Size = new System.Drawing.Size(276, 33);
            this.B_StartNet.TabIndex = 1;
            this.B_StartNet.Text = "B_StartNet";
            this.B_StartNet.UseVisualStyleBackColor = true;
            this.B_StartNet.Click += new System.EventHandler(this.B_StartNet_Click);
            // 
            // B_StopNet
            // 
            this.B_StopNet.Location = new System.Drawing.Point(23, 31);
            this.B_StopNet.Name = "B_StopNet";
            this.B_StopNet.Size = new System.Drawing.Size(276, 33);
            this.B_StopNet.TabIndex = 0;
            this.B_StopNet.Text = "B_StopNet";
            this.B_StopNet.UseVisualStyleBackColor = true;
            this.B_StopNet.Click += new System.EventHandler(this.B_StopNet_Click);
            // 
            // ucModem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Main);
            this.Name = "ucModem";
            this.Size = new System.Drawing.Size(760, 580);
            this.Load += new System.EventHandler(this.ucModem_Load);
            this.P_Main.ResumeLayout(false);
            this.GrB_ReadWirte.ResumeLayout(false);
            this.GrB_ReadWirte.PerformLayout();
            this.GrB_ParsToWrite.ResumeLayout(false);
            this.GrB_ParsToWrite.PerformLayout();
            this.GrB_Net.ResumeLayout(false);
            this.GrB_NetStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel P_Main;
        private System.Windows.Forms.Button B_DelNodes;
        private System.Windows.Forms.GroupBox GrB_Net;
        private System.Windows.Forms.Button B_StopNet;
        private System.Windows.Forms.Button B_StartNet;
        private System.Windows.Forms.GroupBox GrB_NetStatus;
        private System.Windows.Forms.ComboBox CB_NetStatus;
        private System.Windows.Forms.Button B_ReadNetStatus;
        private System.Windows.Forms.GroupBox GrB_ParsToWrite;
        private System.Windows.Forms.Label L_DataRate;
        private System.Windows.Forms.ComboBox CB_DataRate;
        private System.Windows.Forms.Button B_CoomonWrite;
        private System.Windows.Forms.ComboBox CB_SerialRate;
        private System.Windows.Forms.Label L_SerialRate;
        private System.Windows.Forms.CheckBox ChB_SerialRate;
        private System.Windows.Forms.CheckBox ChB_DataRate;
        private System.Windows.Forms.GroupBox GrB_ReadWirte;
        private System.Windows.Forms.Label L_Freq;
        private System.Windows.Forms.TextBox TB_Freq;
        private System.Windows.Forms.Button B_Write;
        private System.Windows.Forms.Button B_Read;
        private System.Windows.Forms.CheckBox ChB_Freq;
        private System.Windows.Forms.CheckBox ChB_NetId;
        private System.Windows.Forms.Label L_NetId;
        private System.Windows.Forms.TextBox TB_NetId;
        private System.Windows.Forms.CheckBox ChB_IOdelay;
        private System.Windows.Forms.ComboBox CB_IOdelay;
        private System.Windows.Forms.Label L_IOdelay;

    }
}
