using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.SharedComponents.BackNode;
using LANNOLOR.Amelia.SharedComponents.ThinkGeo;
using LANNOLOR.Amelia.SharedComponents.UserControls;
using ThinkGeo.MapSuite.Core;

namespace SharedComponents.Example
{
    /// <summary>
    /// Calls each part of the library once, as a screen of the application would.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            EditList();
            DrawMap();
            ShowWindow();
        }

        private static void EditList()
        {
            var list = new ListBackNodeBase<BackNodeBase>(null) { NodeSectionName = "Pipe" };
            list.SubNodeChangedHandler += (sender, e) => Console.WriteLine("{0} at {1}", e.Action, e.Index);
            foreach (string title in new[] { "Inlet", "Main", "Outlet" })
                list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { new BackNodeBase(list) { TreeNodeTitle = title } });
            list.UpdateListBackNode(2, ListNodeChangedAction.MoveUp, null);
            list.UpdateListBackNode(0, ListNodeChangedAction.Rename, new object[] { "Source" });
            list.UpdateListBackNode(1, ListNodeChangedAction.Delete, null);
            for (int i = 0; i < list.GetSubNodeCount(); i++)
                Console.WriteLine("{0}: {1}", list.GetSubNode(i).NodeSectionName, list.GetSubNode(i).TreeNodeTitle);
        }

        private static Feature[] Line(params double[] xy)
        {
            var line = new LineShape();
            for (int i = 0; i < xy.Length; i += 2)
                line.Vertices.Add(new Vertex(xy[i], xy[i + 1]));
            return new[] { new Feature(line) };
        }

        private static void DrawMap()
        {
            var bitmap = new Bitmap(600, 400);
            var canvas = new GdiPlusGeoCanvas();
            canvas.BeginDrawing(bitmap, ThinkGeoUtility.GetValidExtent(new RectangleShape(0, 100, 150, 0)));
            new ArrowLineStyle(new GeoPen(Color.Blue, 2)).Draw(Line(10, 80, 60, 90, 110, 70), canvas, null, null);
            new ArrowLineStyle(new GeoPen(Color.Green, 2)) { ArrowHeadLocation = ArrowLineStyle.ArrowHeadLocationType.MiddleVertex }
                .Draw(Line(10, 50, 50, 55, 90, 45, 140, 50), canvas, null, null);
            var arrowImage = new Bitmap(30, 16);
            using (Graphics graphics = Graphics.FromImage(arrowImage))
            {
                graphics.Clear(Color.White);
                graphics.FillPolygon(Brushes.Red, new[] { new Point(0, 0), new Point(30, 8), new Point(0, 16) });
            }
            new ImageLineStyle(new GeoPen(Color.Gray, 3)) { Image = arrowImage }.Draw(Line(10, 10, 70, 30, 140, 40), canvas, null, null);
            canvas.EndDrawing();

            string path = Path.Combine(Path.GetTempPath(), "SharedComponentsMap.png");
            bitmap.Save(path, ImageFormat.Png);
            Console.WriteLine("Map: " + path);
        }

        private static void ShowWindow()
        {
            var chart = new ChartControlDX { Dock = DockStyle.Fill };
            chart.AddSampleDateDouble();
            chart.AddSampleDateDateTime();

            var tabs = new TabControlDX { Dock = DockStyle.Fill };
            var pages = new[] { "Chart", "Invalid", "Disabled", "Invisible" }.Select(text => new XtraTabPage { Text = text }).ToArray();
            foreach (XtraTabPage page in pages)
                tabs.TabPages.Add(page);
            pages[0].Controls.Add(chart);
            tabs.SetTabPageState(pages[1], TabControlDX.TabPageState.Invalid);
            tabs.SetTabPageState(pages[2], TabControlDX.TabPageState.Disabled);
            tabs.SetTabPageState(pages[3], TabControlDX.TabPageState.Invisible);

            var form = new Form { Text = "Shared components", Size = new Size(700, 450) };
            form.Controls.Add(tabs);
            form.Shown += (sender, e) => Console.WriteLine("Chart: " + chart.WriteToTempFile());
            Application.Run(form);
        }
    }
}
