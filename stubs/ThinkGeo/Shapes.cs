// Stand-in for the shapes of the ThinkGeo map renderer, which no registry serves: only the
// members that this library, its example and its tests call.
using System.Collections.ObjectModel;

namespace ThinkGeo.MapSuite.Core
{
    public struct Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    public abstract class BaseShape
    {
    }

    public class LineShape : BaseShape
    {
        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();
    }

    public class PointShape : BaseShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    /// <summary>
    /// World rectangle; y grows upwards, so the upper left corner has the larger y.
    /// </summary>
    public class RectangleShape : BaseShape
    {
        public RectangleShape(double upperLeftX, double upperLeftY, double lowerRightX, double lowerRightY)
        {
            UpperLeftPoint = new PointShape(upperLeftX, upperLeftY);
            LowerRightPoint = new PointShape(lowerRightX, lowerRightY);
        }

        public PointShape UpperLeftPoint { get; }

        public PointShape LowerRightPoint { get; }

        public double Width
        {
            get { return LowerRightPoint.X - UpperLeftPoint.X; }
        }

        public double Height
        {
            get { return UpperLeftPoint.Y - LowerRightPoint.Y; }
        }
    }

    public class Feature
    {
        private readonly BaseShape _shape;

        public Feature(BaseShape shape)
        {
            _shape = shape;
        }

        public BaseShape GetShape()
        {
            return _shape;
        }
    }
}
