// Stand-in for the DevExpress XtraCharts web chart, a renderer that is not here: it keeps the titles and
// series that the page gives it in view state, and renders them as plain HTML: each title's text, then one
// line per point of each series with its argument and value.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Only two view types exist here; the XtraCharts ViewType enumeration has many more.
    /// </summary>
    public enum ViewType { Line, Pie3D }

    public enum ChartTitleDockStyle { Top }

    [Serializable]
    public class Title
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color TextColor { get; set; }
        public bool Antialiasing { get; set; }
        public Font Font { get; set; }
    }

    [Serializable]
    public class ChartTitle : Title
    {
        public bool WordWrap { get; set; }
        public int MaxLineCount { get; set; }
        public ChartTitleDockStyle Dock { get; set; }
        public int Indent { get; set; }
    }

    public class Axis
    {
        public Title Title { get; } = new Title();
    }

    public class SecondaryAxisY : Axis
    {
        public SecondaryAxisY(string name) { Name = name; }
        public string Name { get; }
    }

    public class XYDiagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public List<SecondaryAxisY> SecondaryAxesY { get; } = new List<SecondaryAxisY>();
    }

    [Serializable]
    public class SeriesViewBase { }

    [Serializable]
    public class LineSeriesView : SeriesViewBase
    {
        public SecondaryAxisY AxisY { get; set; }
    }

    [Serializable]
    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values; }
        public object Argument { get; }
        public double[] Values { get; }
    }

    [Serializable]
    public class Series
    {
        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Line ? new LineSeriesView() : new SeriesViewBase();
        }
        public string Name { get; }
        public SeriesViewBase View { get; }
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
    }
}

namespace DevExpress.XtraCharts.Web
{
    public class WebChartControl : WebControl
    {
        public WebChartControl() : base(HtmlTextWriterTag.Div) { }

        /// <summary>
        /// This is always an XYDiagram, whatever views the series use. In XtraCharts the diagram
        /// follows the series' view type, so a pie series gets a pie diagram.
        /// </summary>
        public object Diagram { get; } = new XYDiagram();
        public List<ChartTitle> Titles { get { return Saved<ChartTitle>("Titles"); } }
        public List<Series> Series { get { return Saved<Series>("Series"); } }

        private List<T> Saved<T>(string key)
        {
            List<T> list = (List<T>)ViewState[key] ?? new List<T>();
            ViewState[key] = list;
            return list;
        }

        /// <summary>
        /// Only visible titles and point values are written as text. Fonts, colours, alignment,
        /// axes, series names and views are dropped, whereas XtraCharts draws the chart as an
        /// image.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ChartTitle title in Titles)
                if (title.Visible)
                    writer.Write("<h3>{0}</h3>", HttpUtility.HtmlEncode(title.Text));
            foreach (Series series in Series)
                foreach (SeriesPoint point in series.Points)
                    writer.Write("<div>{0} {1}</div>", HttpUtility.HtmlEncode(point.Argument), String.Join(" ", point.Values));
        }
    }
}
