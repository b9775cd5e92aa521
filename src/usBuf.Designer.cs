namespace ModemTools
{
    partial class usBuf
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usBuf));
			this.tStrip_Device = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tStripCB_Device = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tStripB_ComSettings = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tStrip_Device.SuspendLayout();
			this.SuspendLayout();
			// 
			// tStrip_Device
			// 
			this.tStrip_Device.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tStripCB_Device,
            this.toolStripSeparator1,
            this.tStripB_ComSettings,
            this.toolStripSeparator2});
			this.tStrip_Device.Location = new System.Drawing.Point(0, 0);
			this.tStrip_Device.Name = "tStrip_Device";
			this.tStrip_Device.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tStrip_Device.Size = new System.Drawing.Size(791, 26);
			this.tStrip_Device.TabIndex = 1;
			this.tStrip_Device.Text = "tStrip_Device";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(100, 23);
			this.toolStripLabel1.Text = "toolStripLabel1";
			// 
			// tStripCB_Device
			// 
			this.tStripCB_Device.Name = "tStripCB_Device";
			this.tStripCB_Device.Size = new System.Drawing.Size(220, 26);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
			// 
			// tStripB_ComSettings
			// 
			this.tStripB_ComSettings.Image = ((System.Drawing.Image)(resources.GetObject("tStripB_ComSettings.Image")));
			this.tStripB_ComSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tStripB_ComSettings.Name = "tStripB_ComSettings";
			this.tStripB_ComSettings.Size = new System.Drawing.Size(159, 23);
			this.tStripB_ComSettings.Text = "tStripB_ComSettings";
			this.tStripB_ComSettings.ToolTipText = "tStripB_ComSettings";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
			// 
			// usBuf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tStrip_Device);
			this.Name = "usBuf";
			this.Size = new System.Drawing.Size(791, 591);
			this.tStrip_Device.ResumeLayout(false);
			this.tStrip_Device.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tStrip_Device;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tStripCB_Device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tStripB_ComSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

    }
}
