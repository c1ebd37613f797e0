// Stand-in for the Crystal Reports viewer control (the real one renders through the Windows-only
// engine). It shows the bound report's parameter values above its rows in a grid, so a user sees
// what the report was given. Only the members that FE_Client_Efficiency sets.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class CrystalReportViewer : UserControl
    {
        private readonly Label parameters = new Label { Dock = DockStyle.Top };
        private readonly DataGridView rows = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(rows);
            Controls.Add(parameters);
        }

        public int ActiveViewIndex { get; set; }
        public bool ShowCopyButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportClass report = value as ReportClass;
                parameters.Text = report == null ? "" : string.Join(" - ", report.ParameterValues.Values);
                rows.DataSource = report == null || report.DataSource == null ? null : report.DataSource.Tables[0];
            }
        }
    }
}
