/*
 * Each test opens frmMain, fills its private controls by reflection, clicks its report button and
 * reads back the button text, status label, viewer and internal dataset. Click runs a WinForms
 * timer that closes every other open form, so each message box the click shows is recorded by its
 * caption instead of blocking the test. The tests share the application's saved settings, which
 * some of them write and reload, so parallel runs are turned off for the assembly. The report
 * tests need a server on localhost that serves a PAYROLL database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FE_Client_Efficiency.Tests
{
    /// <summary>
    /// Drives frmMain as a user does, against the SQL Server stand-in and its PAYROLL seed data,
    /// which stubs/start.sh starts.
    /// </summary>
    public class frmMainTests
    {
        /// <summary>
        /// Reached through the static Default property of the application's settings class, so
        /// tests can write and save the values frmMain reads on Load.
        /// </summary>
        static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(frmMain).Assembly
            .GetType("FE_Client_Efficiency.Properties.Settings").GetProperty("Default").GetValue(null);

        static T Member<T>(frmMain form, string name)
        {
            // A wrong field name makes GetField return null, and the call then throws a
            // NullReferenceException instead of returning a default.
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Shows frmMain as Program starts it: a new form, whose Load reads the settings.</summary>
        static frmMain Start()
        {
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        static void Type(frmMain form, string server, string database, DateTime start, DateTime end)
        {
            Member<TextBox>(form, "textBoxServerInstance").Text = server;
            Member<TextBox>(form, "textBoxDatabase").Text = database;
            Member<DateTimePicker>(form, "dateStart").Value = start;
            Member<DateTimePicker>(form, "dateEnd").Value = end;
        }

        /// <summary>Clicks Show/Hide Report, closes each message box that it shows and returns their captions.</summary>
        static List<string> Click(frmMain form)
        {
            List<string> captions = new List<string>();
            // The timer ticks only while a message loop runs, which a modal message box shown
            // during the click provides; every 50 ms it closes each open form other than frmMain
            // and keeps the captions in the order seen.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList())
                    {
                        captions.Add(open.Text);
                        open.Close();
                    }
                };
                timer.Start();
                // PerformClick returns only after the click handler finishes, so by then each box
                // it showed has been closed and recorded.
                Member<Button>(form, "buttonShowReport").PerformClick();
            }
            return captions;
        }

        /// <summary>
        /// Both ends of the range are included: the expected rows carry dates equal to each of
        /// them.
        /// </summary>
        static readonly DateTime BatchEnd1 = new DateTime(2026, 11, 8), BatchEnd2 = new DateTime(2026, 11, 15);

        [Fact]
        public void Start_LoadsSavedSettingsAndStatusText()
        {
            Settings["ServerInstance"] = "localhost";
            Settings["Database"] = "PAYROLL";
            Settings.Save();
            // Reload rereads the saved values, so the new form sees them as a fresh start of the
            // program would.
            Settings.Reload();

            using (frmMain form = Start())
            {
                Assert.Equal("localhost", Member<TextBox>(form, "textBoxServerInstance").Text);
                Assert.Equal("PAYROLL", Member<TextBox>(form, "textBoxDatabase").Text);
                Assert.Equal("Enter range of dates && click Show Report to start", Member<ToolStripStatusLabel>(form, "toolStripStatusLabelProgress").Text);
            }
        }

        [Fact]
        public void ShowReport_BindsControlBreakRowsToViewer()
        {
            using (frmMain form = Start())
            {
                Type(form, "localhost", "PAYROLL", BatchEnd1, BatchEnd2);

                // An empty list means no message box appeared, so no error path was taken.
                Assert.Empty(Click(form));

                Assert.Equal("Hide Report", Member<Button>(form, "buttonShowReport").Text);
                Assert.Equal("Report built successfully.", Member<ToolStripStatusLabel>(form, "toolStripStatusLabelProgress").Text);
                CrystalReportViewer viewer = Member<CrystalReportViewer>(form, "crystalReportViewer1");
                Assert.True(viewer.Visible);
                Assert.IsType<CrystalReport>(viewer.ReportSource);
                // Batches ending before or after the range and the salary pay type are left out;
                // the two piece entries of one group are summed; PX, with no standard rate, is an
                // hourly row of its own.
                string rows = string.Join("; ", Member<DataSet>(form, "ds1").DataTable.Rows.Cast<DataRow>().Select(row =>
                    string.Join(" ", row["s_Date"], row["s_EmpNo"], row["s_PayType"], row["s_PayTypeDescr"], row["m_StdRate"], row["m_Units"],
                        row["m_UnitRate"], row["m_PieceTotalAmount"], row["m_Hours"], row["m_HourlyRate"], row["m_HourlyTotalAmount"])));
                // s_Date is expected in the current culture's short date format, so the expected
                // text is built the same way instead of written out.
                string end1 = BatchEnd1.ToString("d"), end2 = BatchEnd2.ToString("d");
                // The piece row traces as 30 units at a unit rate of 0.5, giving 15; the PX row as
                // 6 hours at 12, giving 72; fields a row's kind does not use stay 0.
                Assert.Equal(end1 + " E001 HR Hourly Pay 15 0 0 0 8 0 0; "
                    + end1 + " E001 PC Piece Count 12.5 30 0.5 15 0 0 0; "
                    + end1 + " E002 PX Piece Extra 0 0 0 0 6 12 72; "
                    + end2 + " E002 HR Hourly Pay 15 0 0 0 7.5 0 0", rows);
            }
        }

        [Fact]
        public void HideReport_HidesViewer()
        {
            using (frmMain form = Start())
            {
                Type(form, "localhost", "PAYROLL", BatchEnd1, BatchEnd2);
                Assert.Empty(Click(form));

                // A second click on the same form toggles back, hiding the viewer without any
                // message box.
                Assert.Empty(Click(form));

                Assert.False(Member<CrystalReportViewer>(form, "crystalReportViewer1").Visible);
                Assert.Equal("Show Report", Member<Button>(form, "buttonShowReport").Text);
            }
        }

        [Fact]
        public void ShowReport_SavesSettingsForNextStart()
        {
            // Blank the saved values first, so only the click can have stored localhost and
            // PAYROLL.
            Settings["ServerInstance"] = "";
            Settings["Database"] = "";
            Settings.Save();
            using (frmMain form = Start())
            {
                Type(form, "localhost", "PAYROLL", BatchEnd1, BatchEnd2);
                Click(form);
            }

            // Reload drops the in-memory values, so the second form reads what the click saved.
            Settings.Reload();
            using (frmMain form = Start())
            {
                Assert.Equal("localhost", Member<TextBox>(form, "textBoxServerInstance").Text);
                Assert.Equal("PAYROLL", Member<TextBox>(form, "textBoxDatabase").Text);
            }
        }

        /// <summary>
        /// Days fall in November 2026: 15 to 8 runs backwards, and 9 to 14 matches no data; the
        /// last case expects two boxes, as splitting "|Failed to Query Database." on '|' gives an
        /// empty caption first.
        /// </summary>
        [Theory]
        [InlineData("", " ", 1, 15, "Incomplete Configuration")]
        [InlineData("localhost", "", 1, 15, "Incomplete Configuration")]
        [InlineData("localhost", "PAYROLL", 15, 8, "Invalid dates")]
        [InlineData("localhost", "PAYROLL", 9, 14, "No data matches dates")]
        [InlineData("localhost", "NOSUCHDB", 1, 15, "Database Open Failure")]
        [InlineData("localhost", "PAYROLL", 29, 29, "|Failed to Query Database.")]
        public void ShowReport_ErrorPaths_ShowTheirMessageAndNoReport(string server, string database, int startDay, int endDay, string captions)
        {
            using (frmMain form = Start())
            {
                // A good run first, so that nothing of it carries into the failing one.
                Type(form, "localhost", "PAYROLL", BatchEnd1, BatchEnd2);
                Assert.Empty(Click(form));
                Assert.Empty(Click(form));

                Type(form, server, database, new DateTime(2026, 11, startDay), new DateTime(2026, 11, endDay));

                // The captions must match in number and order, not just appear.
                Assert.Equal(captions.Split('|'), Click(form));
                // Every error path leaves the button at Show Report and the viewer hidden, even
                // after the earlier good run showed it.
                Assert.Equal("Show Report", Member<Button>(form, "buttonShowReport").Text);
                Assert.False(Member<CrystalReportViewer>(form, "crystalReportViewer1").Visible);
            }
        }
    }
}
