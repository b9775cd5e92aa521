/*
 * Runs the settings page's read and write buttons against the modem script. It checks the exact
 * lines the script received, in order, and the text boxes afterwards. Each test starts with a new
 * App, so Sent holds only that test's lines. The checkbox beside each parameter decides whether
 * its command goes out. The last test clears checkboxes and values to check the error boxes that
 * stop anything being sent.
 */
using System.Windows.Forms;
using Xunit;

namespace ModemTools.Tests
{
    public class SettingsPageTests
    {
        [Fact]
        public void ReadFillsFrequencyAndNetworkId()
        {
            using (var app = new App())
            {
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_Read"));
                Assert.Equal(new[] { "RDFREQ", "RDNETID" }, app.Sent());
                Assert.Equal("869000", app.Text("TB_Freq"));
                Assert.Equal("1234", app.Text("TB_NetId"));
                // A read also stores the value in the static fMain.ModemOps, in the FREQ entry.
                Assert.Equal("869000", fMain.ModemOps.Operations[(int)ModemOpsIndex.FREQ].StrVal);
            }
        }

        [Fact]
        public void WrittenValuesReadBack()
        {
            using (var app = new App())
            {
                app.Type("TB_Freq", "433000");
                app.Type("TB_NetId", "77");
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_Write"));
                // The boxes are emptied before reading, so the values shown afterwards can only
                // come from the device.
                app.Type("TB_Freq", "");
                app.Type("TB_NetId", "");
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_Read"));
                Assert.Equal(new[] { "WRFREQ 433000", "WRNETID 77", "RDFREQ", "RDNETID" }, app.Sent());
                Assert.Equal("433000", app.Text("TB_Freq"));
                Assert.Equal("77", app.Text("TB_NetId"));
            }
        }

        [Fact]
        public void RatesAndDelayAreSentAsChosen_AndNotReplayedByTheNextWrite()
        {
            using (var app = new App())
            {
                App.Do(() =>
                {
                    // Indices 3, 1 and 2 are sent as MRATE 9600, RATE 19200 and IODELAY 15.
                    app.Find<ComboBox>("CB_DataRate").SelectedIndex = 3;
                    app.Find<ComboBox>("CB_SerialRate").SelectedIndex = 1;
                    app.Find<ComboBox>("CB_IOdelay").SelectedIndex = 2;
                });
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_CoomonWrite"));
                app.Type("TB_Freq", "5");
                // B_Write then sends only WRFREQ 5: NetId is unticked, and the rates and delay
                // from B_CoomonWrite are not sent again.
                App.Do(() => { app.Find<CheckBox>("ChB_NetId").Checked = false; });
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_Write"));
                Assert.Equal(new[] { "MRATE 9600", "RATE 19200", "IODELAY 15", "WRFREQ 5" }, app.Sent());
            }
        }

        [Fact]
        public void NothingIsSentWithoutAParameterOrAValue()
        {
            using (var app = new App())
            {
                App.Do(() => { app.Find<CheckBox>("ChB_Freq").Checked = false; app.Find<CheckBox>("ChB_NetId").Checked = false; });
                app.Click("B_Read");
                Assert.Equal(Main.ErNoChekedPars, app.Box());
                app.Click("B_Write");
                Assert.Equal(Main.ErNoChekedPars, app.Box());
                App.Do(() => { app.Find<CheckBox>("ChB_NetId").Checked = true; });
                app.Click("B_Write");
                // With NetId ticked but its box empty, the write stops at ErNoPar.
                Assert.Equal(Main.ErNoPar, app.Box());
                App.Do(() =>
                {
                    app.Find<CheckBox>("ChB_DataRate").Checked = false;
                    app.Find<CheckBox>("ChB_SerialRate").Checked = false;
                    app.Find<CheckBox>("ChB_IOdelay").Checked = false;
                });
                app.Click("B_CoomonWrite");
                Assert.Equal(Main.ErNoChekedPars, app.Box());
                // None of the four clicks sent a line.
                Assert.Empty(app.Sent());
            }
        }
    }
}
