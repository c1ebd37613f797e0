/*
 * Windows form that collects a server, a database and a date range, reads matching time-batch
 * entries from SQL Server, folds them into summary rows and hands those rows to a Crystal report
 * viewer. A click on the button runs ShowReport, which checks the inputs, saves the connection
 * settings, calls BuildDataTable and then RunReport; the next click on the same button hides the
 * viewer. BuildDataTable opens the shared connection through Connect_Database, runs the text from
 * GetSQLQuery with the two dates as parameters, and closes the connection through
 * Disconnect_Database. The fields ds1 and i_dataset_rows carry the built rows and their count from
 * BuildDataTable to ShowReport and RunReport. Status-strip text is repainted by hand at each step
 * because all the work runs on the UI thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FE_Client_Efficiency
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created and opened by Connect_Database and closed by Disconnect_Database. Each build
        /// replaces it with a new connection object, and it stays null until the first build.
        /// </summary>
        SqlConnection sqlconn;
        /// <summary>
        /// Summary rows from the latest BuildDataTable call. RunReport binds whatever it holds, so
        /// it must be rebuilt before the report runs.
        /// </summary>
        DataSet ds1;
        /// <summary>
        /// Number of summary rows written by the last build. ShowReport reads it to stop with a
        /// message when the date range produced nothing.
        /// </summary>
        int i_dataset_rows;
        public frmMain()
        {
            InitializeComponent();
        }


        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The button text is the only toggle state. It changes to "Hide Report" only when
        /// ShowReport succeeds, so a failed run leaves the button ready for another try. Changing
        /// the "Show Report" literal here without also changing the text set in InitializeComponent
        /// would stop the report from ever being shown.
        /// </summary>
        private void buttonShowReport_Click(object sender, EventArgs e)
        {
            //  manage toggle show/hide of Report
            if (buttonShowReport.Text == "Show Report")
            {
                //  generate the report
                if (ShowReport() == true)
                {
                    buttonShowReport.Text = "Hide Report";
                }
            }
            else
            {
                //  hide the report and switch text of the button back to "Show"
                crystalReportViewer1.Hide();
                // Hiding keeps the bound report in the viewer. The next Show click rebuilds the
                // data and binds a new report anyway.
                buttonShowReport.Text = "Show Report";
            }
        }

        /// <summary>
        /// Runs the whole pipeline in a fixed order: input checks, date check, Save_Settings,
        /// BuildDataTable, empty-result check, RunReport. It returns true only when a report was
        /// bound, and the click handler uses that result to flip the button.
        /// </summary>
        private Boolean ShowReport()
        {
            string s_message = "";
            bool b_query_result;

            //  verify database instance and database name has been entered.
            if (textBoxServerInstance.Text.Trim().Length == 0 )
            { 
                // Both blank fields are reported together. With neither filled in, one box shows
                // the server line, a line break, then the database line.
                s_message = "Server\\Instance cannot be left blank.";
            }
            if (textBoxDatabase.Text.Trim().Length == 0 )
            {
                // The line break is added only when a server error is already in the message, so a
                // lone database error has no blank first line.
                if (s_message.Length > 0)
                {
                    s_message += Environment.NewLine;
                }
                s_message += "Database cannot be left blank.";

            }
            if (s_message.Length > 0)
            {
                MessageBox.Show(s_message, "Incomplete Configuration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Comparing .Date ignores the time part that the pickers carry, so equal start and end
            // dates are accepted as a one-day range.
            if (dateStart.Value.Date > dateEnd.Value.Date)
            {
                s_message = "End Date must be greater or equal than Start Date.";
                MessageBox.Show(s_message, "Invalid dates", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //  save connection defaults
            Save_Settings();

            //  build the internal dataset (subtotaling/summarizing data as required).
            b_query_result = BuildDataTable();

            // Save_Settings has already run at this point, so the server and database typed in are
            // kept even when connecting fails.
            if (b_query_result == true)
            {
                toolStripStatusLabelProgress.Text = "Internal dataset built successfully.";
                // Refresh repaints the strip at once. Without it the new text would not appear
                // until the UI thread is free again.
                statusStrip1.Refresh();
            }
            else
            {
                toolStripStatusLabelProgress.Text = "Internal dataset build failed.";
                statusStrip1.Refresh();
                return b_query_result;
            }

            //  check to see if dates returned any rows
            if (i_dataset_rows == 0)
            {
                // A successful build with no rows stops here, before the viewer is shown, so an
                // empty range never displays an empty report.
                s_message = "No data matches dates specified.";
                MessageBox.Show(s_message, "No data matches dates", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                toolStripStatusLabelProgress.Text = s_message;
                statusStrip1.Refresh();
                return false;
            }

            //  generate the report from the internal dataset
            b_query_result = RunReport();
            
            // RunReport returns the value it starts with, true, so this branch shows the success
            // text whenever RunReport returns without throwing.
            if ( b_query_result == true )
            {
                toolStripStatusLabelProgress.Text = "Report built successfully.";
                statusStrip1.Refresh();
                return b_query_result;            
            }
            else
            {
                toolStripStatusLabelProgress.Text = "Report build failed.";
                statusStrip1.Refresh();
                return b_query_result;
            }

        }


        /// <summary>
        /// Makes the viewer visible, then binds a new report instance that is fed from ds1 and
        /// given the two dates as parameters. b_run_result is never changed after it is set, so the
        /// method returns true unless one of these calls throws.
        /// </summary>
        private Boolean RunReport()
        {
            bool b_run_result = true;

            //  show hte report
            crystalReportViewer1.Show();

            //instanciate the CR control
            CrystalReport reportObject = new CrystalReport();

            //set it's datasrouce to our dataset
            reportObject.SetDataSource(this.ds1);

            //pass the start and end dates into the CR parameters
            reportObject.SetParameterValue(0, dateStart.Value.Date.ToString("d"));
            // Parameters are set by position: index 0 takes the start date and index 1 the end
            // date. Both are short-date strings in the current culture, so the report receives
            // text rather than date values.
            reportObject.SetParameterValue(1, dateEnd.Value.Date.ToString("d"));

            //bind our CR to our CRViewer
            crystalReportViewer1.ReportSource = reportObject;

            return b_run_result;
            
            
        }

        /// <summary>
        /// Reads the time entries for the date range and folds them into ds1 using a control break
        /// on batch end date, employee and pay type. Returns false when the connection or the query
        /// fails. i_dataset_rows counts the rows written, so a caller can tell an empty run from a
        /// good one.
        /// </summary>
        private Boolean BuildDataTable()
        {
            // Set to the result of each step in turn. Every early return restores the default
            // cursor first.
            Boolean b_query_result = true;
            SqlCommand sqlcmd;
            SqlDataReader dr1;
            DataSet.DataTableRow dtr;
            
            bool b_firstpass = true;

            // The wait cursor stays until one of the return paths below sets it back to Default.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            //  Open database connection
            toolStripStatusLabelProgress.Text = "Connecting to Database...";
            statusStrip1.Refresh();

            // Cleared before connecting, so a failed connection leaves the count at zero rather
            // than at the previous run's value.
            i_dataset_rows = 0;
            b_query_result = Connect_Database();
            if ( ! b_query_result )
            {
                toolStripStatusLabelProgress.Text = "Failed to Connect to database.";
                statusStrip1.Refresh();

                MessageBox.Show("Failed to open database.  Check Database setttings.", "Database Open Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                b_query_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_query_result;
            }

            //  Build SQL Statement and Command then execute it with data reader object
            sqlcmd = new SqlCommand(GetSQLQuery(), sqlconn);
            // These values fill the placeholders in the text from GetSQLQuery. Both are midnight
            // dates, and the query compares batch end dates against them inclusively at both ends.
            sqlcmd.Parameters.AddWithValue("@StartDate", dateStart.Value.Date);
            sqlcmd.Parameters.AddWithValue("@EndDate", dateEnd.Value.Date);
            

            //  Setup the internal dataset
            this.ds1 = new DataSet();
            
            //  current row fields
            Int32 i_BatchID;
            Int32 i_EmpID;
            Int32 i_PayTypeID;
            string s_EmpNo;
            string s_PayType;
            string s_PayTypeRateType;
            string s_RateDescr;
            string s_Comments;
            DateTime dt_BatchStartDate;
            DateTime dt_BatchEndDate;
            double m_StandardRate;
            double m_Units;
            double m_Rate;
            double m_TotalAmount;
            string s_EmployeeName;
            string s_PayTypeDescription;

            //  work/hold fields for control break
            Int32 i_BatchID_work;
            Int32 i_EmpID_work;
            Int32 i_PayTypeID_work;
            string s_EmpNo_work;
            string s_PayType_work;
            string s_PayTypeRateType_work;
            string s_Comments_work;
            DateTime dt_BatchEndDate_work;
            string s_EmployeeName_work;
            string s_PayTypeDescription_work;
            double m_StandardRate_work;

            
            // Accumulators for the current break group. Hours add up the rows whose rate is zero.
            // Piece units and piece amount add up the other rows, and piece rate keeps the last
            // nonzero rate seen. Hourly rate and hourly amount are only ever assigned 0.00, so
            // combined rows always carry zero in those two columns.
            Double m_EmpDatesPieceUnits = 0.00;
            Double m_EmpDatesPieceRate = 0.00;
            Double m_EmpDatesPieceAmount = 0.00;
            Double m_EmpDatesTotalHours = 0.00;
            Double m_EmpDatesHourlyRate = 0.00;
            Double m_EmpDatesHourlyAmount = 0.00;

            //  reset all work areas /records
            i_BatchID_work = 0;
            s_EmpNo_work = "";
            i_EmpID_work = 0;
            i_PayTypeID_work = 0;
            s_PayType_work = "";
            s_PayTypeRateType_work = "";
            s_Comments_work = "";
            // Placeholder only. The first row overwrites the break keys through b_firstpass before
            // any comparison is made.
            dt_BatchEndDate_work = DateTime.Today;
            s_EmployeeName_work = "";
            s_PayTypeDescription_work = "";
            m_StandardRate_work = 0.00;

            toolStripStatusLabelProgress.Text = "Building Internal Dataset.";
            statusStrip1.Refresh();
            try
            {
                // Any exception from the reader, or from a conversion inside the loop, jumps to
                // the catch below. That catch abandons the whole build and returns false.
                dr1 = sqlcmd.ExecuteReader();
                while (dr1.Read())
                {
                    i_BatchID = Convert.ToInt32(dr1["BatchID"]);
                    s_EmpNo = dr1["EmpNo"].ToString();
                    i_EmpID = Convert.ToInt32(dr1["EmpID"]);
                    // The pay type goes through a string first, so a null becomes "" and fails to
                    // convert. A null in BatchID, EmpID, Units, Rate or TotalAmount fails the
                    // direct Convert call instead. Either way the build stops.
                    i_PayTypeID = Convert.ToInt32(dr1["PayTypeID"].ToString());
                    s_PayType = dr1["PayType"].ToString();
                    s_PayTypeRateType = dr1["PayTypeRateType"].ToString();
                    s_RateDescr = dr1["RateDescr"].ToString();
                    m_Units = Convert.ToDouble(dr1["Units"]);
                    m_Rate = Convert.ToDouble(dr1["Rate"]);
                    m_TotalAmount = Convert.ToDouble(dr1["TotalAmount"]);
                    s_Comments = dr1["Comments"].ToString();
                    // The query sends the batch dates as yyyy-mm-dd text (style 126).
                    // Convert.ToDateTime parses that text back into dates with no time part.
                    dt_BatchStartDate = Convert.ToDateTime(dr1["BatchStartDate"]);
                    dt_BatchEndDate = Convert.ToDateTime(dr1["BatchEndDate"]);
                    try
                    {
                        // StandardRate comes from an attribute text column through a left join. It
                        // is null for pay types without that attribute, or it may hold non-numeric
                        // text. Either conversion failure is caught and treated as 0.0, which
                        // sends the row down the separate zero-standard-rate path below.
                        m_StandardRate = Convert.ToDouble(dr1["StandardRate"]);
                    }
                    catch
                    {
                        m_StandardRate = 0.0;
                    }

                    s_EmployeeName = dr1["EmployeeName"].ToString();
                    s_PayTypeDescription = dr1["PayTypeDescription"].ToString();
                    
                    //  capture work item details
                    if ( b_firstpass )
                    {
                        // Primes the break keys from the first row, so that row does not trigger a
                        // break against the placeholder values.
                        dt_BatchEndDate_work = dt_BatchEndDate;
                        i_EmpID_work = i_EmpID;
                        i_PayTypeID_work = i_PayTypeID;
                        b_firstpass = false;
                    }

                    //  check for control break
                    if (dt_BatchEndDate_work != dt_BatchEndDate || i_EmpID_work != i_EmpID || i_PayTypeID_work != i_PayTypeID || m_StandardRate == 0.00)
                    {
                        // A break fires when the end date, employee or pay type changes, and also
                        // on every row whose standard rate is 0.00. Pending totals are written
                        // only if hours or piece units were accumulated, so a break on the first
                        // row, or one right after a zero-standard-rate row, writes no combined
                        // row. Example: one employee, date and pay type with rows of rate 0 and 8
                        // units, then rate 0.5 and 100 units. The next employee's row writes 8
                        // hours, 100 units, unit rate 0.5 and piece amount 50.
                        if (m_EmpDatesTotalHours > 0.00 || m_EmpDatesPieceUnits > 0.00)
                        {
                            //  build one combined row for hourly and piece work
                            dtr = this.ds1.DataTable.NewDataTableRow();
                            // The combined row takes its keys and descriptive fields from the hold
                            // fields. These describe the last row added to the group, not the row
                            // that caused the break.
                            dtr["i_BatchID"] = i_BatchID_work;
                            dtr["s_EmpNo"] = s_EmpNo_work;
                            dtr["i_EmpID"] = i_EmpID_work;
                            dtr["i_PayTypeID"] = i_PayTypeID_work;
                            dtr["s_PayType"] = s_PayType_work;
                            dtr["s_PayTypeRateType"] = s_PayTypeRateType_work;
                            dtr["s_Comments"] = s_Comments_work;
                            dtr["s_Date"] = dt_BatchEndDate_work.ToString("d");
                            dtr["s_EmployeeName"] = s_EmployeeName_work;
                            dtr["s_PayTypeDescr"] = s_PayTypeDescription_work;
                            dtr["m_StdRate"] = m_StandardRate_work;
                            dtr["m_Units"] = m_EmpDatesPieceUnits;
                            dtr["m_UnitRate"] = m_EmpDatesPieceRate;
                            dtr["m_PieceTotalAmount"] = m_EmpDatesPieceAmount;
                            dtr["m_Hours"] = m_EmpDatesTotalHours;
                            dtr["m_HourlyRate"] = m_EmpDatesHourlyRate;
                            dtr["m_HourlyTotalAmount"] = m_EmpDatesHourlyAmount;


                            this.ds1.DataTable.AddDataTableRow(dtr);
                            i_dataset_rows++;

                        }

                        //  build a row for non-fe work if applicable
                        if (m_StandardRate == 0.00)
                        {
                            //  build one combined row for hourly and piece work
                            dtr = this.ds1.DataTable.NewDataTableRow();
                            // Rows with standard rate 0.00 are never accumulated. Each one becomes
                            // its own row built from the current fields, with units reported as
                            // hours and the hourly amount computed here. Example: 6 units at rate
                            // 12.5 give 6 hours, hourly rate 12.5 and hourly amount 75, with the
                            // piece columns at zero.
                            dtr["i_BatchID"] = i_BatchID;
                            dtr["s_EmpNo"] = s_EmpNo;
                            dtr["i_EmpID"] = i_EmpID;
                            dtr["i_PayTypeID"] = i_PayTypeID;
                            dtr["s_PayType"] = s_PayType;
                            dtr["s_PayTypeRateType"] = s_PayTypeRateType;
                            dtr["m_Units"] = 0.00;
                            dtr["m_PieceTotalAmount"] = 0.00;
                            dtr["s_Comments"] = s_Comments;
                            dtr["s_Date"] = dt_BatchEndDate.ToString("d");
                            dtr["s_EmployeeName"] = s_EmployeeName;
                            dtr["s_PayTypeDescr"] = s_PayTypeDescription;
                            dtr["m_Hours"] = m_Units;
                            dtr["m_HourlyRate"] = m_Rate;
                            dtr["m_UnitRate"] = 0.00;
                            dtr["m_HourlyTotalAmount"] = m_Units * m_Rate;
                            dtr["m_StdRate"] = 0.00; ;


                            this.ds1.DataTable.AddDataTableRow(dtr);
                            i_dataset_rows++;

                            //  reset control break and accum work areas with latest date
                            dt_BatchEndDate_work = dt_BatchEndDate;
                            i_EmpID_work = i_EmpID;
                            i_PayTypeID_work = i_PayTypeID;

                            //  reset accum work areas
                            m_EmpDatesTotalHours = m_EmpDatesPieceUnits = 0.00;
                            // continue skips the accumulation and the hold-field update below, so
                            // this row adds nothing to any group. Only hours and piece units were
                            // cleared above; piece amount, piece rate and the hold fields keep
                            // their earlier values. Clearing hours and piece units is what keeps
                            // the next break from writing a combined row.
                            continue;

                        }
                        else
                        {
                            //  set control break values to current fields
                            dt_BatchEndDate_work = dt_BatchEndDate;
                            i_EmpID_work = i_EmpID;
                            i_PayTypeID_work = i_PayTypeID;

                            // Clears every accumulator before the current row starts a new group.
                            // The keys set just above now identify the group by this row.
                            m_EmpDatesHourlyAmount = m_EmpDatesHourlyRate = m_EmpDatesTotalHours = m_EmpDatesPieceAmount = m_EmpDatesPieceRate = m_EmpDatesPieceUnits = 0.00;
                        }
                    }

                    // A zero rate marks a row as hourly time, and any other rate counts as piece
                    // work. Example: 40 units at 0.75 add 40 to piece units and 30 to piece
                    // amount, and set the piece rate to 0.75.
                    if (m_Rate == 0.00)
                    {
                        m_EmpDatesTotalHours += m_Units;
                        m_EmpDatesHourlyRate = m_EmpDatesHourlyAmount = 0.00;
                    }
                    else
                    {
                        m_EmpDatesPieceUnits += m_Units;
                        m_EmpDatesPieceRate = m_Rate;
                        m_EmpDatesPieceAmount += m_Units * m_Rate;
                    }

                    //  set work/hold items for control break
                    i_BatchID_work = i_BatchID;
                    // The hold fields copy the row just accumulated. A later break then writes the
                    // group with this row's batch, comments and descriptions. The break keys are
                    // set again here as well.
                    s_EmpNo_work = s_EmpNo;
                    i_EmpID_work = i_EmpID;
                    i_PayTypeID_work = i_PayTypeID;
                    s_PayType_work = s_PayType;
                    s_PayTypeRateType_work = s_PayTypeRateType;
                    s_Comments_work = s_Comments;
                    dt_BatchEndDate_work = dt_BatchEndDate;
                    s_EmployeeName_work = s_EmployeeName;
                    s_PayTypeDescription_work = s_PayTypeDescription;
                    m_StandardRate_work = m_StandardRate;
                }


                //  write last summary row
                if ( ! b_firstpass)
                {
                    // After the loop the last group is still pending, because no following row
                    // triggered its break. b_firstpass is still true only when the reader returned
                    // no rows.
                    if (m_EmpDatesTotalHours > 0.00 || m_EmpDatesPieceUnits > 0.00)
                    {
                        //  build one combined row for hourly and piece work
                        dtr = this.ds1.DataTable.NewDataTableRow();
                        dtr["i_BatchID"] = i_BatchID_work;
                        dtr["s_EmpNo"] = s_EmpNo_work;
                        dtr["i_EmpID"] = i_EmpID_work;
                        dtr["i_PayTypeID"] = i_PayTypeID_work;
                        dtr["s_PayType"] = s_PayType_work;
                        dtr["s_PayTypeRateType"] = s_PayTypeRateType_work;
                        dtr["s_Comments"] = s_Comments_work;
                        dtr["s_Date"] = dt_BatchEndDate_work.ToString("d");
                        dtr["s_EmployeeName"] = s_EmployeeName_work;
                        dtr["s_PayTypeDescr"] = s_PayTypeDescription_work;
                        dtr["m_StdRate"] = m_StandardRate_work;
                        dtr["m_Units"] = m_EmpDatesPieceUnits;
                        dtr["m_UnitRate"] = m_EmpDatesPieceRate;
                        dtr["m_PieceTotalAmount"] = m_EmpDatesPieceAmount;
                        dtr["m_Hours"] = m_EmpDatesTotalHours;
                        dtr["m_HourlyRate"] = m_EmpDatesHourlyRate;
                        dtr["m_HourlyTotalAmount"] = m_EmpDatesHourlyAmount;


                        this.ds1.DataTable.AddDataTableRow(dtr);
                        i_dataset_rows++;
                    }
                }


                dr1.Close();
            }
            catch (Exception ex)
            {
                // The full exception text is shown first, then the message under a title. The
                // connection is then closed, but the result of Disconnect_Database is not checked
                // because the method returns false anyway.
                MessageBox.Show(ex.ToString());
                MessageBox.Show(ex.Message, "Failed to Query Database.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                b_query_result = false;
                Disconnect_Database();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_query_result;

            }


            toolStripStatusLabelProgress.Text = "Disconnecting from Database...";
            statusStrip1.Refresh();
            
            // A close failure also makes the build return false even though ds1 is fully built.
            // ShowReport then reports a failed build and does not show the report.
            b_query_result = Disconnect_Database();
            if (!b_query_result)
            {
                toolStripStatusLabelProgress.Text = "Failed to Disconnect from Database.";
                statusStrip1.Refresh();

                MessageBox.Show("Failed to close database.  Contact support.", "Database Close Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                b_query_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_query_result;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return b_query_result;
        }


        private string GetSQLQuery()
        {
            string[] s = new string[5]{ 
              "select PY7TIMEBATCHENTRY.PY7TIMEBATCHID as BatchID, PY7EMPLOYEES.USERDEFINEDID as EmpNo, PY7TIMEBATCHENTRY.PY7EMPLOYEESID as EmpID, PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID as PayTypeID, PY7COMPTYPES.USERDEFINEDID as PayType, PY7COMPTYPES.RATETYPE as PayTypeRateType, CASE PY7COMPTYPES.RATETYPE      WHEN 3 THEN 'Hourly'      WHEN 4 THEN 'Piece Rate' END as RateDescr,   PY7TIMEBATCHENTRY.NUMUNITS as Units, PY7TIMEBATCHENTRY.RATE as Rate, PY7TIMEBATCHENTRY.TOTALAMOUNT as TotalAmount, PY7TIMEBATCHENTRY.COMMENTS as Comments, CONVERT(char(10), PY7TIMEBATCH.STARTDATE, 126) as BatchStartDate, CONVERT(char(10), PY7TIMEBATCH.ENDDATE, 126) as BatchEndDate, PY7COMPTYPESATTRIBUTES.TEXT as StandardRate, PY7EMPLOYEES.EMPLOYEENAME as EmployeeName, PY7COMPTYPES.DESCRIPTION as PayTypeDescription from PY7TIMEBATCHENTRY left outer join PY7TIMEBATCH on PY7TIMEBATCHENTRY.PY7TIMEBATCHID = PY7TIMEBATCH.PY7TIMEBATCHID left outer join PY7EMPLOYEES on PY7TIMEBATCHENTRY.PY7EMPLOYEESID = PY7EMPLOYEES.PY7EMPLOYEESID left outer join PY7COMPTYPES on PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID = PY7COMPTYPES.PY7COMPTYPESID left outer join PY7COMPTYPESATTRIBUTES on PY7COMPTYPESATTRIBUTES.PARENTID = PY7COMPTYPES.PY7COMPTYPESID  and PY7COMPTYPESATTRIBUTES.ATTRIBUTETYPESID = (select ATTRIBUTETYPESID from PY7ATTRIBUTETYPES where DESCRIPTION = 'Standard Piece Rate Per Hour') where PY7COMPTYPES.RATETYPE in (3,4) and PY7TIMEBATCH.ENDDATE >= ", 
              "@StartDate", 
              " and PY7TIMEBATCH.ENDDATE <= ", 
              "@EndDate", 
              " order by PY7EMPLOYEES.USERDEFINEDID, BatchEndDate, PY7COMPTYPES.RATETYPE " 
                };

            return string.Concat(s);
        }

        private Boolean Connect_Database()
        {
            // The text box values are used exactly as typed, with no trimming.
            // Trusted_Connection=yes logs in with the Windows account that runs the program.
            string connectionString = "server=" + textBoxServerInstance.Text + "; Trusted_Connection=yes; database=" + textBoxDatabase.Text;
            Boolean b_return = true;
            try
            {
                sqlconn = new SqlConnection(connectionString);
                sqlconn.Open();
            }
            catch 
            {
                // Any failure is reduced to false. BuildDataTable then shows its own message, so
                // the original exception text is not shown to the user.
                b_return = false;
            }

            return b_return;
        }

        private Boolean Disconnect_Database()
        {
            Boolean b_return = true;
            try
            {
                // Close returns the connection to the SqlClient pool, and any exception it raises
                // becomes false.
                sqlconn.Close();
            }
            catch
            {
                b_return = false;
            }
            return b_return;
        }


        private void Save_Settings()
        {
            //  save user entered settings as user's defaults
            FE_Client_Efficiency.Properties.Settings.Default.ServerInstance = textBoxServerInstance.Text ;
            // Both values are written even when they match what was loaded. Save then stores them
            // as user-scoped settings, so frmMain_Load shows them on the next start.
            FE_Client_Efficiency.Properties.Settings.Default.Database = textBoxDatabase.Text ;
                 
            //  save settings for next use
            FE_Client_Efficiency.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Runs once when the form first loads and fills the connection boxes from the saved
        /// settings. Both boxes stay empty until a ShowReport call gets past its input checks and
        /// saves them.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            //  load default settings from settings file
            textBoxServerInstance.Text = Properties.Settings.Default.ServerInstance;
            // The "&&" in the status text below shows as a single ampersand, because a lone & in
            // tool strip text marks a mnemonic.
            textBoxDatabase.Text = Properties.Settings.Default.Database;

            //  set progress status label to default text
            toolStripStatusLabelProgress.Text = "Enter range of dates && click Show Report to start";
        }

    }
}
