namespace DYMO.RhinoPro
{
    /// <summary>
    ///   The application's own data: the built-in library and the logo of the device preview.
    /// </summary>
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DYMO.RhinoPro.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static byte[] BuiltInLibrary_xml {
            get { return (byte[])ResourceManager.GetObject("BuiltInLibrary_xml"); }
        }

        internal static System.Drawing.Bitmap RhinoLogoSmall {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RhinoLogoSmall"); }
        }
    }
}
