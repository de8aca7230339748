/*
 * Renders repair-request statistics for a store as a 3D pie chart on a web page. Page_Load checks
 * menu access, limits the store list to the user's own store when one is assigned, sets the date
 * range to the current month and draws the first chart. btnQUERY_Click and btnOK_Click each read
 * one set of store, statistic and date controls, check the range, and call showChart. showChart
 * runs one of three grouped SQL queries through SqlDataSource3 and hands the rows to
 * GetTimeRptDate, which turns them into series points via DrawChart. The statistic label text
 * selects both the query and the chart's columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DevExpress.Web.ASPxEditors;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using mainlib;

public partial class CHART_RPT3 : System.Web.UI.Page
{
    private int CONST_FAILURE = 1;
    private int CONST_SUCCEED = 0;

    /// <summary>
    /// 如果無法使用標準FindControl方法尋找控制項時，可呼叫此Function遞迴其子物件尋找
    /// </summary>
    public T FindControl<T>(string id) where T : Control
    {
        // Searches from the page root, so controls nested inside panels or templates can be found
        // when the standard lookup misses them.
        return (FindControl<T>(this.Page, id));
    }

    /// <summary>
    /// 遞迴尋找子物件
    /// </summary>
    public static T FindControl<T>(Control startingControl, string id) where T : Control
    {
        // this is null by default
        T found = default(T);

        // Depth-first search that returns null when nothing matches.
        int controlCount = startingControl.Controls.Count;
        if (controlCount > 0)
            for (int i = 0; i < controlCount; i++)
            {
                Control activeControl = startingControl.Controls[i];
                // A control of type T is checked only against the ID and is not searched further.
                // Only controls of other types are recursed into.
                if (activeControl is T)
                {
                    found = startingControl.Controls[i] as T;
                    // The ID comparison ignores case, so "CBSORT" matches "cbSORT".
                    if (String.Compare(id, found.ID, true) == 0)
                        break;
                    else
                        found = default(T);
                }
                else
                {
                    found = FindControl<T>(activeControl, id);
                    if (found != null)
                        break;
                }
            }

        return found;
    }

    // <summary>
    // 警示窗示
    // </summary>
    public void showAlert(string mesg)
    {
        // The message is JavaScript-encoded so quotes or line breaks in it, such as those in
        // exception text, cannot break out of the alert string literal.
        string alert = "alert('" + HttpUtility.JavaScriptStringEncode(mesg) + "');";
        // The script key is always "ALERT", so a second alert registered with the same key in the
        // same request is ignored.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ALERT", alert, true);
    }

    /// <summary>
    /// NO_STORE is the store number, OUT is the statistic label chosen in the combo box, and
    /// BEGDT/ENDDT are inclusive dates. Only the three labels tested below load any data.
    /// </summary>
    public void showChart(string NO_STORE,string OUT, DateTime BEGDT, DateTime ENDDT)
    {
        System.Data.DataView myDataView = new System.Data.DataView();
        if (OUT.Equals("問題分類統計"))
        {
            SqlDataSource3.SelectParameters.Clear();
            // Each group label gets its count appended, so a type with 5 requests shows as
            // "TYPE(5)" in the legend and slice.
            SqlDataSource3.SelectCommand = "select (RP_TYPE+'('+CAST([COUNT] as varchar)+')')'RP_TYPE',[COUNT]'COUNT' from " +
                "( select RP_TYPE,COUNT(*)'COUNT' from dbo.HQ_Repair where NO_STORE=@NO_STORE and CREATE_DT>=@BEGDT and CREATE_DT<@ENDDT group by RP_TYPE)tt";
            SqlDataSource3.SelectParameters.Add("NO_STORE", NO_STORE);
            SqlDataSource3.SelectParameters.Add("BEGDT", BEGDT.ToString("yyyy-MM-dd"));
            // The end bound is the day after ENDDT, compared with "<", so every time on the end
            // day is counted. An end date of the 30th gives "< the 31st".
            SqlDataSource3.SelectParameters.Add("ENDDT", ENDDT.AddDays(1).ToString("yyyy-MM-dd"));
            SqlDataSource3.Select(DataSourceSelectArguments.Empty);
            myDataView = (System.Data.DataView)SqlDataSource3.Select(DataSourceSelectArguments.Empty);
        }
        else if(OUT.Equals("請修狀態統計"))
        {
            SqlDataSource3.SelectParameters.Clear();
            SqlDataSource3.SelectCommand = "select (RP_STATUS+'('+CAST([COUNT] as varchar)+')')'RP_STATUS',[COUNT]'COUNT' from " +
                "( select RP_STATUS,COUNT(*)'COUNT' from dbo.HQ_Repair where NO_STORE=@NO_STORE and CREATE_DT>=@BEGDT and CREATE_DT<@ENDDT group by RP_STATUS)tt";
            SqlDataSource3.SelectParameters.Add("NO_STORE", NO_STORE);
            SqlDataSource3.SelectParameters.Add("BEGDT", BEGDT.ToString("yyyy-MM-dd"));
            SqlDataSource3.SelectParameters.Add("ENDDT", ENDDT.AddDays(1).ToString("yyyy-MM-dd"));
            SqlDataSource3.Select(DataSourceSelectArguments.Empty);
            myDataView = (System.Data.DataView)SqlDataSource3.Select(DataSourceSelectArguments.Empty);
        }
        else if (OUT.Equals("維修期限已過期統計"))
        {
            SqlDataSource3.SelectParameters.Clear();
            // Builds two buckets: open requests whose RP_EXPIRY is before the current server time,
            // and requests that are handled or closed. HAVING COUNT(*)>0 drops an empty bucket, so
            // the pie never gets a zero slice. Columns are aliased f1 (label) and f2 (count).
            SqlDataSource3.SelectCommand =
                "select * from (select (f1+'('+CAST([COUNT] as varchar)+')')'f1',[COUNT]'f2' from (select '過期未處理' as 'f1', COUNT(*)'COUNT' from dbo.HQ_Repair where NO_STORE=@NO_STORE and (RP_STATUS<>'已處理' and RP_STATUS<>'已結案') and RP_EXPIRY<GETDATE() and CREATE_DT>=@BEGDT and CREATE_DT<@ENDDT having COUNT(*)>0)t1 " +
                "union all " +
                "select (f1+'('+CAST([COUNT] as varchar)+')')'f1',[COUNT]'f2' from (select '已處理' as 'f1', COUNT(*)'COUNT' from dbo.HQ_Repair where NO_STORE=@NO_STORE and (RP_STATUS='已處理' or RP_STATUS='已結案') and CREATE_DT>=@BEGDT and CREATE_DT<@ENDDT having COUNT(*)>0)t2 )tt ";
            SqlDataSource3.SelectParameters.Add("NO_STORE", NO_STORE);
            SqlDataSource3.SelectParameters.Add("BEGDT", BEGDT.ToString("yyyy-MM-dd"));
            SqlDataSource3.SelectParameters.Add("ENDDT", ENDDT.AddDays(1).ToString("yyyy-MM-dd"));
            myDataView = (System.Data.DataView)SqlDataSource3.Select(DataSourceSelectArguments.Empty);
        }

        // No rows clears the old chart so stale results are not left on screen, then alerts that
        // there is no data.
        if (myDataView.Count == 0)
        {
            WebChartControl2.Series.Clear();
            showAlert("無資料可顯示！");
        }
        else
        {
            // Passes the same label on, so the label strings here and in GetTimeRptDate must stay
            // identical.
            GetTimeRptDate(OUT, myDataView);
        }
    }

    public void PerformShowLabelsAction()
    {

    }

    /// <summary>
    /// 设置标题
    /// </summary>
    public void SetChartTitle(WebChartControl control,
                                bool isVisible,
                                string text,
                                bool isWordWrop,
                                int maxLineCount,
                                System.Drawing.StringAlignment alignment,
                                ChartTitleDockStyle dock,
                                bool isAntialiasing,
                                System.Drawing.Font font,
                                System.Drawing.Color textColor,
                                int indent)
    {
        // A new title is added on each call, so calling this twice shows two titles.
        ChartTitle title = new ChartTitle();
        title.Visible = isVisible;
        title.Text = text;
        title.WordWrap = isWordWrop;
        title.MaxLineCount = maxLineCount;
        title.Alignment = alignment;
        title.Dock = dock;
        title.Antialiasing = isAntialiasing;
        title.Font = font;
        title.TextColor = textColor;
        title.Indent = indent;
        control.Titles.Add(title);
    }

    /// <summary>
    /// 繪製圖表：每一列一個點（參數欄位、數值欄位）
    /// </summary>
    public void DrawChart(WebChartControl control,
                          string seriesName,
                          ViewType viewType,
                          DataTable table,
                          string argumentColumn,
                          string valueColumn)
    {
        Series series = new Series(seriesName, viewType);
        foreach (DataRow row in table.Rows)
        {
            // The count columns from the showChart queries are never null, so the conversion
            // always succeeds for them.
            series.Points.Add(new SeriesPoint(row[argumentColumn], Convert.ToDouble(row[valueColumn])));
        }
        control.Series.Add(series);
    }

    /// <summary>
    /// X轴的设置
    /// </summary>
    public void SetAxisX(WebChartControl control,
                        bool isVisible,
                        System.Drawing.StringAlignment aligment,
                        string text,
                        System.Drawing.Color color,
                        bool isAntialiasing,
                        System.Drawing.Font font)
    {
        //设置水平轴标题   
        XYDiagram diagram = (XYDiagram)control.Diagram;
        // Throws InvalidCastException on the cast above when the chart's diagram is not an
        // XYDiagram, such as a pie chart.
        diagram.AxisX.Title.Visible = isVisible;
        diagram.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
        diagram.AxisX.Title.Text = text;
        diagram.AxisX.Title.TextColor = color;
        diagram.AxisX.Title.Antialiasing = isAntialiasing;
        diagram.AxisX.Title.Font = font;
    }

    /// <summary>
    /// Y轴的设置
    /// </summary>
    public void SetAxisY(WebChartControl control,
                        bool isVisible,
                        System.Drawing.StringAlignment aligment,
                        string text,
                        System.Drawing.Color color,
                        bool isAntialiasing,
                        System.Drawing.Font font)
    {
        //设置垂直轴标题  
        XYDiagram diagram = (XYDiagram)control.Diagram;
        diagram.AxisY.Title.Visible = isVisible;
        diagram.AxisY.Title.Alignment = aligment;
        diagram.AxisY.Title.Text = text;
        diagram.AxisY.Title.TextColor = color;
        diagram.AxisY.Title.Antialiasing = isAntialiasing;
        diagram.AxisY.Title.Font = font;
    }

    /// <summary>
    /// 设置辅助Y轴
    /// </summary>
    public void SetAxisY2(WebChartControl control,
                          string seriesName,
                          Series series,
                          bool isVisible,
                          System.Drawing.StringAlignment aligment,
                          string text,
                          System.Drawing.Color color,
                          bool isAntialiasing,
                          System.Drawing.Font font)
    {
        //设置垂直轴标题       
        XYDiagram diagram = (XYDiagram)control.Diagram;
        // Existing secondary axes are removed first, so the chart ends up with exactly this one.
        diagram.SecondaryAxesY.Clear();
        SecondaryAxisY myAxisY = new SecondaryAxisY(seriesName);
        diagram.SecondaryAxesY.Add(myAxisY);

        // The series must use a line view, otherwise this cast throws.
        LineSeriesView myLineView = (LineSeriesView)series.View;
        myLineView.AxisY = myAxisY;

        myAxisY.Title.Visible = isVisible;
        myAxisY.Title.Alignment = aligment;
        myAxisY.Title.Text = text;
        myAxisY.Title.TextColor = color;
        myAxisY.Title.Antialiasing = isAntialiasing;
        myAxisY.Title.Font = font;
    }

    /// <summary>
    /// 依統計類別繪製圖表
    /// </summary>
    public void GetTimeRptDate(string OUT, DataView dvRPT2TIME)
    {
        // Series are cleared before drawing so each query replaces the previous chart instead of
        // stacking onto it.
        WebChartControl2.Series.Clear();
        try
        {
            // Each label maps to the column names produced by its showChart query: RP_TYPE/COUNT,
            // RP_STATUS/COUNT, or f1/f2.
            if (OUT.Equals("問題分類統計"))
            {
                DataTable dtNew = dvRPT2TIME.ToTable();
                DrawChart(WebChartControl2, OUT, DevExpress.XtraCharts.ViewType.Pie3D, dtNew,
                    "RP_TYPE", "COUNT");
            }
            else if (OUT.Equals("請修狀態統計"))
            {
                DataTable dtNew = dvRPT2TIME.ToTable();
                DrawChart(WebChartControl2, OUT, DevExpress.XtraCharts.ViewType.Pie3D, dtNew,
                    "RP_STATUS", "COUNT");
            }
            else if (OUT.Equals("維修期限已過期統計"))
            {
                DataTable dtNew = dvRPT2TIME.ToTable();
                DrawChart(WebChartControl2, OUT, DevExpress.XtraCharts.ViewType.Pie3D, dtNew,
                    "f1", "f2");
            }
        }
        catch (Exception ex)
        {
            // Any drawing error is shown to the user as the full exception text instead of failing
            // the request.
            showAlert(ex.ToString());
        }
    }

    public void ClearTimeRptDate()
    {
    }

    private void SetStoreFilter(string noStore)
    {
        // Limits the store list data source to a single store.
        edsPOS_storedat.Where = "it.NO_STORE = @NO_STORE";
        // On postbacks the parameter already exists, so its value is updated rather than a
        // duplicate being added.
        System.Web.UI.WebControls.Parameter storeParam = edsPOS_storedat.WhereParameters["NO_STORE"];
        if (storeParam == null)
            edsPOS_storedat.WhereParameters.Add("NO_STORE", TypeCode.String, noStore);
        else
            storeParam.DefaultValue = noStore;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        mainfunc myFunc = new mainfunc();
        // Requires Session["LoginUserId"]. An empty store number means the user is not tied to one
        // store.
        string strNO_STORE = myFunc.GetUserNO_STORE(Session["LoginUserId"].ToString());
        if (!this.Page.IsPostBack)
        {
            // A result of 0 means the user lacks access to this menu entry, so they are sent back
            // to the main page.
            if (myFunc.CheckUserMenu(Session["LoginUserId"].ToString(), Request.QueryString["Sel"]) == 0)
            {
                Response.Redirect("MainPage.aspx?Sel=" + "CHART_RPT3");
                return;
            }
            if (strNO_STORE.Length > 0)
            {
                SetStoreFilter(strNO_STORE);
            }
            else
            {
                strNO_STORE = myFunc.GetUserNO_STORE_HQ(Session["LoginUserId"].ToString());
            }
            // The combos are set to their first entry, so the first chart uses the first listed
            // store and statistic.
            ASPxComboBox myDDL = this.FindControl<ASPxComboBox>("cbNO_STORE");
            if (myDDL != null)
            {
                myDDL.SelectedIndex = 0;
            }
            myDDL.DataBind();
            ASPxComboBox myDDLsort = this.FindControl<ASPxComboBox>("cbSORT");
            if (myDDLsort != null)
            {
                myDDLsort.SelectedIndex = 0;
            }
            myDDLsort.DataBind();

            // First day of the current month. On the 17th, AddDays(-17+1) goes back 16 days to the
            // 1st.
            deBEGDT.Date = DateTime.Now.AddDays(-(DateTime.Now).Day + 1);
            // Last day of the current month. On the 15th of a 30-day month, one month ahead is the
            // 15th, and subtracting 15 days gives this month's 30th.
            deENDDT.Date = DateTime.Now.AddMonths(1).AddDays(-DateTime.Now.AddMonths(1).Day);


            SetChartTitle(WebChartControl2,
                          true,
                          "請修占比統計",
                          true,
                          2,
                          System.Drawing.StringAlignment.Center,
                          ChartTitleDockStyle.Top,
                          true,
                          new System.Drawing.Font("宋体", 12,
                            System.Drawing.FontStyle.Bold), System.Drawing.Color.Red,
                          10);

            ClearTimeRptDate();
            strNO_STORE = cbNO_STORE.Text;

            // The store combo text must hold "number;name". Without a ';', reading array[1] throws
            // IndexOutOfRangeException.
            string[] array = strNO_STORE.Split(';');
            strNO_STORE = array[0].Trim();
            string NO_STORE = array[1].Trim();
            string sortOUT = cbSORT.SelectedItem.Text;
            DateTime BEGDT = Convert.ToDateTime(deBEGDT.Text);
            DateTime ENDDT = Convert.ToDateTime(deENDDT.Text);
            // Draws the initial chart only on the first load. Postbacks redraw through the button
            // handlers.
            showChart(strNO_STORE,sortOUT, BEGDT, ENDDT);
        }
        else
        {
            // The store filter is reapplied on every postback so the store list stays restricted.
            if (strNO_STORE.Length > 0)
            {
                SetStoreFilter(strNO_STORE);
            }
            else
            {
                strNO_STORE = myFunc.GetUserNO_STORE_HQ(Session["LoginUserId"].ToString());
            }
        }
    }

    /// <summary>
    /// Same flow as btnQUERY_Click but reads the second set of controls (suffix 0) and also fills
    /// the summary labels.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        mainfunc myFunc = new mainfunc();
        DateTime BEGDT0 = Convert.ToDateTime(deBEGDT0.Text);
        DateTime ENDDT0 = Convert.ToDateTime(deENDDT0.Text);

        // Whole days between the dates. Both are date-only, so 1st to 31st gives 30, and 181 or
        // more is rejected.
        TimeSpan ts = new TimeSpan(ENDDT0.Ticks - BEGDT0.Ticks);
        int intDayDiff = ts.Days;

        if (intDayDiff > 180)
        {
            showAlert(String.Format("查詢區間天數最長180天，您下的區間天數已經超過180天了({0}天)。", intDayDiff.ToString()));
            return;
        }

        if (intDayDiff < 0)
        {
            // When the end is before the start, the end is reset to the start before the alert, so
            // the next attempt is valid.
            deENDDT0.Date = deBEGDT0.Date;
            showAlert("查詢區間 日期迄天 不可小於 日期起天");
            return;
        }

        string Store = cbNO_STORE0.Text;

        string[] array = Store.Split(';');
        string NO_STORE = array[0].Trim();
        string NM_STORE = array[1].Trim();
        string sortOUT = cbSORT0.SelectedItem.Text;
        string strNO_STORE = myFunc.GetUserNO_STORE(Session["LoginUserId"].ToString());
        // A user tied to a store may only query that store. Any other selection returns silently
        // without drawing.
        if (strNO_STORE.Length > 0 && strNO_STORE != NO_STORE)
        {
            return;
        }

        labNO_STORE.Text = String.Format("{0}({1})", NM_STORE, NO_STORE);
        labSORT.Text = sortOUT;
        labBEGDT.Text = String.Format("{0}~{1}", BEGDT0.ToShortDateString(),ENDDT0.ToShortDateString());

        showChart(NO_STORE,sortOUT, BEGDT0,ENDDT0);
    }
    protected void SqlDataSource3_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        // Gives the aggregate queries up to 600 seconds before the command times out.
        e.Command.CommandTimeout = 600;
    }
    protected void btnQUERY_Click(object sender, EventArgs e)
    {
        mainfunc myFunc = new mainfunc();
        DateTime BEGDT = Convert.ToDateTime(deBEGDT.Text);
        DateTime ENDDT = Convert.ToDateTime(deENDDT.Text);

        TimeSpan ts = new TimeSpan(ENDDT.Ticks - BEGDT.Ticks);
        int intDayDiff = ts.Days;

        if (intDayDiff > 180)
        {
            showAlert(String.Format("查詢區間天數最長180天，您下的區間天數已經超過180天了({0}天)。", intDayDiff.ToString()));
            return;
        }

        if (intDayDiff < 0)
        {
            deENDDT.Date = deBEGDT.Date;
            showAlert("查詢區間 日期迄天 不可小於 日期起天");
            return;
        }

        string Store = cbNO_STORE.Text;
        string[] array = Store.Split(';');
        string NO_STORE = array[0].Trim();
        string NM_STORE = array[1].Trim();
        string sortOUT = cbSORT.SelectedItem.Text;
        string strNO_STORE = myFunc.GetUserNO_STORE(Session["LoginUserId"].ToString());
        if (strNO_STORE.Length > 0 && strNO_STORE != NO_STORE)
        {
            return;
        }

        // Unlike btnOK_Click, this leaves the summary labels unchanged.
        showChart(NO_STORE,sortOUT, BEGDT, ENDDT);
    }
}
