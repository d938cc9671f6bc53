/*
 * Checks the chart and tab user controls directly, with no form shown. The chart tests add, name,
 * sample, export and clear series through ChartControlDX. They read the results back from its
 * Chart.Series list, whose points are (x, y) tuples. The tab tests move one page through each
 * TabPageState in turn on a TabControlDX, so each step also checks that colour flags left by the
 * step before are cleared. They then check state lookup and the header layout properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraTab;
using LANNOLOR.Amelia.SharedComponents.UserControls;
using Xunit;

namespace SharedComponents.Tests
{
    public class UserControlTests
    {
        [Fact]
        public void ChartAddsNamedSeriesClearsAndExportsAPng()
        {
            var chart = new ChartControlDX();
            chart.AddSeriesFromData(new List<Tuple<double, double>> { Tuple.Create(1.0, 2.0), Tuple.Create(3.0, 4.0) });
            // A series given a name keeps that name.
            chart.AddSeriesFromData(new List<Tuple<DateTime, double>> { Tuple.Create(new DateTime(2020, 5, 1), 7.0) }, "Flow");
            // Unnamed series are numbered by position, so the third is Series3 even though the
            // second was named.
            chart.AddSeriesFromData(new List<Tuple<DateTime, double>> { Tuple.Create(new DateTime(2020, 5, 2), 8.0) });

            Assert.Equal(new[] { "Series1", "Flow", "Series3" }, chart.Chart.Series.Select(s => s.Name));
            // Points are stored as Tuple<object, double>, so the double x value is compared boxed.
            Assert.Equal(Tuple.Create<object, double>(3.0, 4.0), chart.Chart.Series[0].Points[1]);

            string path = chart.WriteToTempFile();
            // The PNG is written directly into the temp folder, which is why the test deletes it
            // afterwards.
            Assert.Equal(Path.GetTempPath(), Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
            // The image is disposed before File.Delete, since Image.FromFile keeps the file locked
            // while it is open.
            using (var image = Image.FromFile(path))
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
            File.Delete(path);

            chart.ClearSeries();
            Assert.Empty(chart.Chart.Series);
        }

        [Fact]
        public void ChartSamplesHaveTwentyPointsInRange()
        {
            var chart = new ChartControlDX();
            // Each sample call adds one series, so index 0 holds the double-x sample and index 1
            // the date sample.
            chart.AddSampleDateDouble();
            chart.AddSampleDateDateTime();

            var doubles = chart.Chart.Series[0].Points;
            var dates = chart.Chart.Series[1].Points;
            Assert.Equal(20, doubles.Count);
            Assert.Equal(20, dates.Count);
            Assert.All(doubles.Concat(dates), p => Assert.InRange(p.Item2, 0, 99.999999));
            // Sample dates fall between 1 January of the current year and today.
            Assert.All(dates, p => Assert.InRange((DateTime)p.Item1, new DateTime(DateTime.Now.Year, 1, 1), DateTime.Today));
        }

        [Fact]
        public void TabStatesSetHeaderColoursEnablingAndVisibility()
        {
            var tabs = new TabControlDX();
            Assert.Equal(Color.ForestGreen, tabs.ColorValid);
            Assert.Equal(Color.OrangeRed, tabs.ColorInvalid);
            var page = new XtraTabPage();
            tabs.TabPages.Add(page);

            // Invalid colours the inactive header background and the active header text.
            tabs.SetTabPageState(page, TabControlDX.TabPageState.Invalid);
            Assert.Equal(Color.OrangeRed, page.Appearance.Header.BackColor);
            Assert.True(page.Appearance.Header.Options.UseBackColor);
            Assert.False(page.Appearance.Header.Options.UseForeColor);
            Assert.Equal(Color.OrangeRed, page.Appearance.HeaderActive.ForeColor);
            Assert.True(page.Appearance.HeaderActive.Options.UseForeColor);

            // Disabled turns the page off and clears both colour flags that Invalid set.
            tabs.SetTabPageState(page, TabControlDX.TabPageState.Disabled);
            Assert.False(page.PageEnabled);
            Assert.False(page.Appearance.Header.Options.UseBackColor);
            Assert.False(page.Appearance.HeaderActive.Options.UseForeColor);

            // Invisible hides the page and also leaves it disabled.
            tabs.SetTabPageState(page, TabControlDX.TabPageState.Invisible);
            Assert.False(page.PageVisible);
            Assert.False(page.PageEnabled);

            // Valid re-enables and shows the page and colours the text, not the background, of
            // both headers.
            tabs.SetTabPageState(page, TabControlDX.TabPageState.Valid);
            Assert.True(page.PageEnabled && page.PageVisible);
            Assert.Equal(Color.ForestGreen, page.Appearance.Header.ForeColor);
            Assert.Equal(Color.ForestGreen, page.Appearance.HeaderActive.ForeColor);
            Assert.True(page.Appearance.Header.Options.UseForeColor);
            Assert.False(page.Appearance.Header.Options.UseBackColor);
        }

        [Fact]
        public void PagesWithoutStateAreUndefinedUntilPainted()
        {
            var tabs = new TabControlDX();
            var page = new XtraTabPage();
            tabs.TabPages.Add(page);
            // A page whose state was never set reads as Undefined.
            Assert.Equal(TabControlDX.TabPageState.Undefined, tabs.GetTabPageState(page));

            // Setting the state of another page, even one never added to the control, makes the
            // first page read as Valid.
            tabs.SetTabPageState(new XtraTabPage(), TabControlDX.TabPageState.Disabled);
            Assert.Equal(TabControlDX.TabPageState.Valid, tabs.GetTabPageState(page));
        }

        [Fact]
        public void LayoutPropertiesUseTheBaseHeaderSettings()
        {
            var tabs = new TabControlDX();
            Assert.Equal(TabOrientation.Horizontal, tabs.HeaderOrientation);
            // TabHeaderLocation and HeaderOrientation are read back through the base
            // HeaderLocation and TabOrientation, so they share the same settings.
            tabs.TabHeaderLocation = TabHeaderLocation.Left;
            tabs.HeaderOrientation = TabOrientation.Vertical;
            Assert.Equal(TabHeaderLocation.Left, tabs.HeaderLocation);
            Assert.Equal(TabOrientation.Vertical, tabs.TabOrientation);
        }
    }
}
