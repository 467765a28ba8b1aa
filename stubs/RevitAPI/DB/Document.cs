// Plain stand-in for the Revit API (Revit can't be had here): Document and ProjectInfo.
// A document holds the elements made on it (new Element(document)) and tracks its open transaction.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<int, Element> elements = new Dictionary<int, Element>();
        private int nextId = 100000;

        public string Title { get; set; }
        /// <summary>True for a document opened detached from its central model.</summary>
        public bool IsDetached { get; set; }
        public string PathName { get; set; } = string.Empty;
        public bool IsFamilyDocument { get; set; }
        public FamilyManager FamilyManager { get; set; }
        public Autodesk.Revit.Creation.FamilyItemFactory FamilyCreate { get; set; }
        /// <summary>The family a family document defines; null for a project.</summary>
        public Family OwnerFamily { get; set; }
        public bool IsWorkshared { get; set; }
        public ProjectInfo ProjectInformation { get; set; }

        private BindingMap parameterBindings;

        /// <summary>The project parameters bound to categories.</summary>
        public BindingMap ParameterBindings => parameterBindings ?? (parameterBindings = new BindingMap(this));
        public View ActiveView { get; set; }
        /// <summary>Document-wide settings: the categories of the document.</summary>
        public Settings Settings { get; } = new Settings();
        public Autodesk.Revit.ApplicationServices.Application Application { get; set; } = new Autodesk.Revit.ApplicationServices.Application();
        private Autodesk.Revit.Creation.Document create;
        public Autodesk.Revit.Creation.Document Create => create ?? (create = new Autodesk.Revit.Creation.Document(this));

        /// <summary>True while a transaction is open on the document.</summary>
        public bool IsModifiable => OpenTransaction != null;

        internal Transaction OpenTransaction { get; set; }

        internal IEnumerable<Element> Elements => elements.Values;

        internal ElementId AddElement(Element element)
        {
            ElementId id = new ElementId(nextId++);
            elements[id.IntegerValue] = element;
            OpenTransaction?.AddedElementIds.Add(id);
            return id;
        }

        private readonly WorksetTable worksetTable = new WorksetTable();

        public WorksetTable GetWorksetTable() => worksetTable;

        /// <summary>The size-table managers made for the families of this document, by family id.</summary>
        internal Dictionary<int, FamilySizeTableManager> SizeTableManagers { get; } = new Dictionary<int, FamilySizeTableManager>();

        /// <summary>Whether the local model holds every change of its central model (as set; current by default).</summary>
        public bool AllChangesFromCentral { get; set; } = true;

        public bool HasAllChangesFromCentral() => AllChangesFromCentral;

        /// <summary>Elements changed in the central model since this copy took them, by element id.</summary>
        public Dictionary<int, ModelUpdatesStatus> ModelUpdates { get; } = new Dictionary<int, ModelUpdatesStatus>();

        /// <summary>Path of the central model of a workshared document (null when not workshared).</summary>
        public ModelPath CentralModelPath { get; set; }

        public ModelPath GetWorksharingCentralModelPath() => CentralModelPath;

        /// <summary>Nothing is computed lazily here, so there is nothing to bring up to date.</summary>
        public void Regenerate()
        {
        }

        /// <summary>Family files can't be read here, so loading one is refused.</summary>
        public bool LoadFamily(string filename)
        {
            throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family file '" + filename + "' can't be read here.");
        }

        private readonly Dictionary<ElementTypeGroup, ElementId> defaultTypes = new Dictionary<ElementTypeGroup, ElementId>();

        public ElementId GetDefaultElementTypeId(ElementTypeGroup defaultTypeId)
        {
            ElementId id;
            return defaultTypes.TryGetValue(defaultTypeId, out id) ? id : ElementId.InvalidElementId;
        }

        public void SetDefaultElementTypeId(ElementTypeGroup defaultTypeId, ElementId typeId) => defaultTypes[defaultTypeId] = typeId;

        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            return LoadFamily(filename);
        }

        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            family = null;
            return LoadFamily(filename);
        }

        /// <summary>Family files can't be read here, so loading one of their types is refused too.</summary>
        public bool LoadFamilySymbol(string filename, string name, out FamilySymbol symbol)
        {
            symbol = null;
            return LoadFamily(filename);
        }

        public bool LoadFamilySymbol(string filename, string name, IFamilyLoadOptions familyLoadOptions, out FamilySymbol symbol)
        {
            symbol = null;
            return LoadFamily(filename);
        }

        /// <summary>Saves the document under the path; the document then takes its name from the file.</summary>
        public void SaveAs(string filepath, SaveAsOptions options)
        {
            if (System.IO.File.Exists(filepath) && (options == null || !options.OverwriteExistingFile))
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The file '" + filepath + "' already exists.");
            }
            PathName = filepath;
            Title = System.IO.Path.GetFileName(filepath);
        }

        /// <summary>
        /// Loads this family document into the target document: the family takes the name of the file the
        /// document was saved as, and each type of the family becomes a family symbol with the type's values.
        /// A family of that name already there is updated only if the load options let it.
        /// </summary>
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions)
        {
            if (!IsFamilyDocument)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The document is not a family document.");
            }
            string familyName = string.IsNullOrEmpty(PathName) ? Title : System.IO.Path.GetFileNameWithoutExtension(PathName);
            Family family = null;
            foreach (Element element in targetDocument.Elements)
            {
                if (element is Family && element.Name == familyName) family = (Family)element;
            }
            bool overwriteParameterValues = true;
            if (family != null)
            {
                bool inUse = false;
                foreach (Element element in targetDocument.Elements)
                {
                    FamilyInstance instance = element as FamilyInstance;
                    inUse |= instance != null && instance.Symbol != null && instance.Symbol.Family == family;
                }
                if (!familyLoadOptions.OnFamilyFound(inUse, out overwriteParameterValues))
                {
                    return family;
                }
            }
            else
            {
                family = new Family(targetDocument) { Name = familyName, FamilyCategory = OwnerFamily == null ? null : OwnerFamily.FamilyCategory };
            }
            foreach (FamilyType familyType in FamilyManager.Types)
            {
                FamilySymbol symbol = null;
                foreach (Element element in targetDocument.Elements)
                {
                    FamilySymbol candidate = element as FamilySymbol;
                    if (candidate != null && candidate.Family == family && candidate.Name == familyType.Name) symbol = candidate;
                }
                if (symbol != null && !overwriteParameterValues)
                {
                    continue;
                }
                symbol = symbol ?? new FamilySymbol(targetDocument) { Name = familyType.Name, Family = family, Category = family.FamilyCategory };
                foreach (FamilyParameter familyParameter in FamilyManager.Parameters)
                {
                    if (familyParameter.IsInstance || !familyType.HasValue(familyParameter)) continue;
                    Parameter parameter = symbol.LookupParameter(familyParameter.Definition.Name);
                    if (parameter == null)
                    {
                        parameter = new Parameter(familyParameter.Definition, familyParameter.StorageType) { Element = symbol };
                        symbol.Parameters.Insert(parameter);
                    }
                    parameter.SetValue(familyType.GetValue(familyParameter));
                }
            }
            return family;
        }

        /// <summary>A family document of the family, with one type per family symbol of it.</summary>
        public Document EditFamily(Family loadedFamily)
        {
            Document familyDocument = new Document { IsFamilyDocument = true, Application = Application, Title = loadedFamily.Name + ".rfa", FamilyManager = new FamilyManager(), OwnerFamily = new Family { Name = loadedFamily.Name, FamilyCategory = loadedFamily.FamilyCategory } };
            foreach (ElementId symbolId in loadedFamily.GetFamilySymbolIds())
            {
                familyDocument.FamilyManager.NewType(GetElement(symbolId).Name);
            }
            return familyDocument;
        }

        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);

        public Element GetElement(ElementId id)
        {
            Element element;
            return id != null && elements.TryGetValue(id.IntegerValue, out element) ? element : null;
        }

        /// <summary>Joins the forms into one combination; a modification, so only inside a transaction.</summary>
        public GeomCombination CombineElements(CombinableElementArray members)
        {
            if (!IsModifiable)
            {
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is not modifiable.");
            }
            List<CombinableElement> list = new List<CombinableElement>();
            foreach (CombinableElement member in members)
            {
                list.Add(member);
            }
            return new GeomCombination(this, list);
        }

        private static readonly Dictionary<string, Document> saved = new Dictionary<string, Document>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Revit files can't be written here: the document is kept for this process under the full
        /// path (Application.OpenDocumentFile opens it again) and an empty file marks the path.
        /// </summary>
        public void SaveAs(string filepath)
        {
            string path = System.IO.Path.GetFullPath(filepath);
            System.IO.File.WriteAllBytes(path, new byte[0]);
            PathName = path;
            lock (saved)
            {
                saved[path] = this;
            }
        }

        internal static Document Saved(string filepath)
        {
            Document document;
            lock (saved)
            {
                saved.TryGetValue(System.IO.Path.GetFullPath(filepath), out document);
            }
            return document;
        }

        /// <summary>True once the document was closed; nothing is saved here either way.</summary>
        public bool IsClosed { get; private set; }

        public bool IsValidObject => !IsClosed;

        public bool Close(bool saveModified)
        {
            IsClosed = true;
            return true;
        }

        public void Dispose()
        {
            IsClosed = true;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            List<ElementId> deleted = new List<ElementId>();
            foreach (ElementId elementId in elementIds)
            {
                deleted.AddRange(Delete(elementId));
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ElementId elementId)
        {
            List<ElementId> deleted = new List<ElementId>();
            Element element;
            if (elementId != null && elements.TryGetValue(elementId.IntegerValue, out element))
            {
                elements.Remove(elementId.IntegerValue);
                element.IsValidObject = false;
                deleted.Add(elementId);
            }
            return deleted;
        }
    }

    public enum ElementTypeGroup
    {
        PipeType = 0
    }

    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    /// <summary>The document's categories; insert into it to give the document a category.</summary>
    public class Categories : System.Collections.IEnumerable
    {
        private readonly List<Category> categories = new List<Category>();

        public int Size => categories.Count;

        public void Insert(Category category) => categories.Add(category);

        public System.Collections.IEnumerator GetEnumerator() => categories.GetEnumerator();
    }

    public abstract class Binding
    {
    }

    /// <summary>A binding of a parameter to the elements of some categories.</summary>
    public abstract class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public class TypeBinding : ElementBinding
    {
    }

    public class InstanceBinding : ElementBinding
    {
    }

    /// <summary>
    /// The project parameters of a document and the categories they are bound to. Binding a
    /// parameter gives each element of those categories already in the document the parameter
    /// (yes/no and integer parameters store an int, text a string, anything else a double).
    /// </summary>
    public class BindingMap
    {
        private readonly Document document;
        private readonly List<KeyValuePair<Definition, Binding>> bindings = new List<KeyValuePair<Definition, Binding>>();

        internal BindingMap(Document document)
        {
            this.document = document;
        }

        public int Size => bindings.Count;

        public bool Contains(Definition key) => bindings.Any(item => item.Key == key);

        /// <summary>Binds a parameter not bound yet; false when it already is.</summary>
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (Contains(key))
            {
                return false;
            }
            bindings.Add(new KeyValuePair<Definition, Binding>(key, item));
            var categories = (item as ElementBinding)?.Categories.Cast<Category>().Select(category => category.Id).ToList() ?? new List<ElementId>();
            foreach (Element element in document.Elements.Where(element => element.Category != null && categories.Contains(element.Category.Id)).ToList())
            {
                if (element.get_Parameter(key) == null)
                {
                    ParameterType type = key.ParameterType;
                    element.Parameters.Insert(new Parameter(key, type == ParameterType.YesNo || type == ParameterType.Integer ? StorageType.Integer : type == ParameterType.Text ? StorageType.String : StorageType.Double) { Element = element });
                }
            }
            return true;
        }

        /// <summary>Replaces the binding of a parameter already bound; false when it is not.</summary>
        public bool ReInsert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            int index = bindings.FindIndex(binding => binding.Key == key);
            if (index < 0)
            {
                return false;
            }
            bindings[index] = new KeyValuePair<Definition, Binding>(key, item);
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(bindings.ToList());

        /// <summary>The binding of a parameter, or null when it is not bound.</summary>
        public Binding this[Definition key] => bindings.FirstOrDefault(binding => binding.Key == key).Value;

        /// <summary>Unbinds a parameter; false when it is not bound.</summary>
        public bool Remove(Definition key) => bindings.RemoveAll(binding => binding.Key == key) > 0;
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> bindings;
        private int index = -1;

        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> bindings)
        {
            this.bindings = bindings;
        }

        public Definition Key => bindings[index].Key;

        public object Current => bindings[index].Value;

        public bool MoveNext() => ++index < bindings.Count;

        public void Reset() => index = -1;
    }

    public class ProjectInfo : Element
    {
        public ProjectInfo() { }
        public ProjectInfo(Document document) : base(document) { }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>The documents of a session; enumerates what was inserted.</summary>
    public class DocumentSet : System.Collections.IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public bool Insert(Document document)
        {
            if (documents.Contains(document)) return false;
            documents.Add(document);
            return true;
        }

        public bool Erase(Document document) => documents.Remove(document);

        public int Size => documents.Count;

        public System.Collections.IEnumerator GetEnumerator() => documents.GetEnumerator();
    }
}
