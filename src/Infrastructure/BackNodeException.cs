using System;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Exceptions
{
    /// <summary>
    /// Thrown when a back node operation is refused
    /// </summary>
    public class BackNodeException : Exception
    {
        public BackNodeException(string message)
            : base(message)
        {
        }
    }
}
