// Plain stand-in for the Revit API (Revit can't be had here): Document and ProjectInfo.
// A document holds the elements made on it (new Element(document)) and tracks its open transaction.
using System.Collections.Generic;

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
            return id;
        }

        private readonly WorksetTable worksetTable = new WorksetTable();

        public WorksetTable GetWorksetTable() => worksetTable;

        /// <summary>No central model is reachable here, so the local model counts as current.</summary>
        public bool HasAllChangesFromCentral() => true;

        /// <summary>No central model is reachable here, so there is no central path.</summary>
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
            if (elementId != null && elements.Remove(elementId.IntegerValue))
            {
                deleted.Add(elementId);
            }
            return deleted;
        }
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
