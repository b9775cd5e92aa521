/*
 * Drives the COM port dialog, the About box and Exit through the main window's menu and tool
 * strip. After each step it checks the main window's serial port and the static fMain.Settings.
 * ComDialog opens the dialog and picks positions in its five combo boxes, leaving it open so the
 * caller decides on OK or Cancel. The last test closes and reopens fMain within one App, so the
 * next start reads what exit saved to the registry, or what the test wrote there.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ModemTools.Tests
{
    /// <summary>The COM port dialog, About, Exit and the settings kept between starts.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// The arguments are positions in each combo box, not values: in the first test port index
        /// 3 gives COM3 and rate index 2 gives 9600.
        /// </summary>
        static fCom ComDialog(App app, string opener, int port, int rate, int bits, int parity, int stop)
        {
            app.Click(opener);
            fCom dialog = App.Dialog<fCom>();
            App.Do(() =>
            {
                int[] items = { port, rate, bits, parity, stop };
                string[] names = { "CB_PortN", "CB_Rate", "CB_DataBits", "CB_Parity", "CB_StopBits" };
                for (int i = 0; i < names.Length; i++)
                    ((ComboBox)dialog.Controls.Find(names[i], true)[0]).SelectedIndex = items[i];
            });
            return dialog;
        }

        [Fact]
        public void ComDialogStoresASupportedFormat_RefusesOthers_CancelKeepsAll()
        {
            using (var app = new App())
            {
                fCom dialog = ComDialog(app, "toolStripMenuItem_ComSettings", 3, 2, 0, 2, 0);
                Assert.Equal(255, App.Do(() => ((ComboBox)dialog.Controls.Find("CB_PortN", true)[0]).Items.Count));
                // B_Ok goes through Click, which returns at once, because it may open a message
                // box.
                app.Click(App.Do(() => dialog.Controls.Find("B_Ok", true)[0]));
                App.Until(() => !App.Do(() => dialog.Visible));
                SerialPort port = App.Do(() => app.Main.SerialPortModem);
                // Indices 3, 2, 0, 2, 0 come out as COM3, 9600 baud, 7 data bits, even parity and
                // one stop bit.
                Assert.Equal(new object[] { "COM3", 9600, 7, Parity.Even, StopBits.One }, new object[] { port.PortName, port.BaudRate, port.DataBits, port.Parity, port.StopBits });
                // The stored settings hold 3 for the port and 2 for parity.
                Assert.Equal(3, fMain.Settings.ComSettings.m_COMNumber);
                Assert.Equal(2, fMain.Settings.ComSettings.m_Parity);

                dialog = ComDialog(app, "toolStripMenuItem_ComSettings", 4, 6, 0, 0, 0);
                app.Click(App.Do(() => dialog.Controls.Find("B_Ok", true)[0]));
                // Indices 4, 6, 0, 0, 0 form a byte format the dialog refuses; after the box is
                // closed the dialog is still open.
                Assert.StartsWith("Устройство не поддерживает данный формат байта", app.Box());
                Assert.True(App.Do(() => dialog.Visible));
                app.Click(App.Do(() => dialog.Controls.Find("B_Cancel", true)[0]));
                App.Until(() => !App.Do(() => dialog.Visible));
                // Cancel keeps the earlier COM3 in the settings and on the port.
                Assert.Equal(3, fMain.Settings.ComSettings.m_COMNumber);
                Assert.Equal("COM3", App.Do(() => app.Main.SerialPortModem.PortName));

                // The port now points at COM3 while the script sits on COM1, so a read fails with
                // a message box, and P_Main is enabled again afterwards.
                Assert.Equal(fMain.CstrExecutionError, app.Run("B_Read"));
                Assert.NotEmpty(app.Box());
                Assert.True(App.Do(() => app.Main.Controls.Find("P_Main", false)[0].Enabled));
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndBuildDate()
        {
            using (var app = new App())
            {
                app.Click("toolStripMenuItem2");
                fVersion about = App.Dialog<fVersion>();
                Func<string, string> text = name => App.Do(() => about.Controls.Find(name, true)[0].Text);
                Assert.Equal("ModemTools", text("L_ProgName"));
                Assert.Equal("Версия: 1.0a", text("L_Ver"));
                // The text after the prefix must parse as a date within the last day, which ties
                // it to the build under test.
                DateTime built = DateTime.Parse(text("L_Build").Substring("Сборка: ".Length));
                Assert.InRange(built, DateTime.Now.AddDays(-1), DateTime.Now);
                Assert.Equal(fVersion.C_CompanyName, text("L_CompanyName"));
                // Clicking the site label is only checked not to close the About box.
                app.Click(App.Do(() => about.Controls.Find("L_SiteName", true)[0]));
                Assert.True(App.Do(() => about.Visible));
            }
        }

        [Fact]
        public void ExitSavesTheSettings_TheNextStartLoadsThem()
        {
            using (var app = new App())
            {
                fCom dialog = ComDialog(app, "tStripB_ComSettings", 5, 3, 1, 0, 1);
                app.Click(App.Do(() => dialog.Controls.Find("B_Ok", true)[0]));
                // Exit is toolStripMenuItem3; waiting for IsDisposed lets the window finish
                // closing before the next start.
                app.Click("toolStripMenuItem3");
                App.Until(() => App.Do(() => app.Main.IsDisposed));
                // Settings is static, so it is replaced with a new All_Settings; otherwise the
                // next window could use values still in memory instead of those read back.
                fMain.Settings = new All_Settings();
                app.Open();
                SerialPort port = App.Do(() => app.Main.SerialPortModem);
                // Indices 5, 3, 1, 0, 1 saved before exit come back as COM5, 19200 baud and two
                // stop bits.
                Assert.Equal(new object[] { "COM5", 19200, StopBits.Two }, new object[] { port.PortName, port.BaudRate, port.StopBits });

                App.Do(() => app.Main.Close());
                // A baud rate of 1234 is written straight into the stored settings; the next start
                // opens with COM1 and 115200 instead of those stored values.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProgramSettings.RegPath))
                    key.SetValue(ProgramSettings.PortModemBaudRate, 1234);
                app.Open();
                Assert.Equal(new object[] { "COM1", 115200 }, App.Do(() => new object[] { app.Main.SerialPortModem.PortName, app.Main.SerialPortModem.BaudRate }));
            }
        }
    }
}
