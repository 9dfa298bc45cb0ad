/*
 * Serves named bitmaps from the assembly's embedded resource set. One ResourceManager, built on
 * first use, looks up every image by its key. An optional culture, set through Culture, steers
 * each lookup. All the bitmap properties share that manager and culture, so setting Culture before
 * reading an image changes which localized set is searched.
 */
namespace TORVITRA.Core.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The images are blank placeholders (src/Properties/Resources.resx): the first commit holds no image files.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs; after that the same manager is
        /// returned for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set; while it is null, ResourceManager uses the thread's
        /// CurrentUICulture for each lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Only the first read builds the manager; every later read skips this block and
                // returns the stored instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resources' name in this assembly; if
                    // no matching resource set exists, lookups throw
                    // MissingManifestResourceException instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORVITRA.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // A new value takes effect on the next bitmap read, because each property passes
            // resourceCulture to GetObject at call time; setting null goes back to the thread's UI
            // culture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each read repeats the lookup through the shared manager; this class keeps no Bitmap of
        /// its own between reads.
        /// </summary>
        internal static System.Drawing.Bitmap Del16 {
            get {
                // The string key must equal an entry name in the resource set; a key found in no
                // culture of the fallback chain yields null.
                object obj = ResourceManager.GetObject("Del16", resourceCulture);
                // A null lookup result casts to a null Bitmap, while an entry of another type
                // throws InvalidCastException at this cast.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GeoPins {
            get {
                object obj = ResourceManager.GetObject("GeoPins", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Key {
            get {
                object obj = ResourceManager.GetObject("Key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Exclamation26 {
            get {
                object obj = ResourceManager.GetObject("Exclamation26", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key keeps the underscore exactly as the property does; renaming either the
        /// property's key string or the resource entry alone makes this lookup return null.
        /// </summary>
        internal static System.Drawing.Bitmap TORVITRA_Cybetix {
            get {
                object obj = ResourceManager.GetObject("TORVITRA_Cybetix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TORVITRALogo {
            get {
                object obj = ResourceManager.GetObject("TORVITRALogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap X {
            get {
                object obj = ResourceManager.GetObject("X", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like every image here, the result follows the current Culture value, so two reads around
        /// a Culture change may return different images.
        /// </summary>
        internal static System.Drawing.Bitmap Rprt {
            get {
                object obj = ResourceManager.GetObject("Rprt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Suggest {
            get {
                object obj = ResourceManager.GetObject("Suggest", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Notes {
            get {
                object obj = ResourceManager.GetObject("Notes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Apply {
            get {
                object obj = ResourceManager.GetObject("Apply", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DelDef {
            get {
                object obj = ResourceManager.GetObject("DelDef", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Invert {
            get {
                object obj = ResourceManager.GetObject("Invert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SelAll {
            get {
                object obj = ResourceManager.GetObject("SelAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The last of the image properties; a new image needs its own property, because nothing
        /// here enumerates the resource set.
        /// </summary>
        internal static System.Drawing.Bitmap SelNone {
            get {
                object obj = ResourceManager.GetObject("SelNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
