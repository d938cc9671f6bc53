/*
 * Exercises the ThinkGeo line styles and the extent helper by drawing features onto a recording
 * canvas and checking what was drawn. Line builds a feature from flat x,y pairs. Draw runs a style
 * over the features against a fresh RecordingCanvas. The tests then read the canvas lists, whose
 * entries follow draw order. AssertVertices compares a recorded line with expected coordinates to
 * six decimal places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LANNOLOR.Amelia.SharedComponents.ThinkGeo;
using ThinkGeo.MapSuite.Core;
using Xunit;

namespace SharedComponents.Tests
{
    public class ThinkGeoTests
    {
        /// <summary>
        /// Records what a style draws, over an extent 1500 wide.
        /// </summary>
        private class RecordingCanvas : GeoCanvas
        {
            /// <summary>
            /// Lines and Pens are appended together, so index i in each comes from the same
            /// DrawLine call.
            /// </summary>
            public readonly List<LineShape> Lines = new List<LineShape>();
            public readonly List<GeoPen> Pens = new List<GeoPen>();
            /// <summary>
            /// Each entry is {centre x, centre y, rotate angle} for one image draw.
            /// </summary>
            public readonly List<double[]> Images = new List<double[]>();

            public RecordingCanvas()
            {
                // Upper-left (0,1500) and lower-right (1500,0), so every test draws against the
                // same square world extent.
                CurrentWorldExtent = new RectangleShape(0, 1500, 1500, 0);
            }

            public override void DrawLine(BaseShape shape, GeoPen pen, DrawingLevel drawingLevel)
            {
                // A shape that is not a LineShape is recorded as null and still counts toward
                // Lines.
                Lines.Add(shape as LineShape);
                Pens.Add(pen);
            }

            public override void DrawWorldImageWithoutScaling(GeoImage image, double centerXInWorld, double centerYInWorld, DrawingLevel drawingLevel, float xOffsetInScreen, float yOffsetInScreen, float rotateAngle)
            {
                Images.Add(new[] { centerXInWorld, centerYInWorld, rotateAngle });
            }
        }

        /// <summary>
        /// Coordinates come as x,y pairs, so Line(0, 0, 10, 0) is a two-vertex line and the
        /// argument count must be even.
        /// </summary>
        private static Feature Line(params double[] xy)
        {
            var line = new LineShape();
            for (int i = 0; i < xy.Length; i += 2)
                line.Vertices.Add(new Vertex(xy[i], xy[i + 1]));
            return new Feature(line);
        }

        private static RecordingCanvas Draw(LineStyle style, params Feature[] features)
        {
            var canvas = new RecordingCanvas();
            style.Draw(features, canvas, null, null);
            return canvas;
        }

        private static void AssertVertices(LineShape line, params double[] xy)
        {
            // The count is checked first so the loop below never reads a vertex that is not there.
            Assert.Equal(xy.Length / 2, line.Vertices.Count);
            for (int i = 0; i < xy.Length; i += 2)
            {
                Assert.Equal(xy[i], line.Vertices[i / 2].X, 6);
                Assert.Equal(xy[i + 1], line.Vertices[i / 2].Y, 6);
            }
        }

        [Fact]
        public void ArrowLineStyleDrawsAnArrowAtTheHead()
        {
            var pen = new GeoPen(Color.Blue, 2);
            var feature = Line(0, 0, 1000, 0);
            var canvas = Draw(new ArrowLineStyle(pen), feature);

            // The first draw is the feature's own line instance and the second is the arrow head.
            Assert.Same(feature.GetShape(), canvas.Lines[0]);
            // The arrow head is a three-vertex polyline: one leg 92.3 back and 38.3 to the right
            // of travel, the tip at the last vertex (1000,0), then the mirrored leg.
            AssertVertices(canvas.Lines[1], 907.7, -38.3, 1000, 0, 907.7, 38.3);
            Assert.All(canvas.Pens, p => Assert.Same(pen, p));
        }

        [Fact]
        public void ArrowLineStyleAtTheMiddlePointsAlongTheMiddleVertex()
        {
            var style = new ArrowLineStyle { ArrowHeadLocation = ArrowLineStyle.ArrowHeadLocationType.MiddleVertex };
            // Five vertices make (0,200) the middle one, and the legs sit back towards (0,100), so
            // the head points along the incoming vertical segment, not the outgoing horizontal
            // one.
            var canvas = Draw(style, Line(0, 0, 0, 100, 0, 200, 50, 200, 100, 200));
            AssertVertices(canvas.Lines[1], 38.3, 107.7, 0, 200, -38.3, 107.7);
        }

        [Fact]
        public void ArrowLineStyleDrawsLinesOnlyWithoutDirectionOrWhenTurnedOff()
        {
            // A zero-length line has no direction, so only the line itself is drawn.
            Assert.Single(Draw(new ArrowLineStyle(), Line(5, 5, 5, 5)).Lines);
            // With DrawArrow off, each of the two features draws just its line.
            Assert.Equal(2, Draw(new ArrowLineStyle { DrawArrow = false }, Line(0, 0, 1, 1), Line(1, 1, 2, 3)).Lines.Count);
            // A feature that is not a single line keeps its outline and gets no arrow.
            Assert.Single(Draw(new ArrowLineStyle(), new Feature(new PointShape(1, 1))).Lines);
        }

        [Fact]
        public void FlowDirectionColumnIsRequiredOnce()
        {
            var style = new ArrowLineStyle { FlowDirectionColumn = "Direction" };
            // Setting the same name again must not add a second entry.
            style.FlowDirectionColumn = "Direction";
            Assert.Equal(new[] { "Direction" }, style.RequiredColumnNames);
        }

        [Fact]
        public void ImageLineStyleDrawsTheImageAtTheMiddleTurnedAlongTheLine()
        {
            var style = new ImageLineStyle(new GeoPen(Color.Red, 1)) { Image = new Bitmap(4, 4) };
            // Three features: a three-vertex line, a four-vertex line and a point.
            var canvas = Draw(style, Line(0, 0, 10, 10, 20, 20), Line(0, 0, 10, 10, 20, 10, 0, 30), new Feature(new PointShape(1, 1)));

            // The point draws no line.
            Assert.Equal(2, canvas.Lines.Count);
            // With three vertices the image sits on the middle vertex (10,10) and is turned 45 for
            // the diagonal; rounding absorbs floating-point error in the centre and angle.
            Assert.Equal(new double[] { 10, 10, 45 }, canvas.Images[0].Select(v => Math.Round(v, 4)));
            // With four vertices it sits halfway along the middle segment (10,10)-(20,10), at
            // (15,10), and that horizontal left-to-right run gives an angle of 90.
            Assert.Equal(new double[] { 15, 10, 90 }, canvas.Images[1]);
            // Only the two lines get an image.
            Assert.Equal(2, canvas.Images.Count);
        }

        [Fact]
        public void ImageLineStyleWithoutImageDrawsTheLineOnly()
        {
            var canvas = Draw(new ImageLineStyle(), Line(0, 0, 10, 10));
            Assert.Single(canvas.Lines);
            Assert.Empty(canvas.Images);
        }

        [Fact]
        public void ValidExtentGrowsAPointAndKeepsARealExtent()
        {
            // A zero-size extent at (5,7) is widened by 0.1 on each side.
            RectangleShape grown = ThinkGeoUtility.GetValidExtent(new RectangleShape(5, 7, 5, 7));
            Assert.Equal(4.9, grown.UpperLeftPoint.X, 9);
            Assert.Equal(7.1, grown.UpperLeftPoint.Y, 9);
            Assert.Equal(5.1, grown.LowerRightPoint.X, 9);
            Assert.Equal(6.9, grown.LowerRightPoint.Y, 9);

            var extent = new RectangleShape(0, 10, 20, 0);
            // An extent that already has area comes back as the same instance, not as a copy.
            Assert.Same(extent, ThinkGeoUtility.GetValidExtent(extent));
        }
    }
}
