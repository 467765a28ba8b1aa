using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace LantaTix
{
    /// <summary>
    /// Rebuilds the source family's (the old document's) elements of one kind in the new document:
    /// each element is copied over in a transaction of its own, its old and new ids are recorded
    /// (DataRelatedMethods) and its parameter values copied. A failure is added to the process's
    /// messages and the element skipped.
    /// </summary>
    public abstract class BaseRelatedMethods<T> where T : Element
    {
        private readonly ExecutionProcess executionProcess;

        protected BaseRelatedMethods(ExecutionProcess executionProcess)
        {
            this.executionProcess = executionProcess;
        }

        protected ExecutionProcess CurrentProcess() => executionProcess;

        protected Document NewDocumentFromFile() => executionProcess.NewDocumentFromFile();

        protected Transaction NewTransaction() => executionProcess.NewTransaction();

        protected List<string> StringListRelated() => executionProcess.StringListRelated();

        protected DataRelatedMethods DataRelated() => executionProcess.DataRelated();

        /// <summary>Whether an element of the source family is one this kind rebuilds.</summary>
        protected virtual bool Includes(T element) => true;

        protected IEnumerable<T> GetAllElements() => executionProcess.OldDocumentCollector().OfType<T>().Where(Includes).ToList();

        public virtual List<T> CreateAllElements() => GetAllElements().Select(CreateElement).Where(item => item != null).ToList();

        public virtual T CreateElement(T element)
        {
            T created = null;
            try
            {
                NewTransaction().Start();
                ElementId id = ElementTransformUtils.CopyElements(element.Document, new List<ElementId> { element.Id }, NewDocumentFromFile(), Transform.Identity, new CopyPasteOptions()).FirstOrDefault();
                NewTransaction().Commit();
                created = id == null ? null : NewDocumentFromFile().GetElement(id) as T;
            }
            catch (Exception ex)
            {
                NewTransaction().RollBack();
                StringListRelated().Add(ex.Message);
            }

            if (!ElementValidation.IsValid(created))
            {
                return null;
            }

            DataRelated().AddKeyValuePair(element.Id, created.Id);
            GetAllDataFromSpecificElement(element, created);
            return created;
        }

        /// <summary>The element rebuilt from a source element, or null when it was not (yet) rebuilt.</summary>
        protected TElement GetCreated<TElement>(TElement element) where TElement : Element =>
            DataRelated().GetNewId(element.Id) is ElementId id ? NewDocumentFromFile().GetElement(id) as TElement : null;

        protected GeomCombination GetCreatedGeomCombination(GeomCombination combination) => GetCreated(combination);

        /// <summary>Copies the values of the source element's parameters into the same-named, writable ones of the new element.</summary>
        protected void GetAllDataFromSpecificElement(Element source, Element target)
        {
            try
            {
                NewTransaction().Start();
                foreach (Parameter parameter in source.Parameters)
                {
                    Parameter targetParameter = target.LookupParameter(parameter.Definition.Name);
                    if (targetParameter == null || targetParameter.IsReadOnly || targetParameter.StorageType != parameter.StorageType || !parameter.HasValue)
                    {
                        continue;
                    }

                    switch (parameter.StorageType)
                    {
                        case StorageType.Double: targetParameter.Set(parameter.AsDouble()); break;
                        case StorageType.Integer: targetParameter.Set(parameter.AsInteger()); break;
                        case StorageType.String: targetParameter.Set(parameter.AsString()); break;
                    }
                }
                NewTransaction().Commit();
            }
            catch (Exception ex)
            {
                NewTransaction().RollBack();
                StringListRelated().Add(ex.Message);
            }
        }
    }

    /// <summary>The old-to-new id pairs of the rebuilt elements.</summary>
    public class DataRelatedMethods
    {
        private readonly Dictionary<int, ElementId> newIds = new Dictionary<int, ElementId>();

        public DataRelatedMethods(ExecutionProcess executionProcess)
        {
        }

        /// <summary>Starts a rebuild with no pairs.</summary>
        public void PrepareData() => newIds.Clear();

        public void AddKeyValuePair(ElementId oldId, ElementId newId) => newIds[oldId.IntegerValue] = newId;

        public ElementId GetNewId(ElementId oldId) => newIds.TryGetValue(oldId.IntegerValue, out ElementId newId) ? newId : null;
    }

    public class GenericFormRelatedMethods : BaseRelatedMethods<GenericForm>
    {
        public GenericFormRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess)
        {
        }

        public GenericForm GetCreatedGenericForm(GenericForm form) => GetCreated(form);
    }

    /// <summary>Family instances of one category.</summary>
    public abstract class FamilyInstanceRelatedMethods : BaseRelatedMethods<FamilyInstance>
    {
        private readonly BuiltInCategory category;

        protected FamilyInstanceRelatedMethods(ExecutionProcess executionProcess, BuiltInCategory category) : base(executionProcess)
        {
            this.category = category;
        }

        protected override bool Includes(FamilyInstance element) => element.Category?.Id.IntegerValue == (int)category;
    }

    public class BeamRelatedMethods : FamilyInstanceRelatedMethods
    {
        public BeamRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess, BuiltInCategory.OST_StructuralFraming)
        {
        }
    }

    public class DoorRelatedMethods : FamilyInstanceRelatedMethods
    {
        public DoorRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess, BuiltInCategory.OST_Doors)
        {
        }
    }

    public class DuctTerminalRelatedMethods : FamilyInstanceRelatedMethods
    {
        public DuctTerminalRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess, BuiltInCategory.OST_DuctTerminal)
        {
        }
    }

    public class ColumnRelatedMethods : FamilyInstanceRelatedMethods
    {
        public ColumnRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess, BuiltInCategory.OST_StructuralColumns)
        {
        }
    }

    /// <summary>The elements of a document (not element types).</summary>
    public class DocumentCollector
    {
        private readonly Document document;

        public DocumentCollector(Document document)
        {
            this.document = document;
        }

        public IEnumerable<T> OfType<T>() where T : Element => new FilteredElementCollector(document).WhereElementIsNotElementType().OfType<T>();
    }

    /// <summary>The process's model filter (the process keeps it; no member of it is called).</summary>
    public class ModelFilterRelated
    {
        public ModelFilterRelated(ExecutionProcess executionProcess)
        {
        }
    }

    /// <summary>The process's filter by element centre (the process keeps it; no member of it is called).</summary>
    public class ModelFilterRelatedByCenter
    {
        public ModelFilterRelatedByCenter(ExecutionProcess executionProcess)
        {
        }
    }

    /// <summary>An element that exists and was not deleted.</summary>
    public static class ElementValidation
    {
        public static bool IsValid(Element element) => element != null && element.IsValidObject;
    }
}
