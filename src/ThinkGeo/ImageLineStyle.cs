using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ThinkGeo.MapSuite.Core;

namespace LANNOLOR.Amelia.SharedComponents.ThinkGeo
{
    /// <summary>
    /// A line style with an image.
    /// </summary>
    public class ImageLineStyle : LineStyle
    {
        #region Fields

        private Image _image;
        private GeoImage _geoImage;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                // The GeoImage is rebuilt each time Image is set, and drawing uses only that
                // converted copy. Later changes to the Image object show only after it is set
                // again.
                _geoImage = _image != null ? ImageToGeoImage(_image) : null;
            }
        }

        #endregion Properties

        #region Constructions

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLineStyle"/> class.
        /// </summary>
        public ImageLineStyle()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLineStyle"/> class.
        /// </summary>
        public ImageLineStyle(GeoPen outerPen)
            : base(outerPen)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLineStyle"/> class.
        /// </summary>
        public ImageLineStyle(GeoPen outerPen, GeoPen innerPen)
            : base(outerPen, innerPen)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLineStyle"/> class.
        /// </summary>
        public ImageLineStyle(GeoPen outerPen, GeoPen innerPen, GeoPen centerPen)
            : base(outerPen, innerPen, centerPen)
        {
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
                // Features whose shape is not a LineShape are skipped, outline included.
                if (lineShape != null)
                {
                    canvas.DrawLine(feature, OuterPen, DrawingLevel.LevelOne);

                    double middle_x;
                    double middle_y;

                    var vertices_Count = lineShape.Vertices.Count;
                    // With an even count the image sits halfway between the two middle vertices; 4
                    // vertices average indices 1 and 2. With an odd count it sits on the middle
                    // vertex; 5 vertices use index 2.
                    if (vertices_Count % 2 == 0)
                    {
                        var vert_index = vertices_Count / 2;
                        middle_x = (lineShape.Vertices[vert_index - 1].X + lineShape.Vertices[vert_index].X) / 2;
                        middle_y = (lineShape.Vertices[vert_index - 1].Y + lineShape.Vertices[vert_index].Y) / 2;
                    }
                    else
                    {
                        var vert_index = (vertices_Count + 1) / 2;
                        middle_x = lineShape.Vertices[vert_index - 1].X;
                        middle_y = lineShape.Vertices[vert_index - 1].Y;
                    }

                    // The rotation comes from the chord between the first and last vertex, not
                    // from the segment under the image.
                    double delta_x = lineShape.Vertices[0].X - lineShape.Vertices[vertices_Count - 1].X;
                    double delta_y = lineShape.Vertices[0].Y - lineShape.Vertices[vertices_Count - 1].Y;

                    double angle = 0;
                    // If delta_y is zero the slope stays 0 and the image is drawn unrotated. A
                    // vertical chord gets an infinite slope, so the image is turned 90 degrees.
                    if (delta_x != 0 && delta_y != 0)
                    {
                        angle = delta_y / delta_x;
                    }
                    else if (delta_y != 0)
                    {
                        angle = double.PositiveInfinity;
                    }

                    // Convert radians to degrees by multiplying radians by 180 divided by pi
                    var angleToRotate = (float)(Math.Atan(angle) * 180 / Math.PI);

                    // Atan of the slope lies between -90 and 90 degrees, so a line and its reverse
                    // get the same rotation. A slope of 1 gives 45.
                    if (Image != null)
                        canvas.DrawWorldImageWithoutScaling(_geoImage, middle_x, middle_y, DrawingLevel.LevelOne, 0, 0, angleToRotate);
                }
            }
        }

        private GeoImage ImageToGeoImage(Image image)
        {
            var imageStream = new MemoryStream();
            // The image is re-encoded as BMP into memory so the GeoImage can be built from a
            // stream.
            image.Save(imageStream, ImageFormat.Bmp);
            return new GeoImage(imageStream);
        }
    }
}
