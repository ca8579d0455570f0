/*
 * Compares the attribute table of a polygon shapefile with the first worksheet of a chosen Excel
 * workbook, and marks the differences in the workbook itself. The two picker buttons store the
 * shapefile path, also split into folder and file name for the shapefile workspace, and the
 * workbook path. The start button requires both paths, opens Excel through InitExcel, walks every
 * feature and matches it to sheet rows by the code in column A. It colours the mismatched cells,
 * appends codes that appear only in the map, then saves. The Excel application, workbook, sheet
 * and row count are fields shared by InitExcel, the check and Release, so InitExcel must run
 * before the loop and Release after it, which the try/finally ensures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Excel;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;

namespace 土地确权信息处理解决方案
{
    public partial class Form5 : Form
    {
        /// <summary>
        /// dktPath and dkbPath stay null until their dialogs return OK, and the start button uses
        /// that null to refuse to run.
        /// </summary>
        string dktPath;
        string dkbPath;

        /// <summary>
        /// The shapefile workspace is opened on the folder and the feature class by file name, so
        /// the chosen path is also kept in these two parts.
        /// </summary>
        string dktFolder;
        string dktName;
        /// <summary>
        /// These COM objects are set by InitExcel and cleared by Release, so they are valid only
        /// during one run of the start button.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application app = null;
        Microsoft.Office.Interop.Excel.Workbook wbCbdkxxb = null;
        Microsoft.Office.Interop.Excel.Worksheet wsCbdk = null;
        object missing = System.Reflection.Missing.Value; 
        /// <summary>
        /// The row count of the used range, taken as the last data row to scan and as the base
        /// below which extra codes are written.
        /// </summary>
        int cbdkCount;
        public Form5()
        {
            // The ArcGIS runtime is bound before InitializeComponent because the license control
            // it creates and the later ArcObjects calls need a bound product.
            ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.EngineOrDesktop);        
            InitializeComponent();
        }

        private void Form5_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only one file can be chosen, and a cancelled dialog leaves any earlier selection in
            // place.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Shapefile文件|*.shp|所有文件|*.*";
            ofd.Title = "请选择地块图数据";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string path = ofd.FileName;
                dktPath = Path.GetFullPath(path);
                txt_DKTPath.Text = dktPath;
                dktFolder = Path.GetDirectoryName(path);
                dktName = Path.GetFileName(path);
            }


        }

        private void button2_Click(object sender, EventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "xls文件|*.xls|xlsx文件|*.xlsx";
            ofd.Title = "请选择数据目录";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string path = ofd.FileName;
                // The full path is later passed unchanged to Workbooks.Open.
                dkbPath = Path.GetFullPath(path);
                txt_DKBPath.Text = dkbPath;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The form closes only after the user confirms with Yes.
            if (MessageBox.Show("确定取消吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                this.Close();
        }

        private void button_StartProcess_Click(object sender, EventArgs e)
        {
            // counter numbers the codes that are found only in the map, and err counts every
            // mismatched cell across all matched rows.
            int counter = 0;
            int err = 0;
            if (dktPath == null || dkbPath == null)
            {
                MessageBox.Show("没有选择地块信息表或地块图数据", "提示", MessageBoxButtons.OK);
                return;
            }
            else
            {
                // Fills app, wbCbdkxxb, wsCbdk and cbdkCount, which every sheet access below
                // depends on.
                InitExcel();  //先初始化表格
                // Excel is released even when the check fails.
                try
                {
                    IWorkspaceFactory wsFactoryPolygon = new ShapefileWorkspaceFactory();
                    IWorkspace workspacePolygon = wsFactoryPolygon.OpenFromFile(dktFolder, 0);
                    IFeatureWorkspace featureWorkspacePolygon = workspacePolygon as IFeatureWorkspace;
                    IFeatureClass dkPolygon = featureWorkspacePolygon.OpenFeatureClass(dktName);
                    // Field positions are looked up once by name and reused for every feature.
                    int dkbmIndex = dkPolygon.FindField("DKBM");
                    int dkmcIndex = dkPolygon.FindField("DKMC");
                    int qlrIndex = dkPolygon.FindField("QLR");
                    int scmjIndex = dkPolygon.FindField("SCMJ");
                    int scmjmIndex = dkPolygon.FindField("SCMJM");
                    int dkdzIndex = dkPolygon.FindField("DKDZ");
                    int dknzIndex = dkPolygon.FindField("DKNZ");
                    int dkxzIndex = dkPolygon.FindField("DKXZ");
                    int dkbzIndex = dkPolygon.FindField("DKBZ");
                    int dldjIndex = dkPolygon.FindField("DLDJ");
                    int dkbzxxIndex = dkPolygon.FindField("DKBZXX");

                    // A null filter returns every feature, and a non-recycling cursor gives a
                    // separate feature object on each NextFeature call.
                    IFeatureCursor fcDKT = dkPolygon.Search(null, false);
                    IFeature featureDKT = fcDKT.NextFeature();

                    while (featureDKT != null)  //每个地块
                    {
                        //循环地块图中每个地块
                        bool isFind = false;
                    
                        //判断地块编号是否为空
                        string dkbm = featureDKT.get_Value(dkbmIndex).ToString().Trim();
                        // A feature with an empty code is reported and skipped without being
                        // counted as extra, and the dialog appears once for each such feature.
                        if (dkbm == "")
                        {
                            MessageBox.Show("地块图数据中地块编码有为空的，请核实！", "提示", MessageBoxButtons.OK);
                            featureDKT = fcDKT.NextFeature();
                            continue;
                        }
                        // Row 1 is skipped as a header. The loop does not stop at the first match,
                        // so a code repeated on several rows has each of those rows checked and
                        // marked, and each adds to err.
                        for (int i = 2; i <= cbdkCount; ++i)
                        {
                        
                                // Blank cells in column A give null and are passed over, and a
                                // numeric cell is compared as Excel's text for that number.
                                string dkbm_cbdkxxb = wsCbdk.Range["A" + i, System.Type.Missing].Value?.ToString();
                                if (dkbm_cbdkxxb == null)
                                {
                                    continue;
                                }
                                if (dkbm == dkbm_cbdkxxb)
                                {
                                    //判断属性是否一致
                                    isFind = true;
                                    // Bold in column A marks rows whose code also exists in the
                                    // map, so rows left unbolded have no matching feature.
                                    wsCbdk.Cells.Range["A" + i, System.Type.Missing].Font.Bold = true;

                                    string dkmc_cbdkxxb = wsCbdk.Range["B" + i, System.Type.Missing].Value?.ToString();
                                    string dkmc_dkt = featureDKT.get_Value(dkmcIndex).ToString().Trim();

                                    string qlr_cbdkxxb = wsCbdk.Range["E" + i, System.Type.Missing].Value?.ToString();
                                    string qlr_dkt = featureDKT.get_Value(qlrIndex).ToString().Trim();

                                    // Both area columns are compared with a tolerance of 0.01. For
                                    // example, 1.234 against 1.24 differs by 0.006 and passes, while
                                    // 1.23 against 1.25 differs by 0.02 and is flagged. An empty area
                                    // cell counts as 0.
                                    double scmj_cbdkxxb = Convert.ToDouble((object)wsCbdk.Range["U" + i, System.Type.Missing].Value);
                                    double scmj_dkt = double.Parse(featureDKT.get_Value(scmjIndex).ToString().Trim());

                                    double scmjm_cbdkxxb = Convert.ToDouble((object)wsCbdk.Range["V" + i, System.Type.Missing].Value);
                                    double scmjm_dkt = double.Parse(featureDKT.get_Value(scmjmIndex).ToString().Trim());

                                    string dkdz_cbdkxxb = wsCbdk.Range["G" + i, System.Type.Missing].Value?.ToString();
                                    string dkdz_dkt = featureDKT.get_Value(dkdzIndex).ToString().Trim();

                                    string dknz_cbdkxxb = wsCbdk.Range["H" + i, System.Type.Missing].Value?.ToString();
                                    string dknz_dkt = featureDKT.get_Value(dknzIndex).ToString().Trim();

                                    string dkxz_cbdkxxb = wsCbdk.Range["I" + i, System.Type.Missing].Value?.ToString();
                                    string dkxz_dkt = featureDKT.get_Value(dkxzIndex).ToString().Trim();

                                    string dkbz_cbdkxxb = wsCbdk.Range["J" + i, System.Type.Missing].Value?.ToString();
                                    string dkbz_dkt = featureDKT.get_Value(dkbzIndex).ToString().Trim();

                                    string dldj_cbdkxxb = wsCbdk.Range["P" + i, System.Type.Missing].Value?.ToString();
                                    string dldj_dkt = featureDKT.get_Value(dldjIndex).ToString().Trim();

                                    string dkbzxx_cbdkxxb = wsCbdk.Range["S" + i, System.Type.Missing].Value?.ToString();
                                    string dkbzxx_dkt = featureDKT.get_Value(dkbzxxIndex).ToString().Trim();

                                    // Map values are trimmed but sheet values are compared as stored (a
                                    // number as its text), so the comparison is exact and case-sensitive.
                                    if (!isEqual(dkmc_cbdkxxb, dkmc_dkt))
                                    {
                                        err++;
                                        // Only sheet cells are formatted, and the features are
                                        // only read.
                                        wsCbdk.Cells.Range["B" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["B" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(qlr_cbdkxxb, qlr_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["E" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["E" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    // The test is strictly greater, so a difference of exactly
                                    // 0.01 is not flagged.
                                    if (Math.Abs(scmj_cbdkxxb - scmj_dkt) > 0.01)
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["U" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["U" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (Math.Abs(scmjm_cbdkxxb - scmjm_dkt) > 0.01)
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["V" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["V" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(dkdz_cbdkxxb, dkdz_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["G" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["G" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(dknz_cbdkxxb, dknz_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["H" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["H" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(dkxz_cbdkxxb, dkxz_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["I" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["I" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(dkbz_cbdkxxb, dkbz_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["J" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["J" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    if (!isEqual(dldj_cbdkxxb, dldj_dkt))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["P" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["P" + i, System.Type.Missing].Font.Bold = true;
                                    }
                                    // Unlike the other text fields, this one treats an empty map
                                    // value and an empty cell as equal. A map value of "" with a
                                    // null cell passes, while "x" with a null cell, or "" with a
                                    // cell of "x", fails. Two non-empty values go through isEqual,
                                    // and flagged cells also get a yellow fill.
                                    if ((dkbzxx_dkt != "" && dkbzxx_cbdkxxb == null) || (dkbzxx_dkt == "" && dkbzxx_cbdkxxb != null) || (dkbzxx_dkt != "" && dkbzxx_cbdkxxb != null && !isEqual(dkbzxx_dkt, dkbzxx_cbdkxxb)))
                                    {
                                        err++;
                                        wsCbdk.Cells.Range["S" + i, System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                                        wsCbdk.Cells.Range["S" + i, System.Type.Missing].Font.Bold = true;
                                        wsCbdk.Cells.Range["S" + i, System.Type.Missing].Interior.Color = System.Drawing.Color.Yellow;

                                    }

                                }

                        
                        }
                        //如果没有找到，说明该地块图中多的地块，在Excel表地块信息表最后写上编码
                        if(!isFind)
                        {
                            // counter is incremented before use, so with cbdkCount 50 the first
                            // extra code goes to row 52 and the next to row 53, and row 51 stays
                            // empty.
                            counter++;
                            wsCbdk.Cells[cbdkCount + counter +1, "A"] = "图中多出DKBM：" + dkbm;

                            wsCbdk.Cells.Range["A" + (cbdkCount + counter + 1), System.Type.Missing].Font.Color = System.Drawing.Color.Red;
                            wsCbdk.Cells.Range["A" + (cbdkCount + counter + 1), System.Type.Missing].Font.Bold = true;
                        }
                        
                        featureDKT = fcDKT.NextFeature();
                    
                    }
                    // The cursor holds the shapefile until it is released.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(fcDKT))
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(fcDKT);
                    // Saves the chosen workbook in place, with the formatting and the appended
                    // codes.
                    wbCbdkxxb.Save();
                }
                finally
                {
                    // Runs even when the check throws. In that case the workbook is closed without
                    // the save above, and the exception skips the summary message and the Close
                    // below.
                    Release();
                }
                // err counts cells, so one row with three differing fields adds 3.
                MessageBox.Show("检查已完成，共有 "+err+" 处不一致，请查看地块信息表核实！", "提示", MessageBoxButtons.OK);
                this.Close();
            }
            
        }

        /// <summary>
        /// 打开Excel及所选的表格，取各表第一个工作表和已用行数
        /// </summary>
        private void InitExcel()
        {
            // Starts a new Excel instance on each run. Workbooks.Open receives Missing for every
            // optional argument, so Excel's defaults apply.
            app = new Microsoft.Office.Interop.Excel.Application();
            wbCbdkxxb = app.Workbooks.Open(dkbPath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            // Excel collections are 1-based, so index 1 is the first worksheet.
            wsCbdk = (Microsoft.Office.Interop.Excel.Worksheet)wbCbdkxxb.Worksheets[1];
            cbdkCount = wsCbdk.UsedRange.Rows.Count;
        }

        private void Release()
        {
            // The workbook is closed and Excel is told to quit before the COM references are
            // released, in the order sheet, workbook, then application.
            wbCbdkxxb.Close(null, null, null);
            app.Workbooks.Close();
            app.Application.Quit();
            app.Quit();
            if (System.Runtime.InteropServices.Marshal.IsComObject(app))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wsCbdk);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wbCbdkxxb);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
            }
            // Clearing the fields keeps released objects from being reused and lets the next
            // InitExcel start fresh.
            wsCbdk = null;
            wbCbdkxxb = null;
            app = null;
        }

        /// <summary>
        /// Returns false whenever the first argument is null, even if the second is null too. Most
        /// callers pass the sheet value first, so an empty sheet cell is always reported as
        /// different. Otherwise this is ordinal, case-sensitive string.Equals: ("A", "A") is true,
        /// ("a", "A") is false and (null, "") is false.
        /// </summary>
        private bool isEqual(string dkt,string dkb)
        {
            if (dkt != null)
            {
                if (dkt.Equals(dkb))
                    return true;
                else
                    return false;
            }
            else
            
               return false;
        }        

    }
}
