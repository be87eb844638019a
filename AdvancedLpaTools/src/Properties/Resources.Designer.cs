using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace AdvancedLpaTools.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("AdvancedLpaTools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap arrow_go_next
        {
            get { return (Bitmap)ResourceManager.GetObject("arrow-go-next", resourceCulture); }
        }

        internal static Bitmap cross
        {
            get { return (Bitmap)ResourceManager.GetObject("cross", resourceCulture); }
        }

        internal static Bitmap tick
        {
            get { return (Bitmap)ResourceManager.GetObject("tick", resourceCulture); }
        }
    }
}
