namespace FMReaderRO.Properties {
    /// <summary>
    /// Typed access to the toolbar images in Resources.resx.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("FMReaderRO.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap view {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("view"))); }
        }

        internal static global::System.Drawing.Bitmap cpu_run {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("cpu_run"))); }
        }

        internal static global::System.Drawing.Bitmap text_align_left {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_align_left"))); }
        }

        internal static global::System.Drawing.Bitmap text_tree {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_tree"))); }
        }
    }
}
