using Melvemex.Apps.PresentationFramework.MVVM;

namespace Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows
{
    /// <summary>
    /// One entry of a selector control: a value with its text and images, or the "none" entry that
    /// clears the choice. The key of a value is its text; the none entry has no key.
    /// </summary>
    public class SelectorItemViewModel : BaseViewModel
    {
        private bool _isNoneItem;
        private int? _rigidity;
        private string _subcategory;
        private string _text;
        private string _imageBinding;
        private bool _imageBindingBehind;
        private bool _isEnabled;

        public string Key => _isNoneItem ? null : _text;

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                RaisePropertyChanged(nameof(Text));
            }
        }

        /// <summary>Resource key of the image shown in front of the text.</summary>
        public string ImageBinding
        {
            get => _imageBinding;
            set
            {
                _imageBinding = value;
                RaisePropertyChanged(nameof(ImageBinding));
            }
        }

        /// <summary>Whether the marker behind the text is shown.</summary>
        public bool ImageBindingBehind
        {
            get => _imageBindingBehind;
            set
            {
                _imageBindingBehind = value;
                RaisePropertyChanged(nameof(ImageBindingBehind));
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                RaisePropertyChanged(nameof(IsEnabled));
            }
        }

        public bool IsNoneItem() => _isNoneItem;

        public void SetIsNoneItem(bool isNoneItem) => _isNoneItem = isNoneItem;

        public void SetRigidity(int? rigidity) => _rigidity = rigidity;

        public void SetSubcategory(string subcategory) => _subcategory = subcategory;

        /// <summary>The subcategory of the item's product property (e.g. the profiles).</summary>
        public string GetSubcategory() => _subcategory;

        /// <summary>The rigidity of the item's product property (3: bendable).</summary>
        public int? GetRigidity() => _rigidity;
    }
}
