// Plain stand-in for the Revit UI API (Revit can't be had here): ribbon panels and items.
namespace Autodesk.Revit.UI
{
    public class RibbonPanel
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>The items on the panel (the stand-in's list; add to it to put an item on the panel).</summary>
        public System.Collections.Generic.List<RibbonItem> Items { get; } = new System.Collections.Generic.List<RibbonItem>();

        public System.Collections.Generic.IList<RibbonItem> GetItems() => Items.ToArray();

        /// <summary>Puts a new item made from the data on the panel: a split button for split-button data, else a push button.</summary>
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (itemData == null)
            {
                throw new System.ArgumentNullException(nameof(itemData));
            }
            if (Items.Exists(item => item.Name == itemData.Name))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The panel already has an item named '" + itemData.Name + "'.");
            }
            RibbonItem added = itemData is SplitButtonData
                ? new SplitButton(itemData)
                : (RibbonItem)new PushButton((PushButtonData)itemData);
            Items.Add(added);
            return added;
        }
    }

    public class RibbonItem
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>What a ribbon item is made from: its unique name and its text.</summary>
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }
    }

    /// <summary>A push button's data: the command class Revit runs, and the assembly it is in.</summary>
    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    public class SplitButtonData : RibbonItemData
    {
        public SplitButtonData(string name, string text) : base(name, text)
        {
        }
    }

    public class RibbonButton : RibbonItem
    {
        public string ItemText { get; set; }
        public System.Windows.Media.ImageSource Image { get; set; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    /// <summary>A drop-down of push buttons that shows the last one used.</summary>
    public class SplitButton : RibbonButton
    {
        private readonly System.Collections.Generic.List<PushButton> buttons = new System.Collections.Generic.List<PushButton>();

        internal SplitButton(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var button = new PushButton(buttonData);
            buttons.Add(button);
            return button;
        }

        public System.Collections.Generic.IList<PushButton> GetItems() => buttons.ToArray();
    }
}
