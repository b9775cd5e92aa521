using System.Windows.Forms;
using Xunit;

namespace ModemTools.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnTheSettingsPage()
        {
            using (var app = new App())
            {
                Assert.Equal("ModemTools v1.0a", App.Do(() => app.Main.Text));
                TreeNode root = App.Do(() => app.Find<TreeView>("TrV_Main").Nodes[0]);
                Assert.Equal("Модем СЕ831C1.03", App.Do(() => root.Text));
                Assert.Equal(new[] { "Настройки", "Сеть" }, App.Do(() => new[] { root.Nodes[0].Text, root.Nodes[1].Text }));
                ucModem page = App.Do(() => app.Main.Controls.Find("P_Show", true)[0].Controls[0]) as ucModem;
                Assert.NotNull(page);
                Assert.True(App.Do(() => page.Visible));
                Assert.Equal("Считать", app.Text("B_Read"));
                Assert.Equal("Частота, используемая сетью, КГц:", app.Text("L_Freq"));
            }
        }
    }
}
