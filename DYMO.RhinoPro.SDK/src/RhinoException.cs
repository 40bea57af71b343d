using System;

namespace DYMO.RhinoPro.SDK
{
    /// <summary>
    /// Represent any exception generic to the Rhino SDK.
    /// </summary>
    public class RhinoException : Exception

    {
        #region [Constructors]

        /// <summary>
        /// Initializes an instance of a <see cref="RhinoException"/>.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public RhinoException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes an instance of a <see cref="RhinoException"/>.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public RhinoException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        #endregion

    }
}
