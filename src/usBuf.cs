/*
 * User control whose constructor only builds its designer toolbar layout.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace ModemTools
{
	public partial class usBuf : UserControl
	{
		public usBuf()
		{
			InitializeComponent();
		}
	}
}
