using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace LANNOLOR.Amelia.SharedComponents.ThinkGeo
{
    /// <summary>
    /// A line style with arrow.
    /// </summary>
    public class ArrowLineStyle : LineStyle
    {
        #region Enums

        /// <summary>
        /// Location of the first vertex of an arrow along a line.
        /// </summary>
        public enum ArrowHeadLocationType
        {
            /// <summary>
            /// Head vertex of the line
            /// </summary>
            HeadVertex,

            /// <summary>
            /// Middle vertex of the line
            /// </summary>
            MiddleVertex
        }

        #endregion Enums

        #region Fields

        /// <summary>
        /// Only the FlowDirectionColumn property uses this field.
        /// </summary>
        private string _flowDirectionColumn;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the arrow head location type
        /// </summary>
        /// <value>The arrow head location type.</value>
        public ArrowHeadLocationType ArrowHeadLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [draw arrow].
        /// </summary>
        /// <value><c>true</c> if [draw arrow]; otherwise, <c>false</c>.</value>
        public bool DrawArrow { get; set; }

        /// <summary>
        /// Gets or sets the name of a feature column that keeps the flow direction information.
        /// The flow direction column must exist in the FeatureLayer.
        /// </summary>
        /// <value>The name of the feature column keeps the flow direction information.</value>
        public string FlowDirectionColumn
        {
            get { return _flowDirectionColumn; }
            set
            {
                _flowDirectionColumn = value;
                // Listing the name in RequiredColumnNames asks for that column with the features
                // drawn by this style. The check stops a repeated set from adding it twice.
                // Setting a different name leaves the earlier one in the list.
                if (!RequiredColumnNames.Contains(value))
                    RequiredColumnNames.Add(value);
            }
        }

        #endregion Properties

        #region Constructions

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowLineStyle"/> class.
        /// </summary>
        public ArrowLineStyle()
            : base()
        {
            // Every constructor sets the same defaults: arrows on, with the tip at the last
            // vertex.
            DrawArrow = true;
            ArrowHeadLocation = ArrowHeadLocationType.HeadVertex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowLineStyle"/> class.
        /// </summary>
        public ArrowLineStyle(GeoPen outerPen)
            : base(outerPen)
        {
            DrawArrow = true;
            ArrowHeadLocation = ArrowHeadLocationType.HeadVertex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowLineStyle"/> class.
        /// </summary>
        public ArrowLineStyle(GeoPen outerPen, GeoPen innerPen)
            : base(outerPen, innerPen)
        {
            DrawArrow = true;
            ArrowHeadLocation = ArrowHeadLocationType.HeadVertex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowLineStyle"/> class.
        /// </summary>
        public ArrowLineStyle(GeoPen outerPen, GeoPen innerPen, GeoPen centerPen)
            : base(outerPen, innerPen, centerPen)
        {
            DrawArrow = true;
            ArrowHeadLocation = ArrowHeadLocationType.HeadVertex;
        }

        #endregion Constructions

        /// <summary>
        /// Draws the specified features.
        /// </summary>
        /// <param name="features">The features.</param>
        /// <param name="canvas">The canvas.</param>
        /// <param name="labelsInThisLayer">The labels in this layer.</param>
        /// <param name="labelsInAllLayers">The labels in all layers.</param>
        protected override void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            foreach (Feature feature in features)
            {
                LineShape lineShape = feature.GetShape() as LineShape;
                // The line is drawn with the outer pen first. The arrow comes afterwards at the
                // same drawing level, so it lies on top.
                canvas.DrawLine(feature, OuterPen, DrawingLevel.LevelOne);
                
                // If needed, draw the flow arrows here. Only a single line gets an arrow.
                if (DrawArrow && lineShape != null)
                {
                    bool direction = true;

                    // By default the tip is the last vertex and the arrow opens back toward the
                    // vertex before it.
                    var firstVertIndex = lineShape.Vertices.Count - 1;
                    var secondVertIndex = firstVertIndex - 1;

                    if (ArrowHeadLocation == ArrowHeadLocationType.HeadVertex)
                    {
                        firstVertIndex = direction ? lineShape.Vertices.Count - 1 : 0;
                        secondVertIndex = direction ? firstVertIndex - 1 : 0;
                    }
                    else if (ArrowHeadLocation == ArrowHeadLocationType.MiddleVertex)
                    {
                        // The tip is vertex Count/2 and the tail is the vertex before it. Both 5
                        // and 4 vertices give tip 2 and tail 1.
                        firstVertIndex = direction ? lineShape.Vertices.Count / 2 : (lineShape.Vertices.Count + 1) / 2 - 1;
                        secondVertIndex = direction ? firstVertIndex - 1 : firstVertIndex + 1;
                    }

                    if (firstVertIndex == secondVertIndex)
                        continue;

                    double x = lineShape.Vertices[firstVertIndex].X;
                    double y = lineShape.Vertices[firstVertIndex].Y;
                    double x1 = lineShape.Vertices[secondVertIndex].X;
                    double y1 = lineShape.Vertices[secondVertIndex].Y;

                    double vx = x1 - x;    // x component of unit vector
                    double vy = y1 - y;    // y ---''---

                    double len = Math.Sqrt(vx * vx + vy * vy);

                    // Coincident vertices give no direction. Skipping here avoids dividing by zero
                    // when normalising.
                    if (len == 0)
                        continue;

                    // (vx, vy) becomes a unit vector pointing from the tip back along the line.
                    vx /= len;
                    vy /= len;

                    // (ux, uy) is that vector turned a quarter turn, perpendicular to the line,
                    // and spreads the two barbs apart.
                    double ux = -vy;
                    double uy = vx;

                    const double cosin = 92.3 / 100;
                    const double sinus = 38.3 / 100;

                    // The arrow size follows the visible map width, so the arrow keeps its screen
                    // size at any zoom. A 1500-unit wide extent gives 100.
                    double arrowSize = canvas.CurrentWorldExtent.Width / 15;

                    // Each barb ends xs1 back along the line and xs2 to the side. With arrowSize
                    // 100 these are 92.3 and 38.3.
                    double xs1 = arrowSize * cosin;
                    double xs2 = arrowSize * sinus;

                    LineShape arrow = new LineShape();
                    // Barb end, tip, other barb end: an open V drawn as one polyline with its
                    // point on the vertex.
                    arrow.Vertices.Add(new Vertex(x + xs1 * vx + xs2 * ux, y + xs1 * vy + xs2 * uy));
                    arrow.Vertices.Add(new Vertex(x, y));
                    arrow.Vertices.Add(new Vertex(x + xs1 * vx - xs2 * ux, y + xs1 * vy - xs2 * uy));

                    canvas.DrawLine(arrow, OuterPen, DrawingLevel.LevelOne);
                }
            }
        }
    }
}
