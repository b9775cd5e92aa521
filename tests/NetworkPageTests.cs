/*
 * Runs the network page's commands against the modem script and checks both the lines it received
 * and what the page shows afterwards. OnNetworkPage gives each test a fresh App already on that
 * page, so Sent starts empty and can be compared whole. Run clicks and waits for the status line
 * to leave the in-progress text, which keeps commands in order. Plain Click returns at once and is
 * used where a message box must be closed or a cancel must follow while the command still runs.
 * Rows flattens the node list so whole rows compare in one assertion.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ModemTools.Tests
{
    public class NetworkPageTests
    {
        /// <summary>
        /// The script does not answer for this address: B_Test on it stays in progress until
        /// cancelled, and when left to end it gives ErFarModuleNotAns.
        /// </summary>
        const string Silent = "000000000302";

        static App OnNetworkPage()
        {
            // The App is returned undisposed; each caller owns it through its using block.
            var app = new App();
            app.Page("Сеть");
            return app;
        }

        static string[][] Rows(App app)
        {
            // Each row becomes its number, address and third column as text plus the image index,
            // the value the link test changes.
            return App.Do(() => app.Find<ListView>("LV_Nodes").Items.Cast<ListViewItem>()
                .Select(i => new[] { i.Text, i.SubItems[1].Text, i.SubItems[2].Text, i.ImageIndex.ToString() }).ToArray());
        }

        [Fact]
        public void ActivateStartsBuilding_StatusShowsActive()
        {
            using (var app = OnNetworkPage())
            {
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_StartNet"));
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_ReadNetStatus"));
                Assert.Equal(new[] { "MTNET", "STATUS" }, app.Sent());
                Assert.Equal("Активно", app.Text("CB_NetStatus"));
            }
        }

        [Fact]
        public void StopEndsBuilding_StatusShowsStopped()
        {
            using (var app = OnNetworkPage())
            {
                app.Run("B_StartNet");
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_StopNet"));
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_ReadNetStatus"));
                Assert.Equal(new[] { "MTNET", "STOPMT", "STATUS" }, app.Sent());
                Assert.Equal("Остановлено", app.Text("CB_NetStatus"));
            }
        }

        [Fact]
        public void ReadNodesListsEveryNodeOnceInBatches()
        {
            using (var app = OnNetworkPage())
            {
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_ReadNodes"));
                // After a bare RDNODE the reads go in packs of 10, first from 0 and then from
                // 000000000303, and no further read is sent; together they give 12 rows.
                Assert.Equal(new[] { "RDNODE", "RDNODE 0 10", "RDNODE 000000000303 10" }, app.Sent());
                string[][] rows = Rows(app);
                Assert.Equal(12, rows.Length);
                Assert.Equal(new[] { "1", "000000000101", "1", "1" }, rows[0]);
                Assert.Equal(new[] { "6", "00000000A203", "2", "3" }, rows[5]);
                Assert.Equal(new[] { "12", "000000000402", "4", "1" }, rows[11]);
                Assert.Equal("Всего узлов: 12", app.Text("L_NodesN"));
                // Row 6 holds 00000000A203 with a letter in it, and the label reports one such
                // node.
                Assert.Equal("Количество узлов с нечисловыми символами: 1", app.Text("L_ErrNodesN"));
            }
        }

        [Fact]
        public void DeleteAllEmptiesTheNetwork()
        {
            using (var app = OnNetworkPage())
            {
                app.Run("B_ReadNodes");
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_DelNodes"));
                Assert.Empty(Rows(app));
                // After the delete the count labels are blanked rather than set to zero; only a
                // fresh read writes the zero count.
                Assert.Equal("", app.Text("L_NodesN"));
                Assert.Equal("", app.Text("L_ErrNodesN"));
                app.Run("B_ReadNodes");
                Assert.Equal("Всего узлов: 0", app.Text("L_NodesN"));
                // On the empty network the second read ends after the bare RDNODE, with no paged
                // reads after it.
                Assert.Equal(new[] { "RDNODE", "RDNODE 0 10", "RDNODE 000000000303 10", "DELNET", "RDNODE" }, app.Sent());
            }
        }

        [Fact]
        public void NodePickedFromTheListPassesTheLinkTestAndTurnsGreen()
        {
            using (var app = OnNetworkPage())
            {
                app.Run("B_ReadNodes");
                // The row is selected first because clicking the list copies the selected row's
                // address into TB_TestAddr.
                App.Do(() => { app.Find<ListView>("LV_Nodes").Items[3].Selected = true; });
                app.Click("LV_Nodes");
                Assert.Equal("000000000201", app.Text("TB_TestAddr"));
                app.Type("TB_Test", "180");
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_Test"));
                Assert.Equal("TST 000000000201 180", app.Sent().Last());
                // Only the tested row's image index changes, to 0, while row 5 keeps 1.
                Assert.Equal("0", Rows(app)[3][3]);
                Assert.Equal("1", Rows(app)[4][3]);
            }
        }

        [Fact]
        public void CancelStopsARunningOperation()
        {
            using (var app = OnNetworkPage())
            {
                app.Type("TB_TestAddr", Silent);
                app.Click("B_Test");
                // Click returns before the operation ends, so the page is seen mid-operation:
                // progress panel shown and P_Main disabled.
                Assert.Equal(fMain.CstrExecutionInPogress, app.Text("L_ExecStatus"));
                Assert.True(App.Do(() => app.Find<Control>("P_Progress").Visible));
                Assert.False(App.Do(() => app.Main.Controls.Find("P_Main", false)[0].Enabled));
                // Waiting for the one TST line makes sure the command has reached the script
                // before it is cancelled.
                App.Until(() => app.Sent().Length == 1);
                app.Click("B_Cancel");
                App.Until(() => app.Text("L_ExecStatus") != fMain.CstrExecutionInPogress);
                Assert.Equal(fMain.CstrExecutionStop, app.Text("L_ExecStatus"));
                Assert.True(App.Do(() => app.Main.Controls.Find("P_Main", false)[0].Enabled));
                // A following command that ends OK shows that the cancel left the port usable.
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_ReadNetStatus"));
            }
        }

        [Fact]
        public void DeviceAndInputErrorsAreShownAndThePageStaysUsable()
        {
            using (var app = OnNetworkPage())
            {
                app.Type("TB_TestAddr", Silent);
                Assert.Equal(fMain.CstrExecutionError, app.Run("B_Test"));
                // Box waits for the message box, closes it and returns its text for comparison
                // with the error constant.
                Assert.Equal(Main.ErFarModuleNotAns, app.Box());

                app.Type("TB_TestAddr", "999999999999");
                Assert.Equal(fMain.CstrExecutionError, app.Run("B_Test"));
                Assert.Equal(Main.ErIdNotExist, app.Box());

                // While network building runs, both the node read and the link test fail with
                // ErNetworkBusy.
                app.Run("B_StartNet");
                Assert.Equal(fMain.CstrExecutionError, app.Run("B_ReadNodes"));
                Assert.Equal(Main.ErNetworkBusy, app.Box());
                Assert.Equal(fMain.CstrExecutionError, app.Run("B_Test"));
                Assert.Equal(Main.ErNetworkBusy, app.Box());

                // With an input left empty each button shows ErNoPar before anything goes out, so
                // the line count taken here is the same at the end.
                int sent = app.Sent().Length;
                app.Type("TB_NodesInPack", "");
                app.Click("B_ReadNodes");
                Assert.Equal(Main.ErNoPar, app.Box());
                app.Type("TB_Test", "");
                app.Click("B_Test");
                Assert.Equal(Main.ErNoPar, app.Box());
                app.Type("TB_Test", "5");
                app.Type("TB_TestAddr", "");
                app.Click("B_Test");
                Assert.Equal(Main.ErNoPar, app.Box());
                Assert.Equal(sent, app.Sent().Length);

                // Stopping the network still ends OK, so none of the errors left the page
                // unusable.
                Assert.Equal(fMain.CstrExecutionOk, app.Run("B_StopNet"));
            }
        }
    }
}
