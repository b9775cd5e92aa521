/*
 * Checks the main window as it first opens and as the user switches between its two tree pages.
 * Each test gets its own App and reads every control through App.Do, so each property is touched
 * on the UI thread. The third test feeds single key presses and whole texts into the input boxes.
 * It checks which characters are refused and how out-of-range numbers are brought back into range.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ModemTools.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensOnTheSettingsPage()
        {
            using (var app = new App())
            {
                Assert.Equal("ModemTools v1.0a", App.Do(() => app.Main.Text));
                // The first root node stands for the device, and its children are the pages in
                // tree order.
                TreeNode root = App.Do(() => app.Find<TreeView>("TrV_Main").Nodes[0]);
                Assert.Equal("Модем СЕ831C1.03", App.Do(() => root.Text));
                Assert.Equal(new[] { "Настройки", "Сеть" }, App.Do(() => new[] { root.Nodes[0].Text, root.Nodes[1].Text }));
                // P_Show holds the current page as its first child; the as-cast gives null, caught
                // next, if another page type is there.
                ucModem page = App.Do(() => app.Main.Controls.Find("P_Show", true)[0].Controls[0]) as ucModem;
                Assert.NotNull(page);
                Assert.True(App.Do(() => page.Visible));
                Assert.Equal("Считать", app.Text("B_Read"));
                Assert.Equal("Частота, используемая сетью, КГц:", app.Text("L_Freq"));
            }
        }

        [Fact]
        public void TreeSwitchesBetweenTheSettingsAndNetworkPages()
        {
            using (var app = new App())
            {
                Control show = App.Do(() => app.Main.Controls.Find("P_Show", true)[0]);
                app.Page("Сеть");
                Assert.IsType<ucModemNet>(App.Do(() => show.Controls[0]));
                // Find ranks visible matches first, but a single match is returned even when
                // hidden, which is how the settings page is seen as not visible here.
                Assert.False(App.Do(() => app.Find<ucModem>("ucModem").Visible));
                Assert.Equal("Узлов в пакете:", app.Text("L_NodesInPack"));
                app.Page("Настройки");
                Assert.IsType<ucModem>(App.Do(() => show.Controls[0]));
                Assert.True(App.Do(() => app.Find<ucModem>("ucModem").Visible));
            }
        }

        [Fact]
        public void InputFiltersKeepDigitsOrHexWithinTheirLimits()
        {
            using (var app = new App())
            {
                Func<string, char, bool> takes = (name, key) => App.Do(() =>
                {
                    TextBox box = app.Find<TextBox>(name);
                    // OnKeyPress is protected, so reflection runs the box's key handling as a real
                    // key press would; the box counts as taking the key when it is not read-only
                    // afterwards.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs(key) });
                    return !box.ReadOnly;
                });
                Assert.False(takes("TB_Freq", 'a'));
                Assert.True(takes("TB_Freq", '7'));
                app.Type("TB_Freq", "99999999");
                // Setting a number too large is corrected at once: 99999999 becomes 16777216 in
                // TB_Freq, and 70000 becomes 65535 in TB_NetId.
                Assert.Equal("16777216", app.Text("TB_Freq"));
                app.Type("TB_NetId", "70000");
                Assert.Equal("65535", app.Text("TB_NetId"));
                app.Page("Сеть");
                Assert.False(takes("TB_TestAddr", 'g'));
                Assert.True(takes("TB_TestAddr", 'b'));
                // Setting SelectedText one character at a time inserts as typing does; the
                // lower-case a comes back as A.
                App.Do(() => { foreach (char key in "00000000a203") app.Find<TextBox>("TB_TestAddr").SelectedText = key.ToString(); });
                Assert.Equal("00000000A203", app.Text("TB_TestAddr"));
                // TB_Test keeps 1 to 180, so 0 becomes 1 and 999 becomes 180; TB_NodesInPack
                // raises 1 to 2.
                app.Type("TB_Test", "0");
                Assert.Equal("1", app.Text("TB_Test"));
                app.Type("TB_Test", "999");
                Assert.Equal("180", app.Text("TB_Test"));
                app.Type("TB_NodesInPack", "1");
                Assert.Equal("2", app.Text("TB_NodesInPack"));
            }
        }
    }
}
