using ThinkGeo.MapSuite.Core;

namespace LANNOLOR.Amelia.SharedComponents.ThinkGeo
{
    /// <summary>
    /// Utility class with static methods.
    /// </summary>
    public static class ThinkGeoUtility
    {
        /// <summary>
        /// Gets the valid extent with non zero width and height.
        /// </summary>
        /// <param name="extent">The extent.</param>
        /// <returns></returns>
        public static RectangleShape GetValidExtent(RectangleShape extent)
        {
            // An extent thinner than 1e-8 in either direction, such as a single point, grows by
            // 0.1 on every side. A point at (5, 7) becomes (4.9, 7.1)-(5.1, 6.9). Otherwise the
            // same instance is returned.
            if (extent.Width < 1e-8 || extent.Height < 1e-8)
            {
                double x = extent.UpperLeftPoint.X;
                double y = extent.UpperLeftPoint.Y;

                double x1 = extent.LowerRightPoint.X;
                double y1 = extent.LowerRightPoint.Y;

                return new RectangleShape(x - 0.1, y + 0.1, x1 + 0.1, y1 - 0.1);
            }

            return extent;
        }
    }
}
