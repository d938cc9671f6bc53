using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraCharts;

namespace LANNOLOR.Amelia.SharedComponents.UserControls
{
    /// <summary>
    /// User control to display a chart.
    /// </summary>
    public partial class ChartControlDX : UserControl
    {
        /// <summary>
        /// Sample values are uniform in [_min, _min + _max), that is 0 up to but not including 100.
        /// </summary>
        private const double _min = 0;
        private const double _max = 100;
        private readonly Random _random = new Random();

        /// <summary>
        /// Constructor that initialized a new instance of the <see cref="ChartControlDX"/> class.
        /// </summary>
        public ChartControlDX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the <see cref="DevExpress.XtraCharts.ChartControl"/>.
        /// </summary>
        /// <value>
        /// The <see cref="DevExpress.XtraCharts.ChartControl"/>.
        /// </value>
        public ChartControl Chart { get { return chartControl; } }

        /// <summary>
        /// Clears the series.
        /// </summary>
        public void ClearSeries()
        {
            chartControl.Series.Clear();
        }

        /// <summary>
        /// Adds a sample data as both X and Y values of type double to the chart.
        /// </summary>
        public void AddSampleDateDouble()
        {
            var list = new List<Tuple<double, double>>();
            for (int i = 0; i < 20; i++)
            {
                // 20 random points, with X and Y drawn independently.
                list.Add(new Tuple<double, double>(_random.NextDouble() * _max + _min, _random.NextDouble()*_max + _min));
            }

            AddSeriesFromData(list);
        }

        /// <summary>
        /// Adds the sample date Y value are doubles and X value are DateTime.
        /// </summary>
        public void AddSampleDateDateTime()
        {
            var start = new DateTime(DateTime.Now.Year, 1, 1);
            // Dates fall from 1 January of the current year up to the day before today. On 1
            // January the range is 0 and Random.Next(0) returns 0, so every point lands on that
            // day.
            int range = (DateTime.Now - start).Days;
            var list = new List<Tuple<DateTime, double>>();
            for (int i = 0; i < 20; i++)
            {
                DateTime randomDay = start.AddDays(_random.Next(range));
                list.Add(new Tuple<DateTime, double>(randomDay, _random.NextDouble() * _max + _min));
            }

            AddSeriesFromData(list);
        }

        /// <summary>
        /// Adds a series containing data in specified list of values specified by <paramref name="list"/>.
        /// <para>Both X and Y values are of type double</para>
        /// </summary>
        /// <param name="list">The list containing tuples of doubles X and Y.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "DevExpress method converts to a nullable")]
        public void AddSeriesFromData(IList<Tuple<double, double>> list, string name = null)
        {
            // Without a name the series is numbered from the current count, e.g. "Series3" when
            // two exist. After removals a generated name can repeat.
            var series = new Series { View = new PointSeriesView(), Name = name ?? string.Format("Series{0}", chartControl.Series.Count + 1) };
            var bindingSource = new BindingSource { DataSource = list };
            // Binds the tuple properties by name: Item1 is the argument and Item2 the single
            // value.
            series.BindToData(bindingSource, "Item1", new[] { "Item2" });

            chartControl.Series.Add(series);
        }

        /// <summary>
        /// Adds a series containing data in specified list of values specified by <paramref name="list"/>.
        /// <para>Y values are of type double and X values are of type DateTime</para>
        /// </summary>
        /// <param name="list">The list containing tuples of DateTime and Y.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "DevExpress method converts to a nullable")]
        public void AddSeriesFromData(IList<Tuple<DateTime, double>> list, string name = null)
        {
            var series = new Series { View = new PointSeriesView(), Name = name ?? string.Format("Series{0}", chartControl.Series.Count + 1) };
            var bindingSource = new BindingSource { DataSource = list };
            series.BindToData(bindingSource, "Item1", new[] { "Item2" });

            chartControl.Series.Add(series);
        }

        /// <summary>
        /// Saves the diagram view as a png in the temp folder and returns the path to the created png.
        /// </summary>
        /// <returns>Path to the temporary file.</returns>
        public string WriteToTempFile()
        {
            // Each call writes a new GUID-named file to the user temp folder. Nothing here deletes
            // it, so the caller owns the file.
            string tempImagePath = Path.GetTempPath() + Guid.NewGuid().ToString("N") + ".png";
            chartControl.ExportToImage(tempImagePath, ImageFormat.Png);

            return tempImagePath;
        }
    }
}
