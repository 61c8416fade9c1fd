using System;

namespace checkCIF_DFT
{
    internal static class GlHelper
    {
        /// <summary>
        /// Tests if an OpenGL call finished with an error, and throws an exception if so.
        /// </summary>
        public static void CheckGlError(string context)
        {
            var errorCode = OpenGl32.glGetError();
            if (errorCode != OpenGl32.GlError.NoError)
            {
                throw new Exception("OpenGL error at " + context + ": " + errorCode);
            }
        }
    }
}
