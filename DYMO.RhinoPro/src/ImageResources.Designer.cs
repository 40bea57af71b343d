namespace DYMO.RhinoPro
{
    /// <summary>
    ///   The images of the library, serialization and device manager dialogs.
    /// </summary>
    internal class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DYMO.RhinoPro.ImageResources", typeof(ImageResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Add {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Add"); }
        }

        internal static System.Drawing.Bitmap AdvancedSerialization {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AdvancedSerialization"); }
        }

        internal static System.Drawing.Bitmap DeleteAll {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DeleteAll"); }
        }

        internal static System.Drawing.Bitmap MoveDown {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveDown"); }
        }

        internal static System.Drawing.Bitmap MoveUp {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveUp"); }
        }

        internal static System.Drawing.Bitmap Rename {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Rename"); }
        }

        internal static System.Drawing.Bitmap SimpleSerialization {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SimpleSerialization"); }
        }

        internal static System.Drawing.Bitmap SimultSerialization {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SimultSerialization"); }
        }

        internal static System.Drawing.Bitmap Sort {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sort"); }
        }

        internal static System.Drawing.Bitmap Sort_ZA {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sort_ZA"); }
        }

        internal static System.Drawing.Bitmap Textbox {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Textbox"); }
        }

        internal static System.Drawing.Bitmap pcTransparent {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pcTransparent"); }
        }

        internal static System.Drawing.Bitmap transferNoArrowsTransparent {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("transferNoArrowsTransparent"); }
        }
    }
}
