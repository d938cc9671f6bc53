// Stand-in for the drawing canvas of the ThinkGeo map renderer, which no registry serves: only
// the members that this library, its example and its tests call, drawing with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public enum DrawingLevel
    {
        LevelOne
    }

    public class GeoPen
    {
        public GeoPen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; }

        public float Width { get; }
    }

    public class GeoImage
    {
        /// <summary>
        /// Reads the image from the start of the stream.
        /// </summary>
        public GeoImage(Stream stream)
        {
            stream.Position = 0;
            Image = new Bitmap(stream);
        }

        internal Bitmap Image { get; }
    }

    public abstract class GeoCanvas
    {
        public RectangleShape CurrentWorldExtent { get; protected set; }

        public void DrawLine(Feature feature, GeoPen pen, DrawingLevel drawingLevel)
        {
            DrawLine(feature.GetShape(), pen, drawingLevel);
        }

        public abstract void DrawLine(BaseShape shape, GeoPen pen, DrawingLevel drawingLevel);

        public abstract void DrawWorldImageWithoutScaling(GeoImage image, double centerXInWorld, double centerYInWorld, DrawingLevel drawingLevel, float xOffsetInScreen, float yOffsetInScreen, float rotateAngle);
    }

    /// <summary>
    /// Draws on a bitmap that shows the world extent given to BeginDrawing.
    /// </summary>
    public class GdiPlusGeoCanvas : GeoCanvas
    {
        private Bitmap _bitmap;
        private Graphics _graphics;

        public void BeginDrawing(Bitmap bitmap, RectangleShape worldExtent)
        {
            _bitmap = bitmap;
            _graphics = Graphics.FromImage(bitmap);
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            CurrentWorldExtent = worldExtent;
        }

        public void EndDrawing()
        {
            _graphics.Dispose();
            _graphics = null;
        }

        public override void DrawLine(BaseShape shape, GeoPen pen, DrawingLevel drawingLevel)
        {
            if (pen == null)
                return;
            using (var gdiPen = new Pen(pen.Color, pen.Width))
            {
                _graphics.DrawLines(gdiPen, ((LineShape)shape).Vertices.Select(v => ToScreen(v.X, v.Y)).ToArray());
            }
        }

        /// <summary>
        /// Draws the image at its own size, centred on the point and turned counter-clockwise by the angle in degrees.
        /// </summary>
        public override void DrawWorldImageWithoutScaling(GeoImage image, double centerXInWorld, double centerYInWorld, DrawingLevel drawingLevel, float xOffsetInScreen, float yOffsetInScreen, float rotateAngle)
        {
            PointF center = ToScreen(centerXInWorld, centerYInWorld);
            _graphics.TranslateTransform(center.X + xOffsetInScreen, center.Y + yOffsetInScreen);
            _graphics.RotateTransform(-rotateAngle);
            _graphics.DrawImage(image.Image, -image.Image.Width / 2f, -image.Image.Height / 2f, image.Image.Width, image.Image.Height);
            _graphics.ResetTransform();
        }

        private PointF ToScreen(double x, double y)
        {
            RectangleShape extent = CurrentWorldExtent;
            return new PointF((float)((x - extent.UpperLeftPoint.X) / extent.Width * _bitmap.Width),
                (float)((extent.UpperLeftPoint.Y - y) / extent.Height * _bitmap.Height));
        }
    }
}
