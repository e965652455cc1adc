// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono lacks: only the members that AgroTesterNdvi's MainForm calls. It draws the plot area,
// both axes with their titles, each enabled series as a spline and the legend; HitTest and
// Axis.PixelPositionToValue use the same layout as the drawing.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;

    /// <summary>
    /// Kind of line of a series; only the spline is drawn
    /// </summary>
    public enum SeriesChartType
    {
        Spline
    }

    /// <summary>
    /// Result of Chart.HitTest
    /// </summary>
    public class HitTestResult
    {
        /// <summary>
        /// Series drawn under the tested point, null elsewhere
        /// </summary>
        public Series Series { get; internal set; }
    }

    /// <summary>
    /// Named part of a chart; a change to it repaints the chart that holds it
    /// </summary>
    public abstract class ChartElement
    {
        internal Chart m_cChart;

        public string Name { get; set; }

        internal void Changed()
        {
            if (m_cChart != null)
            {
                m_cChart.Invalidate();
            }
        }
    }

    /// <summary>
    /// Parts of a chart; adding or clearing them repaints the chart
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart m_cChart;

        internal ChartElementCollection(Chart cChart)
        {
            m_cChart = cChart;
        }

        protected override void InsertItem(int index, T item)
        {
            item.m_cChart = m_cChart;
            base.InsertItem(index, item);
            m_cChart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_cChart.Invalidate();
        }
    }

    /// <summary>
    /// Series of a chart, also found by name
    /// </summary>
    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart cChart) : base(cChart)
        {
        }

        public Series this[string name]
        {
            get { return this[IndexOf(name)]; }
        }

        /// <summary>
        /// Adds a new series with the given name
        /// </summary>
        /// <returns>The new series</returns>
        public Series Add(string name)
        {
            Series cSeries = new Series();
            cSeries.Name = name;
            Add(cSeries);
            return cSeries;
        }

        /// <returns>Index of the series with the given name, -1 when there is none</returns>
        public int IndexOf(string name)
        {
            return this.ToList().FindIndex(cSeries => cSeries.Name == name);
        }
    }

    /// <summary>
    /// Plot area with its two axes
    /// </summary>
    public class ChartArea : ChartElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
        }

        public Color BackColor { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
    }

    /// <summary>
    /// Axis of a plot area: the range of its values and the pixels they span
    /// </summary>
    public class Axis
    {
        private readonly ChartArea m_cArea;
        internal double m_dMin, m_dMax, m_dPixelMin, m_dPixelMax;

        internal Axis(ChartArea cArea)
        {
            m_cArea = cArea;
        }

        public string Title { get; set; }
        public Font TitleFont { get; set; }

        /// <summary>
        /// Converts a pixel position of the chart into the axis value drawn there
        /// </summary>
        public double PixelPositionToValue(double position)
        {
            m_cArea.m_cChart.DoLayout();
            return m_dMin + (position - m_dPixelMin) * (m_dMax - m_dMin) / (m_dPixelMax - m_dPixelMin);
        }

        internal float ValueToPixel(double dValue)
        {
            return (float)(m_dPixelMin + (dValue - m_dMin) * (m_dPixelMax - m_dPixelMin) / (m_dMax - m_dMin));
        }

        internal void SetRange(double dMin, double dMax, double dPixelMin, double dPixelMax)
        {
            m_dMin = dMin;
            m_dMax = Math.Max(dMax, dMin + 1);
            m_dPixelMin = dPixelMin;
            m_dPixelMax = dPixelMax;
        }
    }

    /// <summary>
    /// Legend listing the name and colour of each enabled series
    /// </summary>
    public class Legend : ChartElement
    {
        private bool m_bEnabled = true;

        public Color BackColor { get; set; }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; Changed(); }
        }
    }

    /// <summary>
    /// Line of points drawn in the chart
    /// </summary>
    public class Series : ChartElement
    {
        private bool m_bEnabled = true;

        public Series()
        {
            Points = new DataPointCollection(this);
            BorderWidth = 1;
        }

        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; }
        public DataPointCollection Points { get; private set; }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; Changed(); }
        }
    }

    /// <summary>
    /// Points of a series
    /// </summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_cSeries;

        internal DataPointCollection(Series cSeries)
        {
            m_cSeries = cSeries;
        }

        /// <summary>
        /// Adds a point at x with the value y
        /// </summary>
        public void AddXY(double x, double y)
        {
            DataPoint cPoint = new DataPoint();
            cPoint.m_dXValue = x;
            cPoint.YValues = new double[] { y };
            Add(cPoint);
            m_cSeries.Changed();
        }
    }

    /// <summary>
    /// Point of a series
    /// </summary>
    public class DataPoint
    {
        internal double m_dXValue;

        public double[] YValues { get; internal set; }
    }

    /// <summary>
    /// Line chart of the first chart area, with its legend
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] s_aPalette = { Color.RoyalBlue, Color.OrangeRed, Color.LimeGreen, Color.Gold,
            Color.MediumOrchid, Color.Cyan, Color.Sienna, Color.HotPink, Color.Navy, Color.Olive };
        private Rectangle m_rPlot;
        private Rectangle m_rLegend;

        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }
        public SeriesCollection Series { get; private set; }

        private bool LegendShown
        {
            get { return Legends.Count > 0 && Legends[0].Enabled; }
        }

        private Series[] EnabledSeries
        {
            get { return Series.Where(cItem => cItem.Enabled).ToArray(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Finds the series drawn at a pixel of the chart
        /// </summary>
        /// <returns>Result whose Series is the top-most series drawn there, or null</returns>
        public HitTestResult HitTest(int x, int y)
        {
            DoLayout();
            HitTestResult cResult = new HitTestResult();
            foreach (Series cSeries in EnabledSeries)
            {
                using (GraphicsPath cPath = SeriesPath(cSeries))
                using (Pen cPen = new Pen(Color.Black, cSeries.BorderWidth + 6))
                {
                    if (cPath.IsOutlineVisible(x, y, cPen))
                    {
                        cResult.Series = cSeries;
                    }
                }
            }
            return cResult;
        }

        /// <summary>
        /// Places the plot area and the legend, and sets each axis' range to the enabled series' points
        /// </summary>
        internal void DoLayout()
        {
            Series[] aSeries = EnabledSeries;
            DataPoint[] aPoints = aSeries.SelectMany(cItem => cItem.Points).ToArray();
            double[] aX = aPoints.Select(cPoint => cPoint.m_dXValue).DefaultIfEmpty(0).ToArray();
            double[] aY = aPoints.Select(cPoint => cPoint.YValues[0]).DefaultIfEmpty(0).ToArray();
            m_rPlot = new Rectangle(70, 10, Math.Max(1, Width - (LegendShown ? 210 : 90)), Math.Max(1, Height - 70));
            m_rLegend = new Rectangle(m_rPlot.Right + 10, 10, 120, 20 * aSeries.Length + 10);
            ChartAreas[0].AxisX.SetRange(aX.Min(), aX.Max(), m_rPlot.Left, m_rPlot.Right);
            ChartAreas[0].AxisY.SetRange(Math.Min(0, aY.Min()), Math.Ceiling(aY.Max() / 10) * 10, m_rPlot.Bottom, m_rPlot.Top);
        }

        private GraphicsPath SeriesPath(Series cSeries)
        {
            Axis cAxisX = ChartAreas[0].AxisX;
            Axis cAxisY = ChartAreas[0].AxisY;
            PointF[] aPixels = cSeries.Points.Select(cPoint =>
                new PointF(cAxisX.ValueToPixel(cPoint.m_dXValue), cAxisY.ValueToPixel(cPoint.YValues[0]))).ToArray();
            GraphicsPath cPath = new GraphicsPath();
            if (aPixels.Length > 1)
            {
                cPath.AddCurve(aPixels);
            }
            else if (aPixels.Length == 1)
            {
                cPath.AddEllipse(aPixels[0].X - 2, aPixels[0].Y - 2, 4, 4);
            }
            return cPath;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DoLayout();
            Graphics g = e.Graphics;
            ChartArea cArea = ChartAreas[0];
            g.SmoothingMode = SmoothingMode.AntiAlias;
            StringFormat cCenter = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            using (SolidBrush cBack = new SolidBrush(cArea.BackColor))
            using (SolidBrush cText = new SolidBrush(ForeColor))
            using (Pen cAxisPen = new Pen(ForeColor))
            {
                g.FillRectangle(cBack, m_rPlot);
                g.DrawLine(cAxisPen, m_rPlot.Left, m_rPlot.Bottom, m_rPlot.Right, m_rPlot.Bottom);
                g.DrawLine(cAxisPen, m_rPlot.Left, m_rPlot.Top, m_rPlot.Left, m_rPlot.Bottom);
                for (int i = 0; i <= 4; i++)
                {
                    double dX = cArea.AxisX.m_dMin + i * (cArea.AxisX.m_dMax - cArea.AxisX.m_dMin) / 4;
                    double dY = cArea.AxisY.m_dMin + i * (cArea.AxisY.m_dMax - cArea.AxisY.m_dMin) / 4;
                    g.DrawString(dX.ToString("0.##"), Font, cText, cArea.AxisX.ValueToPixel(dX), m_rPlot.Bottom + 10, cCenter);
                    g.DrawString(dY.ToString("0.##"), Font, cText, m_rPlot.Left - 20, cArea.AxisY.ValueToPixel(dY), cCenter);
                }
                g.DrawString(cArea.AxisX.Title, cArea.AxisX.TitleFont ?? Font, cText, m_rPlot.Left + m_rPlot.Width / 2, m_rPlot.Bottom + 38, cCenter);
                g.TranslateTransform(15, m_rPlot.Top + m_rPlot.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(cArea.AxisY.Title, cArea.AxisY.TitleFont ?? Font, cText, 0, 0, cCenter);
                g.ResetTransform();

                bool bLegend = LegendShown;
                if (bLegend)
                {
                    using (SolidBrush cLegendBack = new SolidBrush(Legends[0].BackColor))
                    {
                        g.FillRectangle(cLegendBack, m_rLegend);
                    }
                }
                int iRow = 0;
                foreach (Series cSeries in EnabledSeries)
                {
                    using (Pen cPen = new Pen(s_aPalette[Series.IndexOf(cSeries) % s_aPalette.Length], cSeries.BorderWidth))
                    using (GraphicsPath cPath = SeriesPath(cSeries))
                    {
                        g.DrawPath(cPen, cPath);
                        if (bLegend)
                        {
                            int iY = m_rLegend.Top + 15 + 20 * iRow++;
                            g.DrawLine(cPen, m_rLegend.Left + 5, iY, m_rLegend.Left + 25, iY);
                            g.DrawString(cSeries.Name, Font, cText, m_rLegend.Left + 30, iY - 8);
                        }
                    }
                }
            }
        }
    }
}
