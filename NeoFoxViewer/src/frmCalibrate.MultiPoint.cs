/*
 * Turns calibration readings into fitted oxygen-sensor constants and manages the calibration file.
 * For multi-point data it groups the grid rows (temperature, oxygen, tau) into runs of equal
 * temperature and passes them to ShowMultiPointDataOnGraph with four per-temperature constant
 * lists. It then fits each per-temperature coefficient against Kelvin temperature in
 * ComputeMultiPointFactors, and writes the results to both constantsDataSource and multiDataSource
 * before refreshing gridConstants. For two-point data it copies the numeric editors into the
 * TwoPoint child rows, fits them and stores the slope and offset as TwoPt_M and TwoPt_B. Float
 * buffer fields mirror the two-point and single-point editors: butOpen_Click fills them from the
 * loaded XML, and butSave_Click writes them back before saving.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDataSource;
using Dundas.Gauges.WinControl;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;

namespace NeoFoxViewer
{
    public partial class frmCalibrate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Represents one combo temperature, oxygen, and tau value
        /// </summary>
        public class TempO2Tau
        {
            /// <summary>
            /// Kelvin temperature; every caller shown adds KelvinOffset to a Celsius reading before
            /// constructing.
            /// </summary>
            public double TempKelvin;
            public double O2;
            public double Tau;

            /// <summary>
            /// Stores the three readings unchanged; filtering of zero or negative values happens in
            /// the callers.
            /// </summary>
            public TempO2Tau(double tempKelvin, double o2, double tau)
            {
                TempKelvin = tempKelvin;
                O2 = o2;
                Tau = tau;
            }
        }


        /// <summary>
        /// represents a group of constants A, B, C, and T for a given temperature
        /// </summary>
        public class FinalConstant
        {
            /// <summary>
            /// ConstantRegression fills offset from C[0], slope from C[1] and squared from C[2].
            /// Because it clears first, squared stays 0 after a first-order fit.
            /// </summary>
            public double offset; //constant C or A or T
            public double slope;  //constant B
            public double squared;//constant A or T

            /// <summary>
            /// A new instance starts with all three coefficients at zero, the same state
            /// ConstantRegression produces on failure.
            /// </summary>
            public FinalConstant()
            {
                Clear();
            }

            public void Clear()
            {
                offset = 0;
                slope = 0;
                squared = 0;
            }
        }

        /// <summary>
        /// represents a group of constants A, B, C, and T for a given temperature
        /// </summary>
        public class TempCurveConstant
        {
            /// <summary>
            /// One fitted curve for a single temperature group; ComputeMultiPointFactors later
            /// regresses each of these fields, tau0 included, against TempKelvin.
            /// </summary>
            public double TempKelvin;
            public double offset; //constant C or A or T
            public double slope;  //constant B
            public double squared;//constant A or T
            public double tau0;   //constant T

            /// <summary>
            /// The arguments map to offset, slope, squared and tau0 in that order, whatever their
            /// prefixes suggest.
            /// </summary>
            public TempCurveConstant(double tempKelvin, double aOffset, double bSlope, double cSquared, double tTau0)
            {
                TempKelvin = tempKelvin;
                offset = aOffset;
                slope = bSlope;
                squared = cSquared;
                tau0 = tTau0;
            }

            /// <summary>
            /// Zeroes every field, including the temperature.
            /// </summary>
            public void Clear()
            {
                TempKelvin = 0;
                offset = 0;
                slope = 0;
                squared = 0;
                tau0 = 0;
            }
        }


        /// <summary>
        /// Mirrors the twelve MultiPt_* values from the first multiDataSource row into the four-row
        /// gridConstants display. Rows are labelled A, B, C and T, and columns 1 to 3 hold the X0,
        /// X1 and X2 fields of that letter. It returns early if the band or the rows collection is
        /// null.
        /// </summary>
        private void UpdateConstantGridData()
        {
            UltraGridBand band = this.gridConstants.DisplayLayout.Bands[0];
            RowsCollection mutliRows = this.gridConstants.DisplayLayout.Rows;

            if (band == null) return;
            if (mutliRows == null) return;

            // When the count is anything other than four, four more rows are appended. AllowAddNew
            // is switched on only around the AddNew calls so users still cannot add rows
            // themselves.
            if (mutliRows.Count != 4)
            {
                #region add rows
                this.gridConstants.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
                band.AddNew();
                band.AddNew();
                band.AddNew();
                band.AddNew();
                this.gridConstants.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                #endregion
            }


            #region Set columns in active rows
            mutliRows[0].Cells[0].Value = "A";
            mutliRows[1].Cells[0].Value = "B";
            mutliRows[2].Cells[0].Value = "C";
            mutliRows[3].Cells[0].Value = "T";

            // The unboxing casts throw if a stored value is not a boxed double. Given how
            // ProcessMultiPointData fills these fields, column 1 is the T² coefficient, column 2
            // the T coefficient and column 3 the constant term.
            mutliRows[0].Cells[1].Value = (double)multiDataSource.Rows[0]["MultiPt_A0"];
            mutliRows[0].Cells[2].Value = (double)multiDataSource.Rows[0]["MultiPt_A1"];
            mutliRows[0].Cells[3].Value = (double)multiDataSource.Rows[0]["MultiPt_A2"];
            mutliRows[1].Cells[1].Value = (double)multiDataSource.Rows[0]["MultiPt_B0"];
            mutliRows[1].Cells[2].Value = (double)multiDataSource.Rows[0]["MultiPt_B1"];
            mutliRows[1].Cells[3].Value = (double)multiDataSource.Rows[0]["MultiPt_B2"];
            mutliRows[2].Cells[1].Value = (double)multiDataSource.Rows[0]["MultiPt_C0"];
            mutliRows[2].Cells[2].Value = (double)multiDataSource.Rows[0]["MultiPt_C1"];
            mutliRows[2].Cells[3].Value = (double)multiDataSource.Rows[0]["MultiPt_C2"];
            mutliRows[3].Cells[1].Value = (double)multiDataSource.Rows[0]["MultiPt_T0"];
            mutliRows[3].Cells[2].Value = (double)multiDataSource.Rows[0]["MultiPt_T1"];
            mutliRows[3].Cells[3].Value = (double)multiDataSource.Rows[0]["MultiPt_T2"];
            #endregion
        }


        /// <summary>
        /// Plots two-point calibration data as a single series, optionally with fits. A first pass
        /// finds Tau0, the tau of a row with zero oxygen and positive tau. A second pass keeps rows
        /// with positive tau and non-negative oxygen, but only if such a Tau0 was found. The kept
        /// points become the only group handed to InitChart and AddChartData.
        /// </summary>
        void ShowTwoPointDataOnGraph(ref UltraDataRowsCollection DataRows, ref Chart chart, ref ArrayList listLinear,
                                     ref ArrayList listQuadratic, bool DoRegression)
        {
            double O2;
            double Tau;
            double temp;
            double Tau0 = -1;

            UltraDataRow row;

            int i;

            for (i = 0; i < DataRows.Count; i++)
            { //get Tau0 value
                row = DataRows[i];
                O2 = (double)row["Oxygen"];
                Tau = (double)row["Tau"];

                // If several rows qualify, the last one wins.
                if (Tau > 0 && O2 == 0) Tau0 = Tau;
            }

            ArrayList adata = new ArrayList();
            int cntTwoPointData = 0;
            for (i = 0; i < DataRows.Count; i++)
            { //Get two point data set
                row = DataRows[i];
                O2 = (double)row["Oxygen"];
                Tau = (double)row["Tau"];
                // Celsius is shifted to Kelvin here, so the 0 °C that SetupTwoPointGrid writes
                // becomes KelvinOffset.
                temp = (double)row["Temp (C)"] + KelvinOffset;

                if (Tau0 > 0 && Tau > 0 && O2 >= 0)
                {
                    TempO2Tau data = new TempO2Tau(temp, O2, Tau);
                    adata.Add(data);
                    cntTwoPointData++;
                }
            }

            // With no zero-oxygen row nothing is accepted, so the chart and the constant lists are
            // left untouched.
            if (adata.Count == 0) return;

            ArrayList GroupData = new ArrayList();
            // AddChartData expects a list of groups, so the single point set is wrapped in an
            // outer list.
            GroupData.Add(adata);

            InitChart(ref chart, 1, ref GroupData);
            AddChartData(ref chart, 1, ref GroupData, ref listLinear, ref listQuadratic, DoRegression, false);
        }

        /// <summary>
        /// Inverts y = mX·x + bX into x = mY·y + bY. For example, y = 2x + 4 gives mY = 0.5 and bY
        /// = −2, since x = (y − 4)/2. A zero slope has no inverse, so both outputs are set to 0.
        /// </summary>
        void TransposeLinearEquation(double mX, double bX, out double mY, out double bY)
        {
            if (mX == 0)
            {
                mY = 0;
                bY = 0;
                return;
            }

            //f(X) = m*X + b
            //IF X = my*Y + by
            //THEN X = (f(X)- b)/m
            //X = f(X) / m - b / m
            //X = [1 / m] * f(X)     - b / m //we can see that 1/ m will be the y factor
            // and the -b/m will be the offset

            mY = 1 / mX;
            bY = -bX / mX;
        }



        /// <summary>
        /// Fits the same points twice, first-order into tcLinear and second-order into tcQuadratic,
        /// with the same axis choice for both.
        /// </summary>
        void PerformAllMultiRegressions(ref ArrayList DataTempO2Tau, double Tau0, int cntPoints,
            ref TempCurveConstant tcLinear, ref TempCurveConstant tcQuadratic, bool TransposeAxis)
        {
            PerformMultiRegression(ref DataTempO2Tau, 1, Tau0, cntPoints, ref tcLinear, TransposeAxis);
            PerformMultiRegression(ref DataTempO2Tau, 2, Tau0, cntPoints, ref tcQuadratic, TransposeAxis);
        }


        /// <summary>
        /// Weighted least-squares polynomial fit of one temperature group, with every weight 1.
        /// Each accepted point becomes a column of X holding 1, x and optionally x². In normal mode
        /// y is oxygen and x is Tau0/Tau; TransposeAxis swaps them. For example, Tau0 = 4 and Tau =
        /// 2 give a ratio of 2. It returns false for an order outside 1–2, a non-positive Tau0 or
        /// an exception; cData is not cleared first, so on failure it keeps its earlier values.
        /// </summary>
        bool PerformMultiRegression(ref ArrayList DataTempO2Tau, int PolyOrder, double Tau0, int cntPoints,
                                    ref TempCurveConstant cData, bool TransposeAxis)
        {

            try
            {
                if (PolyOrder < 1) return false;
                if (PolyOrder > 2) return false;
                if (Tau0 <= 0) return false;


                Statistics.LinearRegression lrRegress = new Statistics.LinearRegression();

                // Arrays are sized from cntPoints, while i counts only accepted points. Unfilled
                // trailing slots stay zero, and more accepted points than cntPoints throw, which
                // the catch turns into false.
                double[] y = new double[cntPoints];
                double[] w = new double[cntPoints];

                { //set all weights to 1.0
                    int k;
                    for (k = 0; k < cntPoints; k++)
                        w[k] = 1.0; //full weight for every point
                }

                // The first index is the power of x and the second is the point, so X has
                // PolyOrder + 1 rows.
                double[,] X = new double[PolyOrder + 1, cntPoints];


                int i = 0;
                int j;

                { //create arrays for the regression
                    foreach (TempO2Tau oxygenData in DataTempO2Tau)
                    {
                        double Oxygen = oxygenData.O2;
                        double Tau = oxygenData.Tau;

                        if (Tau0 > 0 && Tau > 0 && Oxygen >= 0)
                        {
                            double xValue;

                            if (TransposeAxis)
                            { //swap the O2 and Tau axis
                                y[i] = Tau0 / Tau;
                                xValue = Oxygen;
                            }
                            else
                            { //use the axis as originally designed
                                y[i] = Oxygen;
                                xValue = Tau0 / Tau;
                            }

                            X[0, i] = 1;

                            // Builds the successive powers: xValue = 3 with order 2 gives X[1,i] =
                            // 3 and X[2,i] = 9.
                            double pow = xValue;
                            for (j = 1; j <= PolyOrder; j++)
                            {
                                X[j, i] = pow;
                                pow *= xValue;
                            }

                            i++;
                        }
                    }
                }


                // X.Length counts every element of the two-dimensional array, not only its rows.
                if (X.Length > 1 && y.Length > 1 && w.Length > 1)
                    lrRegress.Regress(y, X, w);

                // C[0] is the intercept and C[1] the first-order term. Both exist for either
                // order, and a third entry exists only for a quadratic fit.
                if (lrRegress.C != null)
                {
                    cData.offset = lrRegress.C[0];
                    cData.slope = lrRegress.C[1];

                    // After a linear fit, squared keeps whatever value it had before.
                    if (lrRegress.C.Length >= 3)
                        cData.squared = lrRegress.C[2];
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the method reports failure instead of rethrowing.
                string message = "PerformMultiRegression Exception\r\n\r\n" + ex;
                frmMain.CheckAndLogException(ex, message);
                return false;
            }

            return true;
        }


        private void gridMulti_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
        }


        /// <summary>
        /// Adds the fitted coefficients of the hovered series to the chart tooltip. The series
        /// number is used directly as an index into the linear or quadratic multi-point list,
        /// chosen by optionMultiRegression (1 or 2). Any other option value, or an index past the
        /// end of the list, leaves the tip unchanged.
        /// </summary>
        private void chartMulti_GetTip(object sender, DravoTec.WinForms.GetTipEventArgs e)
        {
            int seriesNum = e.Series;

            if (seriesNum < 0) return;

            int RegressionType = (int)this.optionMultiRegression.Value;


            string AddToToolTipPoint;
            TempCurveConstant tcc;

            // The unboxing cast above requires optionMultiRegression.Value to hold a boxed int.
            switch (RegressionType)
            {
                case 1:
                    if (seriesNum < MultiPointConstantsLinear.Count)
                    {
                        tcc = (TempCurveConstant)MultiPointConstantsLinear[seriesNum];

                        AddToToolTipPoint = "\r\n\r\nslope = " + tcc.slope.ToString("F4")
                                          + "  offset = " + tcc.offset.ToString("F4") + ")";

                        e.Text += AddToToolTipPoint;
                    }
                    break;

                case 2:
                    if (seriesNum < MultiPointConstantsQuadratic.Count)
                    {
                        tcc = (TempCurveConstant)MultiPointConstantsQuadratic[seriesNum];

                        AddToToolTipPoint = "\r\n\r\noffset = " + tcc.offset.ToString("E3")
                                            + "\r\nslope = " + tcc.slope.ToString("E3")
                                            + "\r\nsquared = " + tcc.squared.ToString("E3");

                        e.Text += AddToToolTipPoint;
                    }
                    break;
            }
        }


        /// <summary>
        /// Copies the live tau reading from the gauge's first numeric indicator into the first
        /// two-point tau editor.
        /// </summary>
        private void butUseTau0_Click(object sender, System.EventArgs e)
        {
            numTwoPt_Tau_0.Focus();
            numTwoPt_Tau_0.Value = gaugeTau.NumericIndicators[0].Value;
            numTwoPt_Tau_0.Focus();
        }


        /// <summary>
        /// Same as butUseTau0_Click, for the second two-point tau editor.
        /// </summary>
        private void butUseTau1_Click(object sender, System.EventArgs e)
        {
            numTwoPt_Tau_1.Focus();
            numTwoPt_Tau_1.Value = gaugeTau.NumericIndicators[0].Value;
            numTwoPt_Tau_1.Focus();
        }

        /// <summary>
        /// Rebuilds the two TwoPoint child rows of the first multiDataSource row from the numeric
        /// editors, then fits and plots them. The first linear result is stored as TwoPt_M (slope)
        /// and TwoPt_B (offset); both are set to zero when the linear list is empty. Nothing
        /// happens if multiDataSource has no rows.
        /// </summary>
        private void SetupTwoPointGrid()
        {
            if (multiDataSource.Rows.Count == 0) return;

            UltraDataRowsCollection twoPointRows = multiDataSource.Rows[0].GetChildRows("TwoPoint");
            if (twoPointRows == null) return;
            // Clearing and then calling SetCount guarantees exactly two rows to index below.
            if (twoPointRows.Count != 2)
            {
                twoPointRows.Clear();
                twoPointRows.SetCount(2);
            }


            // Both points share one fixed temperature, so the fit depends only on oxygen and tau.
            twoPointRows[0]["Temp (C)"] = 0d;
            twoPointRows[1]["Temp (C)"] = 0d;

            twoPointRows[0]["Oxygen"] = (double)numTwoPt_O2_0.Value;
            twoPointRows[1]["Oxygen"] = (double)numTwoPt_O2_1.Value;
            twoPointRows[0]["Tau"] = (double)numTwoPt_Tau_0.Value;
            twoPointRows[1]["Tau"] = (double)numTwoPt_Tau_1.Value;


            // Value is a boxed double, so it has to be unboxed as double before narrowing; a
            // direct (float) cast of the object would throw InvalidCastException.
            _twoPointTau_0_buffer = (float)(double)numTwoPt_Tau_0.Value;
            _twoPointTau_1_buffer = (float)(double)numTwoPt_Tau_1.Value;

            _twoPointOxygen_0_buffer = (float)(double)numTwoPt_O2_0.Value;
            _twoPointOxygen_1_buffer = (float)(double)numTwoPt_O2_1.Value;

            // DoRegression is true, so the constant lists are refreshed as well as the chart.
            ShowTwoPointDataOnGraph(ref twoPointRows, ref displayChart, ref TwoPointConstantsLinear, ref TwoPointConstantsQuadratic, true);

            if (TwoPointConstantsLinear.Count > 0)
            {
                TempCurveConstant tcVal = (TempCurveConstant)TwoPointConstantsLinear[0];
                multiDataSource.Rows[0]["TwoPt_M"] = tcVal.slope;
                multiDataSource.Rows[0]["TwoPt_B"] = tcVal.offset;
            }
            else
            {
                multiDataSource.Rows[0]["TwoPt_M"] = 0d;
                multiDataSource.Rows[0]["TwoPt_B"] = 0d;
            }
        }


        /// <summary>
        /// Keeps the float buffers in step with the editors on every change, without refitting or
        /// replotting.
        /// </summary>
        private void TwoPoint_ValueChanged(object sender, System.EventArgs e)
        {
            _twoPointTau_0_buffer = (float)(double)numTwoPt_Tau_0.Value;
            _twoPointTau_1_buffer = (float)(double)numTwoPt_Tau_1.Value;
            _twoPointOxygen_0_buffer = (float)(double)numTwoPt_O2_0.Value;
            _twoPointOxygen_1_buffer = (float)(double)numTwoPt_O2_1.Value;
        }


        /// <summary>
        /// Refits the two-point data whenever one of the four two-point columns changes; edits to
        /// any other column are ignored.
        /// </summary>
        private void multiDataSource_CellDataUpdated(object sender,
                                                     Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventArgs e)
        {
            switch (e.Column.Key)
            {
                case "TwoPt_O2_0":
                case "TwoPt_O2_1":
                case "TwoPt_Tau_0":
                case "TwoPt_Tau_1":
                    SetupTwoPointGrid();
                    break;

            }
        }

        /// <summary>
        /// Loads a calibration XML file chosen by the user. The grid is detached during the load
        /// and then rebound to the new MultiPoint child rows. Afterwards it restores the buffers,
        /// constants, multi-point chart (without recalculating), two-point fit and calibration
        /// date. The buffer reads sit outside the try, so a missing first row or a non-double value
        /// throws from this handler.
        /// </summary>
        private void butOpen_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = OpenFileDialogCal.ShowDialog();
            if (dr == DialogResult.OK)
            {
                gridMulti.DataSource = null;
                multiDataSource.LoadFromXml(OpenFileDialogCal.FileName);
                _twoPointOxygen_0_buffer = (float)(double)multiDataSource.Rows[0]["TwoPt_O2_0"];
                _twoPointOxygen_1_buffer = (float)(double)multiDataSource.Rows[0]["TwoPt_O2_1"];
                _twoPointTau_0_buffer = (float)(double)multiDataSource.Rows[0]["TwoPt_Tau_0"];
                _twoPointTau_1_buffer = (float)(double)multiDataSource.Rows[0]["TwoPt_Tau_1"];
                _singlePointOxygen_buffer = (float)(double)multiDataSource.Rows[0]["SinglePt_O2"];
                _singlePointTau_buffer = (float)(double)multiDataSource.Rows[0]["SinglePt_Tau"];
                _singlePointTemperature = (float)(double)multiDataSource.Rows[0]["SinglePt_TempC"];

                // A failed rebind is reported and the load continues with the grid unbound.
                try
                {
                    gridMulti.DataSource = multiDataSource.Rows[0].GetChildRows("MultiPoint");
                }
                catch (Exception ex)
                {
                    string message = "butOpen_Click Exception\r\n\r\n" + ex;
                    frmMain.CheckAndLogException(ex, message);
                }
                SetupConstants();
                // Passing false replots the loaded points but keeps the loaded constants instead
                // of refitting them.
                ProcessMultiPointData(false);
                SetupTwoPointGrid();

                //assign cal date
                SetCalDate(multiDataSource.Rows[0]["CalibrationDate"].ToString());

            }
        }

        /// <summary>
        /// Saves the calibration to the chosen XML file and marks the calibration complete. Buffers
        /// are written after SaveFormData, so their values win if SaveFormData also sets these
        /// columns. A cancelled dialog changes nothing.
        /// </summary>
        private void butSave_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = SaveFileDialogCal.ShowDialog();
            if (dr == DialogResult.OK)
            {
                ResolveDateString();

                //grab all of the form data first and assign it to the data source
                SaveFormData();

                multiDataSource.Rows[0]["TwoPt_O2_0"] = _twoPointOxygen_0_buffer;
                multiDataSource.Rows[0]["TwoPt_O2_1"] = _twoPointOxygen_1_buffer;
                multiDataSource.Rows[0]["TwoPt_Tau_0"] = _twoPointTau_0_buffer;
                multiDataSource.Rows[0]["TwoPt_Tau_1"] = _twoPointTau_1_buffer;
                multiDataSource.Rows[0]["SinglePt_O2"] = _singlePointOxygen_buffer;
                multiDataSource.Rows[0]["SinglePt_Tau"] = _singlePointTau_buffer;
                multiDataSource.Rows[0]["SinglePt_TempC"] = _singlePointTemperature;


                multiDataSource.SaveAsXml(SaveFileDialogCal.FileName);
                bCalibrationComplete = true;
            }
        }

        /// <summary>
        /// Copies the live tau reading from the gauge into the single-point tau editor.
        /// </summary>
        private void butUseTauSinglePt_Click(object sender, System.EventArgs e)
        {
            numSinglePt_Tau.Focus();
            numSinglePt_Tau.Value = gaugeTau.NumericIndicators[0].Value;
            numSinglePt_Tau.Focus();
        }

        /// <summary>
        /// Resets the twelve constant cells of constantsDataSource to device defaults, three per
        /// row in A, B, C, T order. multiDataSource is not touched here.
        /// </summary>
        private void ClearMultiPointResults()
        {
            constantsDataSource.Rows[0][1] = (float)Dev.Data[200].DefaultValue; //A 
            constantsDataSource.Rows[0][2] = (float)Dev.Data[201].DefaultValue; //A 
            constantsDataSource.Rows[0][3] = (float)Dev.Data[202].DefaultValue; //A 

            constantsDataSource.Rows[1][1] = (float)Dev.Data[203].DefaultValue; //B
            constantsDataSource.Rows[1][2] = (float)Dev.Data[204].DefaultValue; 
            constantsDataSource.Rows[1][3] = (float)Dev.Data[205].DefaultValue; 

            constantsDataSource.Rows[2][1] = (float)Dev.Data[206].DefaultValue; //C
            constantsDataSource.Rows[2][2] = (float)Dev.Data[207].DefaultValue;
            constantsDataSource.Rows[2][3] = (float)Dev.Data[208].DefaultValue;

            constantsDataSource.Rows[3][1] = (float)Dev.Data[209].DefaultValue; //T
            constantsDataSource.Rows[3][2] = (float)Dev.Data[210].DefaultValue;
            constantsDataSource.Rows[3][3] = (float)Dev.Data[211].DefaultValue;
        }

        private void butCalculate_Click(object sender, System.EventArgs e)
        {
            ProcessMultiPointData(true);
        }

        /// <summary>
        /// Groups the multi-point grid rows by temperature, redraws the multi-point chart and
        /// optionally refits the temperature-dependent constants. It then writes the current
        /// Constant* values to both data sources and gridConstants. It needs at least two grid
        /// rows, and any exception is logged.
        /// </summary>
        private void ProcessMultiPointData(bool RecalcEquations)
        {

            try
            {
                ListOfGroups.Clear();
                this.gridMulti.DisplayLayout.Bands[0].Columns[2].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
                this.gridMulti.DisplayLayout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
                // A descending indicator on column 0 orders the rows by temperature. The grouping
                // loop depends on this, because it starts a new group only when the temperature
                // changes from the previous row.
                this.gridMulti.DisplayLayout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;


                RowsCollection multiRows = this.gridMulti.DisplayLayout.Rows;
                if (multiRows == null) return;


                if (multiRows.Count <= 1) return;
                if (RecalcEquations)
                    ClearMultiPointResults();

                double TempLast = -9999;

                ArrayList alGroup = null;

                int cntRows = multiRows.Count;
                int i;
                for (i = 0; i < cntRows; i++)
                {
                    // Rows with an empty or non-double temperature, oxygen or tau cell are skipped
                    // instead of failing the cast.
                    if (multiRows[i].Cells[0].Value == null ||
                        multiRows[i].Cells[1].Value == null ||
                        multiRows[i].Cells[2].Value == null) continue;

                    if (multiRows[i].Cells[0].Value.GetType() != typeof(double) ||
                        multiRows[i].Cells[1].Value.GetType() != typeof(double) ||
                        multiRows[i].Cells[2].Value.GetType() != typeof(double)) continue;

                    if ((double)multiRows[i].Cells[2].Value == 0) continue; //don't use a sample unless tau is valid

                    TempO2Tau tempO2Tau = new TempO2Tau(
                        ((double)multiRows[i].Cells[0].Value + KelvinOffset), //absolottely need to use kelvin here
                            (double)multiRows[i].Cells[1].Value,
                            (double)multiRows[i].Cells[2].Value);

                    // Example: rows at 37, 37 and 25 °C give two groups, [37, 37] and [25]. A
                    // temperature repeated after a different one would start a separate group. The
                    // -9999 starting value keeps the first valid row from matching.
                    if (tempO2Tau.TempKelvin != TempLast)
                    { //put the groups in the right place
                        if (alGroup != null)
                            ListOfGroups.Add(alGroup);

                        TempLast = tempO2Tau.TempKelvin;
                        alGroup = new ArrayList();
                    }

                    alGroup.Add(tempO2Tau);
                }
                this.gridMulti.DisplayLayout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;

                // The loop adds a group only when the next one starts, so the last group is added
                // here.
                if (alGroup != null)
                    ListOfGroups.Add(alGroup);

                ShowMultiPointDataOnGraph(ref ListOfGroups,
                                          ref MultiPointConstantsLinear, ref MultiPointConstantsQuadratic,
                                          ref MultiPointConstantsLinearTranspose,
                                          ref MultiPointConstantsQuadraticTranspose,
                                          ref chartMulti,
                                          true);

                if (RecalcEquations)
                {

                    // An option value of 1 selects the linear constants; any other value selects
                    // the quadratic ones.
                    ComputeMultiPointFactors(ref MultiPointConstantsLinear, ref MultiPointConstantsQuadratic,
                                             (int)optionMultiRegression.Value);
                }

                // Each chained assignment stores the same value in both data sources. Column 1
                // (X0) holds the T² coefficient, column 2 (X1) the T coefficient and column 3 (X2)
                // the constant. So, for example, B at Kelvin temperature T is MultiPt_B2 +
                // MultiPt_B1·T + MultiPt_B0·T².
                constantsDataSource.Rows[0][1] = multiDataSource.Rows[0]["MultiPt_A0"] = ConstantA_Squared.squared;
                constantsDataSource.Rows[0][2] = multiDataSource.Rows[0]["MultiPt_A1"] = ConstantA_Squared.slope;
                constantsDataSource.Rows[0][3] = multiDataSource.Rows[0]["MultiPt_A2"] = ConstantA_Squared.offset;

                constantsDataSource.Rows[1][1] = multiDataSource.Rows[0]["MultiPt_B0"] = ConstantB_Slope.squared;
                constantsDataSource.Rows[1][2] = multiDataSource.Rows[0]["MultiPt_B1"] = ConstantB_Slope.slope;
                constantsDataSource.Rows[1][3] = multiDataSource.Rows[0]["MultiPt_B2"] = ConstantB_Slope.offset;

                constantsDataSource.Rows[2][1] = multiDataSource.Rows[0]["MultiPt_C0"] = ConstantC_Offset.squared;
                constantsDataSource.Rows[2][2] = multiDataSource.Rows[0]["MultiPt_C1"] = ConstantC_Offset.slope;
                constantsDataSource.Rows[2][3] = multiDataSource.Rows[0]["MultiPt_C2"] = ConstantC_Offset.offset;

                constantsDataSource.Rows[3][1] = multiDataSource.Rows[0]["MultiPt_T0"] = ConstantTau0.squared;
                constantsDataSource.Rows[3][2] = multiDataSource.Rows[0]["MultiPt_T1"] = ConstantTau0.slope;
                constantsDataSource.Rows[3][3] = multiDataSource.Rows[0]["MultiPt_T2"] = ConstantTau0.offset;

                UpdateConstantGridData();
            }
            catch (Exception ex)
            {
                string message = "ProcessMultiPointData Exception\r\n\r\n" + ex;
                frmMain.CheckAndLogException(ex, message);
            }
        }

        /// <summary>
        /// Runs only on the first paint. If the chart still holds 10 points in 3 series, that data
        /// is cleared and the paint is cancelled and requested again. The flag stops the check from
        /// running on later paints.
        /// </summary>
        private void chartTwoPoint_PrePaint(object sender, DravoTec.WinForms.CustomPaintEventArgs e)
        {
            //this solves a problem where the chart x axis defaults to 0 => 1 and this causes the point and line markers to be off the scale
            if (!InitCompleteTwoPoint)
            {
                if (chartTwoPoint.Data.Points == 10 && chartTwoPoint.Data.Series == 3)
                {
                    chartTwoPoint.Data.Clear();

                    e.Handled = true;
                    chartTwoPoint.Invalidate();
                }

                InitCompleteTwoPoint = true;
            }
        }

        /// <summary>
        /// The same one-shot first-paint reset as chartTwoPoint_PrePaint, for chartMulti.
        /// </summary>
        private void chartMulti_PrePaint(object sender, DravoTec.WinForms.CustomPaintEventArgs e)
        {
            //this solves a problem where the chart x axis defaults to 0 => 1 and this causes the point and line markers to be off the scale
            if (!InitCompleteMultiPoint)
            {
                if (chartMulti.Data.Points == 10 && chartMulti.Data.Series == 3)
                {
                    chartMulti.Data.Clear();

                    e.Handled = true;
                    chartMulti.Invalidate();
                }

                InitCompleteMultiPoint = true;
            }
        }


        /// <summary>
        /// Regresses each per-temperature coefficient (offset, slope, squared, tau0) against Kelvin
        /// temperature, producing ConstantC_Offset, ConstantB_Slope, ConstantA_Squared and
        /// ConstantTau0. LinearOrQuadratic picks the input list and is also used as the polynomial
        /// order. An order above 2 makes each ConstantRegression clear its target and return false.
        /// </summary>
        private void ComputeMultiPointFactors(ref ArrayList listLinear, ref ArrayList listQuadratic,
                                              int LinearOrQuadratic)
        {
            try
            {
                ArrayList ListIn;

                if (LinearOrQuadratic == 1)
                    ListIn = listLinear;
                else
                    ListIn = listQuadratic;

                // At least two temperature groups are needed. Otherwise the four constants keep
                // their previous values.
                if (ListIn.Count <= 1) return;


                double[] dblOffset = new double[ListIn.Count];
                double[] dblSlope = new double[ListIn.Count];
                double[] dblSquared = new double[ListIn.Count];
                double[] dblTau0 = new double[ListIn.Count];
                double[] dblTemperature = new double[ListIn.Count];

                int k = 0;
                //convert to double scalar arrays
                foreach (TempCurveConstant tc in ListIn)
                {
                    dblOffset[k] = tc.offset;
                    dblSlope[k] = tc.slope;
                    dblSquared[k] = tc.squared;
                    dblTau0[k] = tc.tau0;
                    dblTemperature[k] = tc.TempKelvin;
                    k++;
                }

                ConstantRegression(ref dblTemperature,ref dblOffset, ref ConstantC_Offset,LinearOrQuadratic);
                ConstantRegression(ref dblTemperature,ref dblSlope, ref ConstantB_Slope, LinearOrQuadratic);
                ConstantRegression(ref dblTemperature, ref dblSquared, ref ConstantA_Squared, LinearOrQuadratic);
                ConstantRegression(ref dblTemperature, ref dblTau0, ref ConstantTau0, LinearOrQuadratic);

            }
            catch (Exception ex)
            {
                string message = "ComputeMultiPointFactors Exception\r\n\r\n" + ex;
                frmMain.CheckAndLogException(ex, message);
            }
        }



        /// <summary>
        /// Fits dblData as a polynomial in temperature with equal weights, putting the intercept,
        /// first-order and second-order terms into offset, slope and squared. Example: offsets 1.0
        /// at 300 K and 1.2 at 310 K with order 1 give slope 0.02 and offset −5.0. cData is cleared
        /// first, so every failure path leaves zeros.
        /// </summary>
        private bool ConstantRegression(ref double[] dblTemperature, ref double[] dblData,
                                        ref FinalConstant cData, int PolyOrder)
        {
            try
            {
                cData.Clear();


                if (PolyOrder < 1) return false;
                if (PolyOrder > 2) return false;

                Statistics.LinearRegression lrRegress = new Statistics.LinearRegression();

                int cntPoints = dblData.Length;
                // It needs at least two points and the same number of temperatures as data values.
                if (cntPoints <= 1) return false;
                if (cntPoints != dblTemperature.Length) return false;

                double[] y = new double[cntPoints];
                double[] w = new double[cntPoints];

                { //set all weights to 1.0
                    int k;
                    for (k = 0; k < cntPoints; k++)
                        w[k] = 1.0; //full weight for every point
                }



                // Same layout as in PerformMultiRegression: the first index is the power of
                // temperature.
                double[,] X = new double[PolyOrder + 1, cntPoints];


                int i = 0;
                int j;

                { //create arrays for the regression
                    for (i = 0; i < dblData.Length; i++)
                    {
                        y[i] = dblData[i];

                        X[0, i] = 1;

                        double xValue = dblTemperature[i];

                        double pow = xValue;
                        for (j = 1; j <= PolyOrder; j++)
                        {
                            X[j, i] = pow;
                            pow *= xValue;
                        }
                    }
                }


                if (X.Length > 1 && y.Length > 1 && w.Length > 1)
                    lrRegress.Regress(y, X, w);

                if (lrRegress.C != null)
                {
                    cData.offset = lrRegress.C[0];
                    cData.slope = lrRegress.C[1];

                    if (lrRegress.C.Length >= 3)
                        cData.squared = lrRegress.C[2];
                }
            }
            catch (Exception ex)
            {
                // Failure is logged and reported as false; cData stays cleared.
                string message = "ConstantRegression Exception\r\n\r\n" + ex;
                frmMain.CheckAndLogException(ex, message);
                return false;
            }

            return true;
        }

        private void txt_Ba_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void optionCal_ValueChanged(object sender, System.EventArgs e)
        {
            SetupCalibrationType();
        }

        /// <summary>
        /// Shows only the tabs for the selected calibration method. A null option value counts as
        /// NONE and hides all three tabs. Single-point shows the Multi tab as well as the Single
        /// tab. Values not listed leave the tabs as they are.
        /// </summary>
        private void SetupCalibrationType()
        {
            DeviceInterface.CalMethod CalType = DeviceInterface.CalMethod.NONE;


            // The cast requires the option value to be a boxed int.
            if (optionCal.Value != null)
                CalType = (DeviceInterface.CalMethod)((int)optionCal.Value);

            switch (CalType)
            {
                case DeviceInterface.CalMethod.NONE:
                    tabCal.Tabs["TwoPoint"].Visible = false;
                    tabCal.Tabs["Multi"].Visible = false;
                    tabCal.Tabs["Single"].Visible = false;
                    break;

                case DeviceInterface.CalMethod.TWO_POINT:
                    tabCal.Tabs["TwoPoint"].Visible = true;
                    tabCal.Tabs["Multi"].Visible = false;
                    tabCal.Tabs["Single"].Visible = false;
                    break;

                case DeviceInterface.CalMethod.MULTI_POINT:
                    tabCal.Tabs["TwoPoint"].Visible = false;
                    tabCal.Tabs["Multi"].Visible = true;
                    tabCal.Tabs["Single"].Visible = false;
                    break;

                case DeviceInterface.CalMethod.SINGLE_POINT:
                    tabCal.Tabs["TwoPoint"].Visible = false;
                    tabCal.Tabs["Multi"].Visible = true;
                    tabCal.Tabs["Single"].Visible = true;
                    break;
            }
        }



        /// <summary>
        /// The three single-point handlers copy their editor into the float buffer that
        /// butSave_Click writes to SinglePt_Tau, SinglePt_O2 and SinglePt_TempC.
        /// </summary>
        private void numSinglePt_Tau_ValueChanged(object sender, System.EventArgs e)
        {
            _singlePointTau_buffer = (float)(double)numSinglePt_Tau.Value;
        }

        private void numSinglePt_O2_ValueChanged(object sender, System.EventArgs e)
        {
            _singlePointOxygen_buffer = (float)(double)numSinglePt_O2.Value;
        }

        private void numSinglePt_Temp_ValueChanged(object sender, System.EventArgs e)
        {
            _singlePointTemperature = (float)(double)numSinglePt_Temp.Value;
        }

        private void optionMultiRegression_ValueChanged(object sender, System.EventArgs e)
        {
        }


    }
}
