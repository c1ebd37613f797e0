// Stand-in for the Crystal Reports engine's ReportClass (the real engine is a Windows-only native
// renderer). It keeps what the report is given, its data and its parameter values, for the
// stand-in viewer to show. Only the members that FE_Client_Efficiency calls.
using System.Collections.Generic;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass
    {
        internal DataSet DataSource;
        internal readonly SortedDictionary<int, object> ParameterValues = new SortedDictionary<int, object>();

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        public void SetParameterValue(int index, object value)
        {
            ParameterValues[index] = value;
        }
    }
}
