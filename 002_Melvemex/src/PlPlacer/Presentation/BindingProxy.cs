/*
 * A Freezable that holds one arbitrary object in its Data dependency property. Because it derives
 * from Freezable, an instance declared as a resource can take part in bindings even though it sits
 * outside the visual tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace PlPlacer.Presentation
{
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty = 
            DependencyProperty.Register(
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(206210),
                typeof(object), 
                typeof(BindingProxy), 
                new UIPropertyMetadata((PropertyChangedCallback) null));

        public object Data
        {
            get
            {
                return this.GetValue(DataProperty);
            }
            set
            {
                this.SetValue(DataProperty, value);
            }
        }

        /// <summary>
        /// Freezable requires this override so it can clone itself. It returns an empty proxy, and
        /// the framework copies property values into the new instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)new BindingProxy();
        }
    }

}
