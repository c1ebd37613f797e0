namespace FE_Client_Efficiency {
    
    
    /// <summary>
    ///   The internal dataset that BuildDataTable fills: one row per control break on batch end
    ///   date, employee and pay type, and one per entry whose pay type has no standard rate.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DataSet : global::System.Data.DataSet {
        
        private DataTableDataTable tableDataTable;
        
        public DataSet() {
            this.DataSetName = "DataSet";
            this.tableDataTable = new DataTableDataTable();
            base.Tables.Add(this.tableDataTable);
        }
        
        public DataTableDataTable DataTable {
            get {
                return this.tableDataTable;
            }
        }
        
        public partial class DataTableDataTable : global::System.Data.DataTable {
            
            public DataTableDataTable() {
                this.TableName = "DataTable";
                foreach (string columnName in new string[] { "i_BatchID", "s_EmpNo", "i_EmpID", "i_PayTypeID", "s_PayType", "s_PayTypeRateType", "s_Comments", "s_Date", "s_EmployeeName", "s_PayTypeDescr", "m_StdRate", "m_Units", "m_UnitRate", "m_PieceTotalAmount", "m_Hours", "m_HourlyRate", "m_HourlyTotalAmount" }) {
                    global::System.Type columnType = columnName.StartsWith("i_") ? typeof(int) : columnName.StartsWith("m_") ? typeof(double) : typeof(string);
                    base.Columns.Add(new global::System.Data.DataColumn(columnName, columnType, null, global::System.Data.MappingType.Element));
                }
            }
            
            public DataTableRow NewDataTableRow() {
                return ((DataTableRow)(this.NewRow()));
            }
            
            public void AddDataTableRow(DataTableRow row) {
                this.Rows.Add(row);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataTableRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(DataTableRow);
            }
        }
        
        public partial class DataTableRow : global::System.Data.DataRow {
            
            internal DataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
    }
}
