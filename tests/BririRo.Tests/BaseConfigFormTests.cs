using BririRo.Common;
using System.Windows.Forms;
using Xunit;

namespace BririRo.Tests
{
    public class BaseConfigFormTests
    {
        private class PortForm : BaseConfigForm
        {
            public readonly NumericUpDown Port = new NumericUpDown { Maximum = 65535 };
            public bool Valid = true;

            public PortForm()
            {
                Controls.Add(Port);
            }

            protected override void ReadConfiguration() => Port.Value = System.Convert.ToInt32(Configuration.GetValue("Port", 20777));

            protected override bool ValidateData() => Valid;

            protected override bool SaveConfiguration()
            {
                Configuration.SetValue("Port", Port.Value.ToString());
                return true;
            }
        }

        [Fact]
        public void ReadsOnLoadAndSavesOnOkIntoThePluginsStore()
        {
            var plugin = new Fakes.InputPlugin();
            plugin.Configuration.SetValue("Port", "20900");
            using (var form = new PortForm { Plugin = plugin })
            {
                form.Show();
                Assert.Equal(20900, form.Port.Value);
                form.Port.Value = 20800;
                form.Valid = false;
                Assert.False(form.OK());
                Assert.Equal(20900, plugin.Configuration.GetIntValue("Port", 0));
                form.Valid = true;
                Assert.True(form.OK());
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(20800, plugin.Configuration.GetIntValue("Port", 0));
        }
    }
}
