using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melvemex.Revit.Utils.RevitSelection;
using Selection;
using Xunit;

namespace Melvemex.Tests
{
    public class ElementSelectorTests
    {
        [Fact]
        public void GetElements_CombinesCategoriesWithSelectionType()
        {
            Document document = new Document();
            Category walls = new Category { Id = new ElementId(BuiltInCategory.OST_Walls) };
            Element wall = new Element(document) { Category = walls };
            Element floor = new Element(document) { Category = new Category { Id = new ElementId(BuiltInCategory.OST_Floors) } };
            ElementType wallType = new ElementType(document) { Category = walls };
            UIApplication ui = new UIApplication { ActiveUIDocument = new UIDocument(document) };
            ui.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { wall.Id, floor.Id });
            ElementSelector selector = new ElementSelector(ui, document);

            // Without categories or filter only instances are taken; a category filter alone also takes types.
            Assert.Equal(new[] { wall, floor }, selector.GetElements(null, ESelectionType.EEntireModel));
            Assert.Equal(new[] { wall, wallType }, selector.GetElements(new List<BuiltInCategory> { BuiltInCategory.OST_Walls }, ESelectionType.EEntireModel));
            Assert.Equal(new[] { floor }, selector.GetElements(new List<BuiltInCategory> { BuiltInCategory.OST_Floors }, ESelectionType.ECurrentSelection));
            Assert.Throws<NotImplementedException>(() => selector.GetElements(null, ESelectionType.ENone));
            Assert.Throws<ArgumentNullException>(() => new ElementSelector(null, document));
        }
    }
}
