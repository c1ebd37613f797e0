namespace FE_Client_Efficiency {
    
    
    /// <summary>
    ///   The report that RunReport binds to the viewer. It takes the internal DataSet as its data
    ///   source and the start and end dates as its two parameters.
    /// </summary>
    public class CrystalReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public CrystalReport() {
        }
    }
}
