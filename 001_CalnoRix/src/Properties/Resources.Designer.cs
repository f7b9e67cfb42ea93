namespace CalnoRix.Properties {
    /// <summary>
    ///   A strongly-typed resource class: the message box icons.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalnoRix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap PribeVio_Exclamation {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PribeVio_Exclamation"); }
        }
        
        internal static System.Drawing.Bitmap PribeVio_Information {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PribeVio_Information"); }
        }
        
        internal static System.Drawing.Bitmap Muras2_speaker_3d {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Muras2_speaker_3d"); }
        }
        
        internal static System.Drawing.Bitmap Muras2_info_3d {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Muras2_info_3d"); }
        }
        
        internal static System.Drawing.Bitmap Muras2_question_3d {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Muras2_question_3d"); }
        }
        
        internal static System.Drawing.Bitmap Muras2_error_3d {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Muras2_error_3d"); }
        }
    }
}
