// Stand-in for the line style of the ThinkGeo map renderer, which no registry serves: only the
// members that this library, its example and its tests call.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ThinkGeo.MapSuite.Core
{
    public class SimpleCandidate
    {
    }

    public class LineStyle
    {
        public LineStyle()
        {
        }

        public LineStyle(GeoPen outerPen)
        {
            OuterPen = outerPen;
        }

        public LineStyle(GeoPen outerPen, GeoPen innerPen)
            : this(outerPen)
        {
            InnerPen = innerPen;
        }

        public LineStyle(GeoPen outerPen, GeoPen innerPen, GeoPen centerPen)
            : this(outerPen, innerPen)
        {
            CenterPen = centerPen;
        }

        public GeoPen OuterPen { get; set; }

        public GeoPen InnerPen { get; set; }

        public GeoPen CenterPen { get; set; }

        /// <summary>
        /// Feature columns that the layer must read for this style.
        /// </summary>
        public Collection<string> RequiredColumnNames { get; } = new Collection<string>();

        public void Draw(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            DrawCore(features, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        /// <summary>
        /// Draws each feature's line with the outer, then the inner, then the center pen, where set.
        /// </summary>
        protected virtual void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            foreach (Feature feature in features)
            {
                foreach (GeoPen pen in new[] { OuterPen, InnerPen, CenterPen })
                {
                    if (pen != null)
                        canvas.DrawLine(feature, pen, DrawingLevel.LevelOne);
                }
            }
        }
    }
}
