/*
 * A WinForms user control for managing a modem's network: building or stopping the network,
 * reading its status, reading and deleting the node list, and testing the link to one node. Each
 * button resets the shared fMain.ModemOps table, sets the flag of one operation (plus any
 * parameters) and calls Device.ExecuteModemCmd. Node records enter through the static
 * SetNewNodeData into the static NodesList. SetModemVisual then reads the same flags to decide
 * which widgets to refresh from that data. Static code reaches the loaded control through
 * rfModemNet, which Load points at the live instance.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using DraraRia;

namespace ModemTools {
	/// <summary>
	/// Summary description for ucModemNet.
	/// </summary>
	public class ucModemNet : UserControl {
		const string CstrDelete = "Удалить все";
		const string CstrDeleteTip = "Удалить обнаруженные узлы и данные сети";
		const string CstrStartNet = "Активировать";
		const string CstrStopNet = "Остановить";
		const string CstrNet = " Постороение сети ";
		const string CstrReadNetStatus = "Считать";
		const string CstNetStatus = " Статус ";
		const string CstrNodes = " Узлы сети ";
		const string CstrNodesRead = "Считать";
		const string CstrNum = "№";
		const string CstNodeId = "Идентификатор";
		const string CstrRoutingLevel = "Уровень маршрутизации";
		const string CstrTestNode = " Тест связи с узлом ";
		const string CstrTestBytesN = "Количество байт для передачи:";
		const string CstrTest = "Тест";
		const string CstrTestAddr = "Адрес узла:";
		const string CstrNodesN = "Всего узлов: ";
		const string CstrNodesInPack = "Узлов в пакете:";
		const string CstrBadNodesN = "Количество узлов с нечисловыми символами: ";
		const string CstEnd = "";
		/// <summary>
		/// Indexed by the status value and filled into the combo box in Load for
		/// Device.ModemNetStatus.N entries, so N must not exceed this array's two entries.
		/// </summary>
		static string [] NetStatus = {"Активно","Остановлено"};
		/// <summary>
		/// Holds boxed NodeData values; B_ReadNodes_Click clears it before a read, SetNewNodeData
		/// appends to it and SetModemVisual renders it.
		/// </summary>
		static public ArrayList NodesList = new ArrayList();
		/// <summary>
		/// Starts as a separate instance that is never shown; ucModemNet_Load replaces it with the
		/// control that actually loaded.
		/// </summary>
		static public ucModemNet rfModemNet = new ucModemNet();
		/// <summary>
		/// These values match the order of the icon keys set on imageList_State: 0 connection, 1
		/// wait, 2 empty, 3 red, 4 error.
		/// </summary>
		public enum ListV_ImageIndex {Green=0,Yellow=1,Grey=2,Red=3,Error=4};
		public struct NodeData{
			public string Id;
			public string RoutingLevel;
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView LV_Nodes;
		private System.Windows.Forms.ColumnHeader C_Num;
		private System.Windows.Forms.ColumnHeader C_NodeId;
		private System.Windows.Forms.ColumnHeader C_RoutingLevel;
		private System.Windows.Forms.GroupBox GrB_Nodes;
		private System.Windows.Forms.Button B_DelNodes;
		private System.Windows.Forms.GroupBox GrB_Net;
		private System.Windows.Forms.GroupBox GrB_NetStatus;
		private System.Windows.Forms.Button B_ReadNetStatus;
		private System.Windows.Forms.ComboBox CB_NetStatus;
		private System.Windows.Forms.Button B_StartNet;
		private System.Windows.Forms.Button B_StopNet;
		private System.Windows.Forms.Button B_ReadNodes;
		public System.Windows.Forms.Panel P_Main;
		private System.Windows.Forms.GroupBox GrB_Test;
		private System.Windows.Forms.TextBox TB_Test;
		private System.Windows.Forms.Label L_TestBytesN;
		private System.Windows.Forms.Button B_Test;
		private System.Windows.Forms.ImageList imageList_State;
		private System.Windows.Forms.TextBox TB_TestAddr;
		private System.Windows.Forms.Label L_TestAddr;
		private System.Windows.Forms.Label L_NodesN;
		private System.Windows.Forms.TextBox TB_NodesInPack;
		private System.Windows.Forms.Label L_NodesInPack;
		private System.Windows.Forms.Label L_ErrNodesN;

		public ucModemNet(){
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucModemNet));
			this.P_Main = new System.Windows.Forms.Panel();
			this.L_NodesInPack = new System.Windows.Forms.Label();
			this.TB_NodesInPack = new System.Windows.Forms.TextBox();
			this.GrB_Test = new System.Windows.Forms.GroupBox();
			this.TB_TestAddr = new System.Windows.Forms.TextBox();
			this.L_TestAddr = new System.Windows.Forms.Label();
			this.TB_Test = new System.Windows.Forms.TextBox();
			this.L_TestBytesN = new System.Windows.Forms.Label();
			this.B_Test = new System.Windows.Forms.Button();
			this.GrB_Net = new System.Windows.Forms.GroupBox();
			this.GrB_NetStatus = new System.Windows.Forms.GroupBox();
			this.B_ReadNetStatus = new System.Windows.Forms.Button();
			this.CB_NetStatus = new System.Windows.Forms.ComboBox();
			this.B_StartNet = new System.Windows.Forms.Button();
			this.B_StopNet = new System.Windows.Forms.Button();
			this.GrB_Nodes = new System.Windows.Forms.GroupBox();
			this.L_NodesN = new System.Windows.Forms.Label();
			this.B_ReadNodes = new System.Windows.Forms.Button();
			this.B_DelNodes = new System.Windows.Forms.Button();
			this.LV_Nodes = new System.Windows.Forms.ListView();
			this.C_Num = new System.Windows.Forms.ColumnHeader();
			this.C_NodeId = new System.Windows.Forms.ColumnHeader();
			this.C_RoutingLevel = new System.Windows.Forms.ColumnHeader();
			this.imageList_State = new System.Windows.Forms.ImageList(this.components);
			this.L_ErrNodesN = new System.Windows.Forms.Label();
			this.P_Main.SuspendLayout();
			this.GrB_Test.SuspendLayout();
			this.GrB_Net.SuspendLayout();
			this.GrB_NetStatus.SuspendLayout();
			this.GrB_Nodes.SuspendLayout();
			this.SuspendLayout();
			// 
			// P_Main
			// 
			this.P_Main.Controls.Add(this.L_NodesInPack);
			this.P_Main.Controls.Add(this.TB_NodesInPack);
			this.P_Main.Controls.Add(this.GrB_Test);
			this.P_Main.Controls.Add(this.GrB_Net);
			this.P_Main.Controls.Add(this.GrB_Nodes);
			this.P_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.P_Main.Location = new System.Drawing.Point(0, 0);
			this.P_Main.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.P_Main.Name = "P_Main";
			this.P_Main.Size = new System.Drawing.Size(763, 503);
			this.P_Main.TabIndex = 0;
			// 
			// L_NodesInPack
			// 
			this.L_NodesInPack.AutoSize = true;
			this.L_NodesInPack.Location = new System.Drawing.Point(463, 428);
			this.L_NodesInPack.Name = "L_NodesInPack";
			this.L_NodesInPack.Size = new System.Drawing.Size(107, 17);
			this.L_NodesInPack.TabIndex = 8;
			this.L_NodesInPack.Text = "L_NodesInPack";
			// 
			// TB_NodesInPack
			// 
			this.TB_NodesInPack.Location = new System.Drawing.Point(467, 447);
			this.TB_NodesInPack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.TB_NodesInPack.Name = "TB_NodesInPack";
			this.TB_NodesInPack.Size = new System.Drawing.Size(283, 22);
			this.TB_NodesInPack.TabIndex = 9;
			this.TB_NodesInPack.TextChanged += new System.EventHandler(this.TB_NodesInPack_TextChanged);
			this.TB_NodesInPack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_NodesInPack_KeyPress);
			// 
			// GrB_Test
			// 
			this.GrB_Test.Controls.Add(this.TB_TestAddr);
			this.GrB_Test.Controls.Add(this.L_TestAddr);
			this.GrB_Test.Controls.Add(this.TB_Test);
			this.GrB_Test.Controls.Add(this.L_TestBytesN);
			this.GrB_Test.Controls.Add(this.B_Test);
			this.GrB_Test.Location = new System.Drawing.Point(467, 223);
			this.GrB_Test.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Test.Name = "GrB_Test";
			this.GrB_Test.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Test.Size = new System.Drawing.Size(284, 192);
			this.GrB_Test.TabIndex = 3;
			this.GrB_Test.TabStop = false;
			this.GrB_Test.Text = "GrB_Test";
			// 
			// TB_TestAddr
			// 
			this.TB_TestAddr.Location = new System.Drawing.Point(23, 95);
			this.TB_TestAddr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.TB_TestAddr.Name = "TB_TestAddr";
			this.TB_TestAddr.Size = new System.Drawing.Size(243, 22);
			this.TB_TestAddr.TabIndex = 7;
			this.TB_TestAddr.TextChanged += new System.EventHandler(this.TB_TestAddr_TextChanged);
			this.TB_TestAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_TestAdrr_KeyPress);
			// 
			// L_TestAddr
			// 
			this.L_TestAddr.AutoSize = true;
			this.L_TestAddr.Location = new System.Drawing.Point(20, 75);
			this.L_TestAddr.Name = "L_TestAddr";
			this.L_TestAddr.Size = new System.Drawing.Size(79, 17);
			this.L_TestAddr.TabIndex = 6;
			this.L_TestAddr.Text = "L_TestAdrr";
			// 
			// TB_Test
			// 
			this.TB_Test.Location = new System.Drawing.Point(23, 149);
			this.TB_Test.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.TB_Test.Name = "TB_Test";
			this.TB_Test.Size = new System.Drawing.Size(243, 22);
			this.TB_Test.TabIndex = 5;
			this.TB_Test.TextChanged += new System.EventHandler(this.TB_Test_TextChanged);
			this.TB_Test.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Test_KeyPress);
			// 
			// L_TestBytesN
			// 
			this.L_TestBytesN.AutoSize = true;
			this.L_TestBytesN.Location = new System.Drawing.Point(20, 129);
			this.L_TestBytesN.Name = "L_TestBytesN";
			this.L_TestBytesN.Size = new System.Drawing.Size(97, 17);
			this.L_TestBytesN.TabIndex = 4;
			this.L_TestBytesN.Text = "L_TestBytesN";
			// 
			// B_Test
			// 
			this.B_Test.Location = new System.Drawing.Point(23, 30);
			this.B_Test.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_Test.Name = "B_Test";
			this.B_Test.Size = new System.Drawing.Size(244, 33);
			this.B_Test.TabIndex = 3;
			this.B_Test.Text = "B_Test";
			this.B_Test.UseVisualStyleBackColor = true;
			this.B_Test.Click += new System.EventHandler(this.B_Test_Click);
			// 
			// GrB_Net
			// 
			this.GrB_Net.Controls.Add(this.GrB_NetStatus);
			this.GrB_Net.Controls.Add(this.B_StartNet);
			this.GrB_Net.Controls.Add(this.B_StopNet);
			this.GrB_Net.Location = new System.Drawing.Point(467, 6);
			this.GrB_Net.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Net.Name = "GrB_Net";
			this.GrB_Net.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Net.Size = new System.Drawing.Size(284, 212);
			this.GrB_Net.TabIndex = 2;
			this.GrB_Net.TabStop = false;
			this.GrB_Net.Text = "groupBox1";
			// 
			// GrB_NetStatus
			// 
			this.GrB_NetStatus.Controls.Add(this.B_ReadNetStatus);
			this.GrB_NetStatus.Controls.Add(this.CB_NetStatus);
			this.GrB_NetStatus.Location = new System.Drawing.Point(19, 79);
			this.GrB_NetStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_NetStatus.Name = "GrB_NetStatus";
			this.GrB_NetStatus.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_NetStatus.Size = new System.Drawing.Size(248, 117);
			this.GrB_NetStatus.TabIndex = 2;
			this.GrB_NetStatus.TabStop = false;
			this.GrB_NetStatus.Text = "GrB_NetStatus";
			// 
			// B_ReadNetStatus
			// 
			this.B_ReadNetStatus.Location = new System.Drawing.Point(19, 70);
			this.B_ReadNetStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_ReadNetStatus.Name = "B_ReadNetStatus";
			this.B_ReadNetStatus.Size = new System.Drawing.Size(215, 33);
			this.B_ReadNetStatus.TabIndex = 1;
			this.B_ReadNetStatus.Text = "B_ReadNetStatus";
			this.B_ReadNetStatus.UseVisualStyleBackColor = true;
			this.B_ReadNetStatus.Click += new System.EventHandler(this.B_ReadNetStatus_Click);
			// 
			// CB_NetStatus
			// 
			this.CB_NetStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_NetStatus.FormattingEnabled = true;
			this.CB_NetStatus.Location = new System.Drawing.Point(19, 31);
			this.CB_NetStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.CB_NetStatus.Name = "CB_NetStatus";
			this.CB_NetStatus.Size = new System.Drawing.Size(213, 24);
			this.CB_NetStatus.TabIndex = 0;
			// 
			// B_StartNet
			// 
			this.B_StartNet.Location = new System.Drawing.Point(145, 31);
			this.B_StartNet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_StartNet.Name = "B_StartNet";
			this.B_StartNet.Size = new System.Drawing.Size(121, 33);
			this.B_StartNet.TabIndex = 1;
			this.B_StartNet.Text = "B_StartNet";
			this.B_StartNet.UseVisualStyleBackColor = true;
			this.B_StartNet.Click += new System.EventHandler(this.B_StartNet_Click);
			// 
			// B_StopNet
			// 
			this.B_StopNet.Location = new System.Drawing.Point(19, 31);
			this.B_StopNet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_StopNet.Name = "B_StopNet";
			this.B_StopNet.Size = new System.Drawing.Size(121, 33);
			this.B_StopNet.TabIndex = 0;
			this.B_StopNet.Text = "B_StopNet";
			this.B_StopNet.UseVisualStyleBackColor = true;
			this.B_StopNet.Click += new System.EventHandler(this.B_StopNet_Click);
			// 
			// GrB_Nodes
			// 
			this.GrB_Nodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.GrB_Nodes.Controls.Add(this.L_ErrNodesN);
			this.GrB_Nodes.Controls.Add(this.L_NodesN);
			this.GrB_Nodes.Controls.Add(this.B_ReadNodes);
			this.GrB_Nodes.Controls.Add(this.B_DelNodes);
			this.GrB_Nodes.Controls.Add(this.LV_Nodes);
			this.GrB_Nodes.Location = new System.Drawing.Point(3, 6);
			this.GrB_Nodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Nodes.Name = "GrB_Nodes";
			this.GrB_Nodes.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GrB_Nodes.Size = new System.Drawing.Size(449, 487);
			this.GrB_Nodes.TabIndex = 1;
			this.GrB_Nodes.TabStop = false;
			this.GrB_Nodes.Text = "GrB_Nodes";
			// 
			// L_NodesN
			// 
			this.L_NodesN.AutoSize = true;
			this.L_NodesN.Location = new System.Drawing.Point(11, 79);
			this.L_NodesN.Name = "L_NodesN";
			this.L_NodesN.Size = new System.Drawing.Size(75, 17);
			this.L_NodesN.TabIndex = 7;
			this.L_NodesN.Text = "L_NodesN";
			// 
			// B_ReadNodes
			// 
			this.B_ReadNodes.Location = new System.Drawing.Point(15, 31);
			this.B_ReadNodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_ReadNodes.Name = "B_ReadNodes";
			this.B_ReadNodes.Size = new System.Drawing.Size(109, 33);
			this.B_ReadNodes.TabIndex = 2;
			this.B_ReadNodes.Text = "B_ReadNodes";
			this.B_ReadNodes.UseVisualStyleBackColor = true;
			this.B_ReadNodes.Click += new System.EventHandler(this.B_ReadNodes_Click);
			// 
			// B_DelNodes
			// 
			this.B_DelNodes.Location = new System.Drawing.Point(320, 31);
			this.B_DelNodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.B_DelNodes.Name = "B_DelNodes";
			this.B_DelNodes.Size = new System.Drawing.Size(109, 33);
			this.B_DelNodes.TabIndex = 1;
			this.B_DelNodes.Text = "B_DelNodes";
			this.B_DelNodes.UseVisualStyleBackColor = true;
			this.B_DelNodes.Click += new System.EventHandler(this.B_DelNodes_Click);
			// 
			// LV_Nodes
			// 
			this.LV_Nodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.LV_Nodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.C_Num,
            this.C_NodeId,
            this.C_RoutingLevel});
			this.LV_Nodes.FullRowSelect = true;
			this.LV_Nodes.GridLines = true;
			this.LV_Nodes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LV_Nodes.HideSelection = false;
			this.LV_Nodes.Location = new System.Drawing.Point(15, 133);
			this.LV_Nodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.LV_Nodes.MultiSelect = false;
			this.LV_Nodes.Name = "LV_Nodes";
			this.LV_Nodes.Size = new System.Drawing.Size(415, 330);
			this.LV_Nodes.SmallImageList = this.imageList_State;
			this.LV_Nodes.TabIndex = 0;
			this.LV_Nodes.UseCompatibleStateImageBehavior = false;
			this.LV_Nodes.View = System.Windows.Forms.View.Details;
			this.LV_Nodes.Click += new System.EventHandler(this.LV_Nodes_Click);
			// 
			// C_Num
			// 
			this.C_Num.Text = "C_Num";
			// 
			// C_NodeId
			// 
			this.C_NodeId.Text = "C_NodeId";
			this.C_NodeId.Width = 140;
			// 
			// C_RoutingLevel
			// 
			this.C_RoutingLevel.Text = "C_RoutingLevel";
			this.C_RoutingLevel.Width = 178;
			// 
			// imageList_State
			// 
			this.imageList_State.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_State.ImageStream")));
			this.imageList_State.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_State.Images.SetKeyName(0, "Icon_Connection.ico");
			this.imageList_State.Images.SetKeyName(1, "Icon_Wait.ico");
			this.imageList_State.Images.SetKeyName(2, "Icon_Empty.ico");
			this.imageList_State.Images.SetKeyName(3, "Icon_Red.ico");
			this.imageList_State.Images.SetKeyName(4, "Icon_Error.ico");
			// 
			// L_ErrNodesN
			// 
			this.L_ErrNodesN.AutoSize = true;
			this.L_ErrNodesN.Location = new System.Drawing.Point(12, 106);
			this.L_ErrNodesN.Name = "L_ErrNodesN";
			this.L_ErrNodesN.Size = new System.Drawing.Size(94, 17);
			this.L_ErrNodesN.TabIndex = 8;
			this.L_ErrNodesN.Text = "L_ErrNodesN";
			// 
			// ucModemNet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.P_Main);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "ucModemNet";
			this.Size = new System.Drawing.Size(763, 503);
			this.Load += new System.EventHandler(this.ucModemNet_Load);
			this.P_Main.ResumeLayout(false);
			this.P_Main.PerformLayout();
			this.GrB_Test.ResumeLayout(false);
			this.GrB_Test.PerformLayout();
			this.GrB_Net.ResumeLayout(false);
			this.GrB_NetStatus.ResumeLayout(false);
			this.GrB_Nodes.ResumeLayout(false);
			this.GrB_Nodes.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void ucModemNet_Load(object sender, System.EventArgs e) {
			rfModemNet = this;
			GrB_Net.Text = CstrNet;
			B_DelNodes.Text = CstrDelete;
			B_StartNet.Text = CstrStartNet;
			B_StopNet.Text = CstrStopNet;
			GrB_NetStatus.Text = CstNetStatus;
			B_ReadNetStatus.Text = CstrReadNetStatus;
			for(byte i=0; i < (byte)Device.ModemNetStatus.N; i++){
				CB_NetStatus.Items.Add(NetStatus[i]);
			}
			GrB_Nodes.Text = CstrNodes;
			B_ReadNodes.Text = CstrNodesRead;
			C_Num.Text = CstrNum;
			C_NodeId.Text = CstNodeId;
			C_RoutingLevel.Text = CstrRoutingLevel;
			// With the designer width of 415, w is 46, giving columns of 56, 143 and 212, which
			// total 411 and leave a few pixels of slack.
			int w = LV_Nodes.Width/9;
			C_Num.Width = w+10;
			C_NodeId.Width = w*3+5;
			C_RoutingLevel.Width = w*5-3 -10-5;
			GrB_Test.Text = CstrTestNode;
			L_TestBytesN.Text = CstrTestBytesN;
			B_Test.Text = CstrTest;
			// MaxLength only caps the number of typed characters; the numeric range is enforced
			// separately in TB_Test_TextChanged.
			TB_Test.MaxLength = Device.PackLenSymbolsMax;
			TB_Test.Text = "100";
			TB_TestAddr.MaxLength = Device.AddrMaxSymbols;
			L_TestAddr.Text = CstrTestAddr;
			L_NodesN.Text = CstEnd;
			L_NodesInPack.Text = CstrNodesInPack;
			// Default of 10 equals the first bound passed to VisLib.TB_ControlMaxMinVal in
			// TB_NodesInPack_TextChanged.
			TB_NodesInPack.Text = "10";
			L_ErrNodesN.Text = CstEnd;
		}

		/// <summary>
		/// Each branch tests its own operation flag independently, so one call could refresh
		/// several areas if more than one flag were set.
		/// </summary>
		public void SetModemVisual(){
			if(fMain.ModemOps.Operations[(int)ModemOpsIndex.NET_STATUS].ExecuteFl){
				// The Val of the status operation is used directly as an index into NetStatus, so
				// it must be 0 or 1.
				CB_NetStatus.Text = NetStatus[fMain.ModemOps.Operations[(int)ModemOpsIndex.NET_STATUS].Val];
			}
			if(fMain.ModemOps.Operations[(int)ModemOpsIndex.DEL_NET].ExecuteFl){
				LV_Nodes.Items.Clear();
				L_NodesN.Text = CstEnd;
				L_ErrNodesN.Text = CstEnd;
			}
			// LV_Nodes is not cleared here; the list view is emptied in B_ReadNodes_Click before
			// the request is sent.
			if(fMain.ModemOps.Operations[(int)ModemOpsIndex.READ_NET].ExecuteFl){
				uint ErrN = 0;
				SetNodesN();
				for(ushort i=0; i< NodesList.Count; i++){
					ListViewItem lvi = new ListViewItem();
					// Ids made only of decimal digits get the yellow icon. Any other id, e.g.
					// "00A1", gets red and raises ErrN, whose final value is shown in L_ErrNodesN.
					if(OnlyNumInString(((NodeData)NodesList[i]).Id)){
						lvi.ImageIndex = (int)ListV_ImageIndex.Yellow;
					}
					else{
						lvi.ImageIndex = (int)ListV_ImageIndex.Red;
						ErrN++;
					}
					// Row numbers are 1-based, so NodesList[0] is shown as "1".
					lvi.Text = Convert.ToString(i+1);
					lvi.SubItems.Add(((NodeData)NodesList[i]).Id);
					lvi.SubItems.Add(((NodeData)NodesList[i]).RoutingLevel);
					LV_Nodes.Items.Add(lvi);
				}
				L_ErrNodesN.Text =  CstrBadNodesN + Convert.ToString(ErrN);
			}
			// Marks green only the first row whose Id text equals the test address exactly. If no
			// row matches, all icons stay as they were.
			if(fMain.ModemOps.Operations[(int)ModemOpsIndex.TEST].ExecuteFl){
				for(ushort i=0; i< LV_Nodes.Items.Count; i++){
					if(TB_TestAddr.Text == LV_Nodes.Items[i].SubItems[1].Text){
						LV_Nodes.Items[i].ImageIndex = (int)ListV_ImageIndex.Green;
						break;
					}
				}
			}
		}

		private void B_DelNodes_Click(object sender, System.EventArgs e) {
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.DEL_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}

		private void B_StopNet_Click(object sender, System.EventArgs e) {
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.STOP_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}

		private void B_StartNet_Click(object sender, System.EventArgs e) {
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.START_NET].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}

		private void B_ReadNetStatus_Click(object sender, System.EventArgs e) {
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.NET_STATUS].ExecuteFl = true;
			Device.ExecuteModemCmd();
		}

		/// <summary>
		/// The nodes-per-packet value must parse as a byte (0 to 255). Empty, non-numeric or
		/// overflowing text shows the error and returns focus without sending anything.
		/// </summary>
		private void B_ReadNodes_Click(object sender, System.EventArgs e) {
			if(TB_NodesInPack.Text == ""){
				VisLib.ShowErr(Main.ErNoPar);
				TB_NodesInPack.Focus();
				return;
			}
			try{
				Convert.ToByte(TB_NodesInPack.Text);
			}
			catch{
				VisLib.ShowErr(Main.ErNoPar);
				TB_NodesInPack.Focus();
				return;
			}
			LV_Nodes.Items.Clear();
			NodesList.Clear();
			// -1 marks the node total as not yet known; SetNodesN shows the total only after
			// Device replaces this value.
			Device.TotalNodesN = -1;
			L_NodesN.Text = CstEnd;
			L_ErrNodesN.Text = CstEnd;
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.READ_NET].ExecuteFl = true;
			// The operation's Val carries the nodes-per-packet count to the command.
			fMain.ModemOps.Operations[(int)ModemOpsIndex.READ_NET].Val = Convert.ToUInt32(TB_NodesInPack.Text);
			Device.ExecuteModemCmd();
		}
		/// <summary>
		/// Only checks that both fields are non-empty. The address goes in StrVal and the byte
		/// count, still as text, in StrVal1.
		/// </summary>
		private void B_Test_Click(object sender, System.EventArgs e) {
			if(TB_Test.Text == ""){
				VisLib.ShowErr(Main.ErNoPar);
				TB_Test.Focus();
				return;
			}
			if(TB_TestAddr.Text == ""){
				VisLib.ShowErr(Main.ErNoPar);
				TB_TestAddr.Focus();
				return;
			}
			fMain.ModemOps.Reset();
			fMain.ModemOps.Operations[(int)ModemOpsIndex.TEST].ExecuteFl = true;
			fMain.ModemOps.Operations[(int)ModemOpsIndex.TEST].StrVal = TB_TestAddr.Text;
			fMain.ModemOps.Operations[(int)ModemOpsIndex.TEST].StrVal1 = TB_Test.Text;
			Device.ExecuteModemCmd();
		}
		/// <summary>
		/// Cuts one record from a raw character buffer: the routing level from index 0 for
		/// RoutingLevelMaxSymbols characters, and the id from index 2 for AddrMaxSymbols
		/// characters. A buffer shorter than 2 + AddrMaxSymbols makes the string constructor throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		static public void SetNewNodeData(char [] buf){
			NodeData NetNode;
			NetNode.RoutingLevel = new string(buf,0,Device.RoutingLevelMaxSymbols);
			NetNode.Id = new string(buf,2,Device.AddrMaxSymbols);
			NodesList.Add(NetNode);
		}

		private void TB_Test_TextChanged(object sender, System.EventArgs e) {
			VisLib.TB_ControlMaxMinVal(sender,Device.PackLenMax,1);
		}
		private void TB_Test_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			VisLib.TB_OnlyNum(sender,e);
		}

		private void TB_TestAdrr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			VisLib.TB_OnlyHex(sender,e);
		}

		private void TB_TestAddr_TextChanged(object sender, System.EventArgs e) {
			VisLib.TB_ControlBigHex(sender,e);
		}

		/// <summary>
		/// Clicking a row copies its Id column into the test address box so the link test can
		/// target that node. With no selection the handler does nothing.
		/// </summary>
		private void LV_Nodes_Click(object sender, System.EventArgs e) {
			if(LV_Nodes.SelectedIndices.Count <= 0){
				return;
			}
			TB_TestAddr.Text = LV_Nodes.Items[LV_Nodes.SelectedIndices[0]].SubItems[1].Text;
		}

		private void TB_NodesInPack_TextChanged(object sender, System.EventArgs e) {
			VisLib.TB_ControlMaxMinVal(sender,10,2);
		}

		private void TB_NodesInPack_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			VisLib.TB_OnlyNum(sender,e);
		}
		/// <summary>
		/// Shows the total only during a node read and when Device has supplied one, then resets it
		/// to -1. A later call therefore does not redisplay the same total.
		/// </summary>
		public void SetNodesN(){
			if(fMain.ModemOps.Operations[(int)ModemOpsIndex.READ_NET].ExecuteFl){
				if(Device.TotalNodesN != -1){
					L_NodesN.Text = CstrNodesN + Convert.ToString(Device.TotalNodesN);
					Device.TotalNodesN = -1;
				}
			}
		}
		/// <summary>
		/// Accepts only ASCII '0' to '9'. An empty string returns true, while a null string throws
		/// NullReferenceException on the Length access.
		/// </summary>
		public bool OnlyNumInString(string s){
			for(ushort i=0;i < s.Length; i++){
				if((s[i] < '0') || (s[i] > '9')){
					return false;
				}
			}
			return true;
		}
	}
}
