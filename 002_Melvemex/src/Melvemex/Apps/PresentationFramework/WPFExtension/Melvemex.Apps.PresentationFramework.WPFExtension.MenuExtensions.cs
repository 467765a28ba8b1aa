/*
 * Defines an attached int property, defaulting to 0, that any Menu can carry. The static GetCount
 * and SetCount wrappers read and write it through the Menu's own dependency property store.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvemex.Apps.PresentationFramework.WPFExtension
{
    public class MenuExtensions
    {
        // Register an attached DependencyProperty
        public static readonly DependencyProperty Count =
            DependencyProperty.RegisterAttached(
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(206252),
                typeof(int),
                typeof(MenuExtensions),
                new PropertyMetadata(0));
        
        // Getter Method
        public static int GetCount(Menu menu)
        {
            // The unboxing cast is safe because the property is registered as int. A Menu that was
            // never set returns the registered default, 0.
            return (int)menu.GetValue(Count);
        }

        // Setter Method
        public static void SetCount(Menu menu, int value)
        {
            menu.SetValue(Count, value);
        }
    }
}
