#region Namespace imports

using System;

#endregion

namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// Class containing static helper methods for unittestet.
    /// </summary>
    public class UnitTestHelper
    {
        /// <summary>
        /// Gets a temporary directory used for testing output.
        /// </summary>
        public static string TempDirectory 
        {
            get
            {
                // The path climbs four folders above the running base directory, so it reaches
                // TestData only from that output layout. The folder is created on first access.
                string tempDir = AppDomain.CurrentDomain.BaseDirectory + @"\..\..\..\..\TestData\temp\";
                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }
                return tempDir;
            }
        }

        /// <summary>
        /// Gets the data directory used for test data.
        /// </summary>
        public static string DataDirectory 
        { 
            get 
            { 
                // Uses the same relative layout as TempDirectory, but the folder is not created if
                // missing.
                return AppDomain.CurrentDomain.BaseDirectory + @"\..\..\..\..\TestData\";
            }
        }
    }
}
