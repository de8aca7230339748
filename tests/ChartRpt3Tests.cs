// Drives the running site (./test starts it) as a browser does, on rows of its own in the site's database.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

public class ChartRpt3Tests
{
    /// <summary>
    /// Each call appends a user id after LoginUserId=, which LoginModule copies into the session.
    /// Sel names the menu right that SYS_USERMENU must grant.
    /// </summary>
    const string Url = "http://127.0.0.1:8383/chart_rpt3.aspx?Sel=CHART_RPT3&LoginUserId=";
    /// <summary>
    /// These are the current month's first and last days, which the page should put in its date
    /// fields on open. Last is the day before the next month's first, so it is the 28th to 31st as
    /// the month requires.
    /// </summary>
    static readonly DateTime First = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    static readonly string Day = First.ToString("yyyy-MM-dd");
    static readonly string Last = First.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");

    /// <summary>
    /// This runs once before any test and refills the four tables. Store 002 gets four repairs this
    /// month. The one at 23:00 on the last day shows that the end day counts whole. The repair
    /// dated last month must stay out of every chart.
    /// </summary>
    static ChartRpt3Tests()
    {
        string inMonth = Day + " 10:00", onLastDay = Last + " 23:00", lastMonth = First.AddMonths(-1).ToString("yyyy-MM-dd 10:00");
        Sql("delete from HQ_Repair; delete from POS_storedat; delete from SYS_USER; delete from SYS_USERMENU;" +
            "insert into POS_storedat values ('001','台北店'),('002','台中店');" +
            "insert into SYS_USER values ('store','002',''),('hq','','HQ'),('none','001','');" +
            "insert into SYS_USERMENU values ('store','CHART_RPT3'),('hq','CHART_RPT3'),('none','OTHER');" +
            $"insert into HQ_Repair values ('002','水電','已處理','2000-01-01','{inMonth}'),('002','水電','處理中','2000-01-01','{inMonth}')," +
            $"('002','水電','已結案','2999-01-01','{inMonth}'),('002','空調','處理中','2999-01-01','{onLastDay}')," +
            $"('002','水電','處理中','2000-01-01','{lastMonth}'),('001','門窗','待處理','2999-01-01','{inMonth}');");
    }

    static void Sql(string sql)
    {
        string db = Path.Combine(AppContext.BaseDirectory, "../../../../src/Web/App_Data/HQ.db");
        Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", new[] { db, sql }));
        sqlite.WaitForExit();
        // A non-zero exit from sqlite3 makes the static constructor throw, which fails every test
        // in the class.
        Assert.Equal(0, sqlite.ExitCode);
    }

    /// <summary>
    /// Redirects are not followed, so the menu check's 302 stays visible. Cookies are kept so
    /// post-backs reach the same session. xUnit builds one instance per test, so each test gets a
    /// session of its own.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });

    string Open(string user)
    {
        return client.GetStringAsync(Url + user).Result;
    }

    // Posts the page's form back as the browser does on a click of the button, with the given fields changed.
    string Click(string page, string button, params string[] changes)
    {
        var form = new Dictionary<string, string>();
        // This matches hidden and text inputs with value either before name or after id. An input
        // with no value posts an empty string.
        foreach (Match m in Regex.Matches(page, "<input type=\"(?:hidden|text)\" (?:value=\"(?<v>[^\"]*)\" )?name=\"(?<n>[^\"]+)\"(?: id=\"[^\"]*\" value=\"(?<v>[^\"]*)\")?"))
            form[m.Groups["n"].Value] = WebUtility.HtmlDecode(m.Groups["v"].Value);
        // With no option marked selected, FirstOrDefault yields a default tuple whose Value is
        // null, so the first option is posted, as a browser would do.
        foreach (Match m in Regex.Matches(page, "<select name=\"(\\w+)\"(.*?)</select>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = Options(m.Groups[2].Value).FirstOrDefault(o => o.Selected).Value ?? Options(m.Groups[2].Value)[0].Value;
        // Posting the button's name is what tells WebForms which Click handler to run.
        form[button] = "";
        for (int i = 0; i < changes.Length; i += 2)
            form[changes[i]] = changes[i + 1];
        HttpResponseMessage response = client.PostAsync(Url + Regex.Match(page, "LoginUserId=(\\w+)").Groups[1].Value, new FormUrlEncodedContent(form)).Result;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return response.Content.ReadAsStringAsync().Result;
    }

    static List<(string Value, bool Selected)> Options(string select)
    {
        return Regex.Matches(select, "<option (selected=\"selected\" )?value=\"([^\"]*)\"")
            .Select(m => (WebUtility.HtmlDecode(m.Groups[2].Value), m.Groups[1].Success)).ToList();
    }

    static string[] Store(string page, string name)
    {
        return Options(Regex.Match(page, "<select name=\"" + name + "\"(.*?)</select>", RegexOptions.Singleline).Groups[1].Value).Select(o => o.Value).ToArray();
    }

    static string Field(string page, string name)
    {
        return Regex.Match(page, "value=\"([^\"]*)\" name=\"" + name + "\"").Groups[1].Value;
    }

    static string Label(string page, string id)
    {
        return Regex.Match(page, "<span id=\"" + id + "\">([^<]*)</span>").Groups[1].Value;
    }

    // The points of the chart, in a fixed order.
    static string Chart(string page)
    {
        // The entries are sorted ordinally, so expectations do not depend on the order the page
        // adds points. Each entry is one point's argument and value, such as "水電(3) 3".
        return string.Join(", ", Regex.Matches(page, "<div>([^<]*)</div>").Select(m => m.Groups[1].Value).Order(StringComparer.Ordinal));
    }

    static string Alert(string page)
    {
        return Regex.Match(page, "alert\\('(.*?)'\\);").Groups[1].Value;
    }

    [Fact]
    public void OpenShowsThisMonthTheUsersOwnStoresAndTheFirstStoresChart()
    {
        string page = Open("store");
        Assert.Equal(Day, Field(page, "deBEGDT"));
        Assert.Equal(Last, Field(page, "deENDDT"));
        Assert.Equal(new[] { "002;台中店" }, Store(page, "cbNO_STORE"));
        Assert.Contains("<h3>請修占比統計</h3>", page);
        // Only store 002's four repairs this month count: three 水電 and one 空調.
        Assert.Equal("水電(3) 3, 空調(1) 1", Chart(page));

        page = Open("hq");
        Assert.Equal(new[] { "001;台北店", "002;台中店" }, Store(page, "cbNO_STORE"));
        Assert.Equal(new[] { "001;台北店", "002;台中店" }, Store(page, "cbNO_STORE0"));
        // The headquarters user has no store, so both lists hold every store, and the chart shows
        // the first store, 001, with its single repair.
        Assert.Equal("門窗(1) 1", Chart(page));
    }

    [Fact]
    public void WithoutTheMenuRightTheUserIsSentToTheMainPage()
    {
        HttpResponseMessage response = client.GetAsync(Url + "none").Result;
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.EndsWith("MainPage.aspx?Sel=CHART_RPT3", response.Headers.Location.ToString());
    }

    [Fact]
    public void QueryCountsEachStatistic()
    {
        string page = Open("store");
        page = Click(page, "btnQUERY", "cbSORT", "請修狀態統計");
        Assert.Equal("已結案(1) 1, 已處理(1) 1, 處理中(2) 2", Chart(page));
        page = Click(page, "btnQUERY", "cbSORT", "維修期限已過期統計");
        Assert.Equal("已處理(2) 2, 過期未處理(1) 1", Chart(page));
        page = Click(page, "btnQUERY", "cbSORT", "問題分類統計");
        Assert.Equal("水電(3) 3, 空調(1) 1", Chart(page));
        Assert.Contains("<h3>請修占比統計</h3>", page);
    }

    [Fact]
    public void BothButtonsRefuseOver180DaysAndSetAnEndBeforeTheStartBack()
    {
        string page = Open("store");
        foreach (string form in new[] { "", "0" })
        {
            string button = form == "" ? "btnQUERY" : "btnOK", begin = "deBEGDT" + form, end = "deENDDT" + form;
            // From 1 January to 1 July is 181 days, one over the limit. The count is end minus
            // start, so ending on 30 June gives exactly 180 and passes.
            Assert.Equal("查詢區間天數最長180天，您下的區間天數已經超過180天了(181天)。",
                Alert(Click(page, button, begin, "2026-01-01", end, "2026-07-01")));
            Assert.Equal("無資料可顯示！", Alert(Click(page, button, begin, "2026-01-01", end, "2026-06-30")));
            // An end before the start is refused, and the end field comes back reset to the start
            // date.
            string back = Click(page, button, begin, Day, end, "2026-01-01");
            Assert.Equal("查詢區間 日期迄天 不可小於 日期起天", Alert(back));
            Assert.Equal(Day, Field(back, end));
        }
    }

    [Fact]
    public void NoRowsClearTheChartWithAnAlert()
    {
        string page = Click(Open("store"), "btnQUERY", "deBEGDT", "2000-01-01", "deENDDT", "2000-01-31");
        Assert.Equal("無資料可顯示！", Alert(page));
        Assert.Equal("", Chart(page));
    }

    [Fact]
    public void SecondFormLabelsTheQueryAndDrawsTheChart()
    {
        string page = Click(Open("hq"), "btnOK", "cbNO_STORE0", "002;台中店", "cbSORT0", "請修狀態統計", "deBEGDT0", Day, "deENDDT0", Last);
        Assert.Equal("台中店(002)", Label(page, "labNO_STORE"));
        Assert.Equal("請修狀態統計", Label(page, "labSORT"));
        string[] dates = Label(page, "labBEGDT").Split('~');
        Assert.Equal(First, DateTime.Parse(dates[0], CultureInfo.InvariantCulture));
        Assert.Equal(Last, DateTime.Parse(dates[1], CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"));
        Assert.Equal("已結案(1) 1, 已處理(1) 1, 處理中(2) 2", Chart(page));
    }
}
