/*
 * Holds one shared ResourceDictionary that can be replaced. The static constructor creates an
 * empty one, so it is non-null until a caller assigns another value.
 */
using System.Windows;

namespace Melvemex.Apps.PresentationFramework.Styles
{
    public static class BrandingStyles
    {
        private static ResourceDictionary _resourceDictionary;

        public static ResourceDictionary ResourceDictionary
        {
            get { return _resourceDictionary; }
            set { _resourceDictionary = value; }
        }

        static BrandingStyles()
        {
            _resourceDictionary = new ResourceDictionary();
        }
    }
}
