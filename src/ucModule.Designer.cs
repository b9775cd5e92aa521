namespace ModemTools
{
    partial class ucModule
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucModule));
            this.P_Main = new System.Windows.Forms.Panel();
            this.tStrip_Module = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tStripB_ModuleRead = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tStripB_ModuleWrite = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.GrB_ComSettings = new System.Windows.Forms.GroupBox();
            this.TB_Freq = new System.Windows.Forms.TextBox();
            this.L_Freq = new System.Windows.Forms.Label();
            this.TB_NetId = new System.Windows.Forms.TextBox();
            this.L_NetId = new System.Windows.Forms.Label();
            this.TB_Addr = new System.Windows.Forms.TextBox();
            this.L_Addr = new System.Windows.Forms.Label();
            this.P_Main.SuspendLayout();
            this.tStrip_Module.SuspendLayout();
            this.GrB_ComSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Main
            // 
            this.P_Main.Controls.Add(this.tStrip_Module);
            this.P_Main.Controls.Add(this.GrB_ComSettings);
            this.P_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Main.Location = new System.Drawing.Point(0, 0);
            this.P_Main.Name = "P_Main";
            this.P_Main.Size = new System.Drawing.Size(640, 480);
            this.P_Main.TabIndex = 0;
            // 
            // tStrip_Module
            // 
            this.tStrip_Module.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tStrip_Module.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tStripB_ModuleRead,
            this.toolStripSeparator2,
            this.tStripB_ModuleWrite,
            this.toolStripSeparator3});
            this.tStrip_Module.Location = new System.Drawing.Point(0, 0);
            this.tStrip_Module.Name = "tStrip_Module";
            this.tStrip_Module.Size = new System.Drawing.Size(640, 25);
            this.tStrip_Module.TabIndex = 1;
            this.tStrip_Module.Text = "tStrip_Module";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tStripB_ModuleRead
            // 
            this.tStripB_ModuleRead.Image = ((System.Drawing.Image)(resources.GetObject("tStripB_ModuleRead.Image")));
            this.tStripB_ModuleRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tStripB_ModuleRead.Name = "tStripB_ModuleRead";
            this.tStripB_ModuleRead.Size = new System.Drawing.Size(157, 22);
            this.tStripB_ModuleRead.Text = "tStripB_ModuleRead";
            this.tStripB_ModuleRead.Click += new System.EventHandler(this.tStripB_ModuleRead_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tStripB_ModuleWrite
            // 
            this.tStripB_ModuleWrite.Image = ((System.Drawing.Image)(resources.GetObject("tStripB_ModuleWrite.Image")));
            this.tStripB_ModuleWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tStripB_ModuleWrite.Name = "tStripB_ModuleWrite";
            this.tStripB_ModuleWrite.Size = new System.Drawing.Size(158, 22);
            this.tStripB_ModuleWrite.Text = "tStripB_ModuleWrite";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // GrB_ComSettings
            // 
            this.GrB_ComSettings.Controls.Add(this.TB_Freq);
            this.GrB_ComSettings.Controls.Add(this.L_Freq);
            this.GrB_ComSettings.Controls.Add(this.TB_NetId);
            this.GrB_ComSettings.Controls.Add(this.L_NetId);
            this.GrB_ComSettings.Controls.Add(this.TB_Addr);
            this.GrB_ComSettings.Controls.Add(this.L_Addr);
            this.GrB_ComSettings.Location = new System.Drawing.Point(19, 38);
            this.GrB_ComSettings.Name = "GrB_ComSettings";
            this.GrB_ComSettings.Size = new System.Drawing.Size(297, 239);
            this.GrB_ComSettings.TabIndex = 0;
            this.GrB_ComSettings.TabStop = false;
            this.GrB_ComSettings.Text = "GrB_ComSettings";
            // 
            // TB_Freq
            // 
            this.TB_Freq.Location = new System.Drawing.Point(27, 174);
            this.TB_Freq.Name = "TB_Freq";
            this.TB_Freq.Size = new System.Drawing.Size(242, 22);
            this.TB_Freq.TabIndex = 5;
            this.TB_Freq.TextChanged += new System.EventHandler(this.TB_Freq_TextChanged);
            this.TB_Freq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Freq_KeyPress);
            // 
            // L_Freq
            // 
            this.L_Freq.AutoSize = true;
            this.L_Freq.Location = new System.Drawing.Point(24, 154);
            this.L_Freq.Name = "L_Freq";
            this.L_Freq.Size = new System.Drawing.Size(53, 17);
            this.L_Freq.TabIndex = 4;
            this.L_Freq.Text = "L_Freq";
            // 
            // TB_NetId
            // 
            this.TB_NetId.Location = new System.Drawing.Point(27, 113);
            this.TB_NetId.Name = "TB_NetId";
            this.TB_NetId.Size = new System.Drawing.Size(242, 22);
            this.TB_NetId.TabIndex = 3;
            this.TB_NetId.TextChanged += new System.EventHandler(this.TB_NetId_TextChanged);
            this.TB_NetId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_NetId_KeyPress);
            // 
            // L_NetId
            // 
            this.L_NetId.AutoSize = true;
            this.L_NetId.Location = new System.Drawing.Point(24, 93);
            this.L_NetId.Name = "L_NetId";
            this.L_NetId.Size = new System.Drawing.Size(57, 17);
            this.L_NetId.TabIndex = 2;
            this.L_NetId.Text = "L_NetId";
            // 
            // TB_Addr
            // 
            this.TB_Addr.Location = new System.Drawing.Point(27, 54);
            this.TB_Addr.Name = "TB_Addr";
            this.TB_Addr.Size = new System.Drawing.Size(242, 22);
            this.TB_Addr.TabIndex = 1;
            this.TB_Addr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Addr_KeyPress);
            // 
            // L_Addr
            // 
            this.L_Addr.AutoSize = true;
            this.L_Addr.Location = new System.Drawing.Point(24, 34);
            this.L_Addr.Name = "L_Addr";
            this.L_Addr.Size = new System.Drawing.Size(54, 17);
            this.L_Addr.TabIndex = 0;
            this.L_Addr.Text = "L_Addr";
            // 
            // ucModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P_Main);
            this.Name = "ucModule";
            this.Size = new System.Drawing.Size(640, 480);
            this.Load += new System.EventHandler(this.ucModule_Load);
            this.P_Main.ResumeLayout(false);
            this.P_Main.PerformLayout();
            this.tStrip_Module.ResumeLayout(false);
            this.tStrip_Module.PerformLayout();
            this.GrB_ComSettings.ResumeLayout(false);
            this.GrB_ComSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GrB_ComSettings;
        private System.Windows.Forms.Label L_Addr;
        private System.Windows.Forms.TextBox TB_Freq;
        private System.Windows.Forms.Label L_Freq;
        private System.Windows.Forms.TextBox TB_NetId;
        private System.Windows.Forms.Label L_NetId;
        private System.Windows.Forms.ToolStrip tStrip_Module;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tStripB_ModuleRead;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tStripB_ModuleWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.TextBox TB_Addr;
        public System.Windows.Forms.Panel P_Main;
    }
}
