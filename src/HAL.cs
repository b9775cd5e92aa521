/*
 * Plain data shapes for serial-port settings, string module parameters, and a settings record
 * combining port settings with an extra timeout; no behavior attached.
 */
using DraraRia;
using System.IO.Ports;

namespace ModemTools
{
	public enum DATA_BITS : int 
	{
		SEVEN = 7,
		/// <summary>
		/// Takes the value 8, following SEVEN.
		/// </summary>
		EIGHT
	}

	public enum FLOW_CONTROL : int 
	{
		FLOW_NOT = 0,
		FLOW_HARDWARE,
		FLOW_CONTROLS_N
	}

	public struct COM_Settings
	{
		public ushort m_COMNumber;
		public uint   m_BaudRate;
		public byte   m_Parity;
		public byte   m_ByteSize;
		public byte   m_StopBits;
		public byte   m_FlowControl;
	}

	public struct ExecuteModulePars 
	{
		public string	Addr;
		public string	NetId;
		public string	Freq;
	};

	public struct All_Settings 
	{
		public COM_Settings	ComSettings;
		public	uint			addTimeOut;
	}
}
