using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using FE_Client_Efficiency;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FE_Client_Efficiency.Tests
{
    public class frmMainTests
    {
        static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(frmMain).Assembly
            .GetType("FE_Client_Efficiency.Properties.Settings").GetProperty("Default").GetValue(null);

        static T Member<T>(frmMain form, string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Shows frmMain as Program starts it: a new form, whose Load reads the settings.</summary>
        static frmMain Start()
        {
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        [Fact]
        public void Start_LoadsSavedSettingsAndStatusText()
        {
            Settings["ServerInstance"] = "localhost";
            Settings["Database"] = "PAYROLL";
            Settings.Save();
            Settings.Reload();

            using (frmMain form = Start())
            {
                Assert.Equal("localhost", Member<TextBox>(form, "textBoxServerInstance").Text);
                Assert.Equal("PAYROLL", Member<TextBox>(form, "textBoxDatabase").Text);
                Assert.Equal("Enter range of dates && click Show Report to start", Member<ToolStripStatusLabel>(form, "toolStripStatusLabelProgress").Text);
            }
        }
    }
}
