/*
 * Checks the device combo box in the tool strip, which swaps the settings page for the module page
 * and back. Also checks a module read that fills the module fields without disturbing the node
 * list read before it.
 */
using System.Windows.Forms;
using Xunit;

namespace ModemTools.Tests
{
    public class ModulePageTests
    {
        static void Device(App app, int index)
        {
            // Setting SelectedIndex on the hosted combo box raises its change event as a user pick
            // does; index 1 shows the module page and index 0 brings the modem page back.
            App.Do(() => { ((ToolStripComboBox)app.Tool("tStripCB_Device")).SelectedIndex = index; });
        }

        [Fact]
        public void ChoosingTheDeviceShowsItsPages()
        {
            using (var app = new App())
            {
                Assert.Equal("Модем СЕ831C1.03", App.Do(() => app.Tool("tStripCB_Device").Text));
                Assert.False(App.Do(() => app.Find<ucModule>("ucModule").Visible));
                Device(app, 1);
                Assert.True(App.Do(() => app.Find<ucModule>("ucModule").Visible));
                Assert.Equal("Адрес модуля:", app.Text("L_Addr"));
                Device(app, 0);
                Assert.False(App.Do(() => app.Find<ucModule>("ucModule").Visible));
                Assert.True(App.Do(() => app.Find<ucModem>("ucModem").Visible));
            }
        }

        [Fact]
        public void ReadFillsTheModuleParameters_AndLeavesTheNodeListAsItWas()
        {
            using (var app = new App())
            {
                app.Page("Сеть");
                // The node list is filled first, so the last assertion shows that the module read
                // left its 12 rows in place.
                app.Run("B_ReadNodes");
                Device(app, 1);
                Assert.Equal(fMain.CstrExecutionOk, app.Run("tStripB_ModuleRead"));
                // Only the last line is checked, because the node read sent its own lines earlier.
                Assert.Equal("RD", app.Sent()[app.Sent().Length - 1]);
                Assert.Equal("0000000000A1", app.Text("TB_Addr"));
                Assert.Equal("1234", app.Text("TB_NetId"));
                Assert.Equal("869000", app.Text("TB_Freq"));
                Assert.Equal(12, App.Do(() => app.Find<ListView>("LV_Nodes").Items.Count));
            }
        }
    }
}
