namespace ModemTools
{
    partial class fMain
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node_Oprtions");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node_Net");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node_Modem", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.P_Main = new System.Windows.Forms.Panel();
            this.TrV_Main = new System.Windows.Forms.TreeView();
            this.imageList_TrV = new System.Windows.Forms.ImageList(this.components);
            this.P_Show = new System.Windows.Forms.Panel();
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ComSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.P_Progress = new System.Windows.Forms.Panel();
            this.PrBar_WorkAnim = new System.Windows.Forms.ProgressBar();
            this.B_Cancel = new System.Windows.Forms.Button();
            this.PrBar_Execution = new System.Windows.Forms.ProgressBar();
            this.L_ExecStatus = new System.Windows.Forms.Label();
            this.P_Execution = new System.Windows.Forms.Panel();
            this.P_Main.SuspendLayout();
            this.menuStrip_Main.SuspendLayout();
            this.P_Progress.SuspendLayout();
            this.P_Execution.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Main
            // 
            this.P_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Main.AutoSize = true;
            this.P_Main.Controls.Add(this.TrV_Main);
            this.P_Main.Controls.Add(this.P_Show);
            this.P_Main.Controls.Add(this.menuStrip_Main);
            this.P_Main.Location = new System.Drawing.Point(0, 0);
            this.P_Main.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.P_Main.Name = "P_Main";
            this.P_Main.Size = new System.Drawing.Size(714, 518);
            this.P_Main.TabIndex = 0;
            // 
            // TrV_Main
            // 
            this.TrV_Main.AllowDrop = true;
            this.TrV_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TrV_Main.HideSelection = false;
            this.TrV_Main.Location = new System.Drawing.Point(9, 32);
            this.TrV_Main.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TrV_Main.Name = "TrV_Main";
            treeNode1.Name = "Node_Oprtions";
            treeNode1.StateImageIndex = 1;
            treeNode1.Text = "Node_Oprtions";
            treeNode2.Name = "Node_Net";
            treeNode2.StateImageIndex = 1;
            treeNode2.Text = "Node_Net";
            treeNode3.Name = "Node_Modem";
            treeNode3.StateImageIndex = 0;
            treeNode3.Text = "Node_Modem";
            this.TrV_Main.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
            this.TrV_Main.Scrollable = false;
            this.TrV_Main.Size = new System.Drawing.Size(131, 460);
            this.TrV_Main.StateImageList = this.imageList_TrV;
            this.TrV_Main.TabIndex = 2;
            this.TrV_Main.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TrV_Main_AfterSelect);
            // 
            // imageList_TrV
            // 
            this.imageList_TrV.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TrV.ImageStream")));
            this.imageList_TrV.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_TrV.Images.SetKeyName(0, "Device32.ico");
            this.imageList_TrV.Images.SetKeyName(1, "Config_32_2.ico");
            // 
            // P_Show
            // 
            this.P_Show.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Show.Location = new System.Drawing.Point(143, 24);
            this.P_Show.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.P_Show.Name = "P_Show";
            this.P_Show.Size = new System.Drawing.Size(571, 467);
            this.P_Show.TabIndex = 1;
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem_ComSettings});
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip_Main.Size = new System.Drawing.Size(714, 24);
            this.menuStrip_Main.TabIndex = 0;
            this.menuStrip_Main.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(113, 20);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem_ComSettings
            // 
            this.toolStripMenuItem_ComSettings.Name = "toolStripMenuItem_ComSettings";
            this.toolStripMenuItem_ComSettings.Size = new System.Drawing.Size(173, 20);
            this.toolStripMenuItem_ComSettings.Text = "toolStripMenuItem_ComSettings";
            this.toolStripMenuItem_ComSettings.Click += new System.EventHandler(this.toolStripMenuItem_ComSettings_Click);
            // 
            // P_Progress
            // 
            this.P_Progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.P_Progress.Controls.Add(this.PrBar_WorkAnim);
            this.P_Progress.Controls.Add(this.B_Cancel);
            this.P_Progress.Controls.Add(this.PrBar_Execution);
            this.P_Progress.Location = new System.Drawing.Point(165, -1);
            this.P_Progress.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.P_Progress.Name = "P_Progress";
            this.P_Progress.Size = new System.Drawing.Size(349, 44);
            this.P_Progress.TabIndex = 0;
            // 
            // PrBar_WorkAnim
            // 
            this.PrBar_WorkAnim.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PrBar_WorkAnim.ForeColor = System.Drawing.Color.LimeGreen;
            this.PrBar_WorkAnim.Location = new System.Drawing.Point(9, 28);
            this.PrBar_WorkAnim.Name = "PrBar_WorkAnim";
            this.PrBar_WorkAnim.Size = new System.Drawing.Size(232, 11);
            this.PrBar_WorkAnim.Step = 1;
            this.PrBar_WorkAnim.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PrBar_WorkAnim.TabIndex = 13;
            // 
            // B_Cancel
            // 
            this.B_Cancel.Image = global::ModemTools.Properties.Resources.cross;
            this.B_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.B_Cancel.Location = new System.Drawing.Point(258, 6);
            this.B_Cancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.B_Cancel.Name = "B_Cancel";
            this.B_Cancel.Size = new System.Drawing.Size(71, 28);
            this.B_Cancel.TabIndex = 1;
            this.B_Cancel.Text = "B_Cancel";
            this.B_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.B_Cancel.UseVisualStyleBackColor = true;
            this.B_Cancel.Click += new System.EventHandler(this.B_Cancel_Click);
            // 
            // PrBar_Execution
            // 
            this.PrBar_Execution.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PrBar_Execution.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.PrBar_Execution.Location = new System.Drawing.Point(9, 4);
            this.PrBar_Execution.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PrBar_Execution.Name = "PrBar_Execution";
            this.PrBar_Execution.Size = new System.Drawing.Size(232, 20);
            this.PrBar_Execution.TabIndex = 0;
            // 
            // L_ExecStatus
            // 
            this.L_ExecStatus.AutoSize = true;
            this.L_ExecStatus.Location = new System.Drawing.Point(15, 13);
            this.L_ExecStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.L_ExecStatus.Name = "L_ExecStatus";
            this.L_ExecStatus.Size = new System.Drawing.Size(73, 13);
            this.L_ExecStatus.TabIndex = 1;
            this.L_ExecStatus.Text = "L_ExecStatus";
            // 
            // P_Execution
            // 
            this.P_Execution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Execution.Controls.Add(this.L_ExecStatus);
            this.P_Execution.Controls.Add(this.P_Progress);
            this.P_Execution.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.P_Execution.Location = new System.Drawing.Point(0, 431);
            this.P_Execution.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.P_Execution.Name = "P_Execution";
            this.P_Execution.Size = new System.Drawing.Size(714, 44);
            this.P_Execution.TabIndex = 1;
            // 
            // fMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 475);
            this.Controls.Add(this.P_Execution);
            this.Controls.Add(this.P_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_Main;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "fMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "fMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fMain_FormClosing);
            this.Load += new System.EventHandler(this.fMain_Load);
            this.SizeChanged += new System.EventHandler(this.fMain_SizeChanged);
            this.Resize += new System.EventHandler(this.fMain_Resize);
            this.P_Main.ResumeLayout(false);
            this.P_Main.PerformLayout();
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.P_Progress.ResumeLayout(false);
            this.P_Execution.ResumeLayout(false);
            this.P_Execution.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel P_Main;
        private System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ComSettings;
        private System.Windows.Forms.TreeView TrV_Main;
        private System.Windows.Forms.Panel P_Show;
        private System.Windows.Forms.ImageList imageList_TrV;
        private System.Windows.Forms.Panel P_Progress;
        private System.Windows.Forms.ProgressBar PrBar_WorkAnim;
        private System.Windows.Forms.Button B_Cancel;
        private System.Windows.Forms.ProgressBar PrBar_Execution;
        private System.Windows.Forms.Label L_ExecStatus;
        private System.Windows.Forms.Panel P_Execution;
    }
}
