/*
 * Checks the main window's starting state through the shared app fixture. The new-device tab
 * control must hold exactly the EM100 and TR2 pages, in that order, and the new-connection group
 * box must fit inside the Connections page. The setting combo boxes must be filled, with their
 * first entry selected.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZENRIVEX.Tests
{
    [Collection("ui")]
    public class MainWindowTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public MainWindowTests(AppFixture app) { this.app = app; }

        [Fact]
        public void OpensWithConnectionPagesAndFilledCombos()
        {
            var tabs = app.Get<TabControl>("tabControlNewDevice");
            // Every control read goes through app.Ui so it runs on the window's thread.
            Assert.Equal(new[] { "tabPageDeviceEM100", "tabPageDeviceTR2Catalog" }, app.Ui(() => tabs.TabPages.Cast<TabPage>().Select(p => p.Name).ToArray()));
            Assert.True(app.Ui(() => app.Get<GroupBox>("gbNewConnection").Bottom <= app.Get<TabPage>("tpConnections").Height));

            Assert.Equal(8, app.Ui(() => app.Get<ComboBox>("cbUpdateRate").Items.Count));
            Assert.StartsWith("9600", app.Ui(() => app.Get<ComboBox>("cbBaudRate").Items[0].ToString()));
            foreach (string name in new[] { "cbFilterType", "cbDuplex", "cbRS485TermResistor", "cbRS485BiasResistor", "cbCANbusSpeed", "cbCANbusTermResistor", "cbSyncMode" })
            {
                Assert.Equal(0, app.Ui(() => app.Get<ComboBox>(name).SelectedIndex));
            }
        }
    }
}
