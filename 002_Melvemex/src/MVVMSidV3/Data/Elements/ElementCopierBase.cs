/*
 * Copies elements of one Revit element type from a source document into a family document held by
 * a shared context, and leaves the per-type copy logic to subclasses through CopyAll and Copy. The
 * context supplies both documents, an id map from source ids to target ids, a log list and one
 * transaction, which are all exposed here through read-only properties and alias methods. Source
 * and family elements are collected lazily once and then cached. Lookups try the id map first and
 * fall back to copying. CopyParameters transfers matching writable parameter values and remaps
 * element references through the same map.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using ALDLXMLSystem.ALR;
using Autodesk.Revit.DB.Plumbing;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows;
using System.Web;
using PlacerContext = RevitModelTools.FamilyCopyContext;
using ElementIdMapper = RevitModelTools.ElementIdMap;

namespace MVVMSidV3.Data.Elements
{
    public abstract class ElementCopierBase<TElement> where TElement : Element
    {
        #region 擬似プロパティ

        /// <summary>
        /// Cache of source-document elements, filled on the first read of DocElements. Subclasses
        /// can replace it through CachedSourceElements, and setting it to null makes the next read
        /// collect again.
        /// </summary>
        protected IEnumerable<TElement> docElements;
        /// <summary>
        /// Cache of family-document elements. Once filled it is never refreshed, so elements
        /// created later in the family document are not seen through FamilyDocElements.
        /// </summary>
        private IEnumerable<TElement> familyDocElements;

        /// <summary>
        /// Set only in the constructor. Every property below reads through it, so a null context
        /// makes each of them throw on first use.
        /// </summary>
        protected PlacerContext Context { get; private set; }

        protected Autodesk.Revit.ApplicationServices.Application Application
        {
            get { return Context.Application; }
        }
        protected Autodesk.Revit.DB.Document doc
        {
            get { return Context.Document; }
        }
        protected Autodesk.Revit.DB.Document familydoc
        {
            get { return Context.FamilyDocument; }
        }
        protected MessageHelper Msg
        {
            get { return Context.Message; }
        }
        protected MessageHelper familyMsg
        {
            get { return Context.FamilyMessage; }
        }
        protected ElementIdMapper idMapper
        {
            get { return Context.IdMapper; }
        }
        protected List<string> strBuilder
        {
            get { return Context.Log; }
        }
        protected Transaction transaction
        {
            get { return Context.Transaction; }
        }
        /// <summary>
        /// Creation factory of the target family document, not of the source document.
        /// </summary>
        protected Autodesk.Revit.Creation.FamilyItemFactory Create
        {
            get { return familydoc.FamilyCreate; }
        }

        /// <summary>
        /// Virtual so a subclass can narrow which source elements it copies. GetSourceElements
        /// returns this by default.
        /// </summary>
        protected virtual IEnumerable<TElement> DocElements
        {
            get {
                if (docElements == null)
                {
                    docElements = CollectorHelper.GetElements<TElement>(doc);
                }
                return docElements;
            }
        }
        protected IEnumerable<TElement> FamilyDocElements
        {
            get {
                if (familyDocElements == null)
                {
                    familyDocElements = CollectorHelper.GetElements<TElement>(familydoc);
                }
                return familyDocElements;
            }
        }

        #endregion

        #region constructor

        protected ElementCopierBase(PlacerContext context)
        {
            this.Context = context;
        }

        #endregion

        #region ナンバリング

        /// <summary>
        /// Delegates entirely to the subclass's CopyAll.
        /// </summary>
        public List<TElement> ListElementOrderByTarget() => CopyAll();

        /// <summary>
        /// Copies a single element through the subclass's Copy. GetMappedOrDefault calls this when
        /// no mapping exists.
        /// </summary>
        public TElement ElementDefOrBlockByModel(
            TElement defReturn) => Copy(defReturn);

        #endregion

        #region protected

        /// <summary>
        /// For each source parameter, finds the destination parameter with the same definition
        /// name, where the first match wins. It copies the value only when that parameter is
        /// writable and has the same storage type. Each value gets its own start and commit of the
        /// shared transaction, so the transaction must not already be running when this is called.
        /// A failure rolls back only that value, logs the exception message and moves on to the
        /// next parameter.
        /// </summary>
        protected void CopyParameters(Element source, Element destination)
        {
            var destParameters = destination.Parameters.Cast<Parameter>();

            foreach (Parameter parameterSource in source.Parameters)
            {
                Parameter parameterDest = destParameters
                    .FirstOrDefault(item => item.Definition.Name.Equals(parameterSource.Definition.Name));

                if (parameterDest == null) continue;

                // One parameter of reference planes, matched by both its built-in id and its name,
                // is never copied.
                if (source is Autodesk.Revit.DB.ReferencePlane
                    && parameterSource.Id.IntegerValue == -1008000
                    && parameterSource.Definition.Name.Equals("基準立ち上がり"))
                {
                    continue;
                }

                if (parameterDest.IsReadOnly) continue;

                if (parameterSource.StorageType != parameterDest.StorageType) continue;

                try
                {
                    transaction
                        .Start();
                    
                    switch (parameterSource.StorageType)
                    {
                        case StorageType.Integer:
                            parameterDest.Set(parameterSource.AsInteger());
                            break;
                        case StorageType.Double:
                            parameterDest.Set(parameterSource.AsDouble());
                            break;
                        case StorageType.String:
                            parameterDest.Set(parameterSource.AsString());
                            break;
                        case StorageType.ElementId:
                            // Element references point into the source document, so they are
                            // translated through the id map before being set on the target.
                            ElementId idDebug = idMapper.MapId(parameterSource.AsElementId());
                            // Logs only when the source held a valid reference but the map has no
                            // target for it. The destination is still set to the invalid mapped
                            // id, which clears the reference.
                            if (!ALElementId.IsInvalid(parameterSource.AsElementId())
                                && ALElementId.IsInvalid(idDebug))
                            {
                                Element sourceDebug = doc.GetElement(parameterSource.AsElementId());
                                strBuilder.Add(
                                    "Warrning " + source.GetType().Name
                                    + Type.Delimiter
                                    + parameterSource.Definition.Name
                                    + " GroupIndex " + ParameterHelper.GetGroup(parameterSource).ToString()
                                    + " link" + (sourceDebug != null ? sourceDebug.GetType().Name + " " + sourceDebug.Id + " " + sourceDebug.Name : "")
                                    + "just was clearch before nessary");
                            }
                            parameterDest.Set(idDebug);
                            break;
                        case StorageType.None:
                            break;
                        default:
                            break;
                    }

                    transaction
                        .Commit();
                }
                catch (Exception ex)
                {
                    transaction
                        .RollBack();
                    strBuilder.Add(ex.Message + " : " + parameterSource.Definition.Name + " change Failed type is " + parameterSource.StorageType.ToString());
                    continue;
                }
            }
        }


        /// <summary>
        /// Returns the proposed name unchanged when no family-document element of this type uses
        /// it. Otherwise it appends a counter in full-width parentheses, starting at 2. For
        /// example, if "Wall" and "Wall（2）" are both taken, the result is "Wall（3）". The comparison
        /// is ordinal, so names differing only in case count as distinct. Elements are collected
        /// fresh on each call rather than taken from the cache.
        /// </summary>
        internal string GetUniqueName(string proposedName)
        {
            string strProposed = proposedName;
            IEnumerable<TElement> elements = CollectorHelper.GetElements<TElement>(familydoc);

            if (elements.Any(item => item.Name.Equals(strProposed, StringComparison.Ordinal)))
            {
                string str;
                int i = 2;
                do
                {
                    str = string.Format(@"{0}（{1}）", strProposed,i++);
                } while (elements.Any(item => item.Name.Equals(str, StringComparison.Ordinal)));

                return str;
            }
            return strProposed;
        }

        #endregion

        #region インポートなどを考慮したMethod

        /// <summary>
        /// Returns the target-document element mapped from a source id. It returns null when the id
        /// has no valid mapping or when the mapped element is not a TElement.
        /// </summary>
        public TElement GetMappedElement(ElementId sourceId)
        {
            TElement elemByName = default(TElement);

            var id = idMapper.MapId(sourceId);
            if (!ALElementId.IsInvalid(id))
                elemByName = familydoc.GetElement(id) as TElement;

            return elemByName;
        }

        public TElement GetMappedElement(TElement sourceElement)
        {
            // A null source gives null without consulting the map.
            if ((object)sourceElement == null) return default(TElement);
            else return GetMappedElement(sourceElement.Id);
        }

        /// <summary>
        /// Copies only when the map yields nothing. Whether a later call finds the new copy depends
        /// on Copy adding it to the id map.
        /// </summary>
        internal TElement GetMappedOrDefault(TElement sourceElement)
        {
            var newElement = GetMappedElement(sourceElement);
            if (newElement == null)
                newElement = ElementDefOrBlockByModel(sourceElement);

            return newElement;
        }

        #endregion

        #region aliases

        /// <summary>Copies every source element of this kind and returns the copies.</summary>
        public abstract List<TElement> CopyAll();

        /// <summary>Copies one source element; null when it could not be made.</summary>
        public abstract TElement Copy(TElement a);

        /// <summary>
        /// Raw access to the cache field that bypasses the lazy collection in DocElements, so the
        /// getter returns null until DocElements has been read or a value has been assigned.
        /// </summary>
        protected IEnumerable<TElement> CachedSourceElements
        {
            get { return docElements; }
            set { docElements = value; }
        }

        /// <summary>
        /// Subclasses override this to supply a different source set without touching the cache.
        /// </summary>
        protected virtual IEnumerable<TElement> GetSourceElements()
        {
            return DocElements;
        }

        /// <summary>
        /// Same lookup-then-copy path as GetMappedOrDefault, exposed publicly.
        /// </summary>
        public TElement GetMappedOrCopy(TElement a)
        {
            return GetMappedOrDefault(a);
        }

        protected PlacerContext GetContext()
        {
            return Context;
        }

        protected Autodesk.Revit.DB.Document GetSourceDocument()
        {
            return doc;
        }

        protected Autodesk.Revit.DB.Document GetTargetDocument()
        {
            return familydoc;
        }

        protected ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK.FamilyDescription GetSourceFamily()
        {
            return Context.GetSourceFamily();
        }

        protected ElementIdMapper GetIdMap()
        {
            return idMapper;
        }

        protected List<string> GetErrors()
        {
            return strBuilder;
        }

        protected Transaction GetTransaction()
        {
            return transaction;
        }

        /// <summary>
        /// Lookup only, so it never creates a copy and returns null when nothing is mapped.
        /// </summary>
        protected TElement FindMappedElement(TElement a)
        {
            return GetMappedElement(a);
        }

        /// <summary>
        /// Collects the family document's elements on every call, so names created since the last
        /// call are taken into account.
        /// </summary>
        protected string MakeUniqueName(string a)
        {
            return GetUniqueName(a);
        }

        /// <summary>
        /// Parameter copy restricted to two elements of this copier's type. Each parameter still
        /// runs in its own transaction.
        /// </summary>
        protected void CopyParameterValues(TElement a, TElement b)
        {
            CopyParameters(a, b);
        }

        #endregion
    }
}
