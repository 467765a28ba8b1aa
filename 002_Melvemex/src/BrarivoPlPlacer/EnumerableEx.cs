using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using Placer.API.Extensions;
using BrarivoPlPlacer.Extensions;
using Diagnostics = System.Diagnostics;
using Media = System.Windows.Media;

namespace BrarivoPlPlacer
{
    public static class EnumerableEx
    {
        public static IEnumerable<View> GetNonTemplates(this Document dbDoc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(dbDoc);
            collector.OfClass(typeof(View));
            FilteredElementIterator iterator = collector.GetElementIterator();
            iterator.Reset();

            // The results are produced lazily, so the collector is walked only while the caller
            // enumerates, and again on every enumeration.
            while(iterator.MoveNext())
            {
                View viewItem = iterator.Current as View;

                if (viewItem == null)
                    continue;

                // Views are skipped when their discipline value is not a defined ViewDiscipline
                // member or their family name is empty. Revit reports an invalid viewing
                // discipline for such views.
                int iDiscipl = MiriNorBasicData.GetViewDiscipline(viewItem);
                string strFamilyName = MiriNorBasicData.GetViewFamilyName(viewItem);

                // Revit no dice: The viewing discipline is not valid ('VCViewingSettings')
                if (viewItem.IsTemplate == false
                    && Enum.IsDefined(typeof(ViewDiscipline), (ViewDiscipline)iDiscipl) == true    // Lesen eigentlich nicht neccessary, aber Safety is better
                    && string.IsNullOrEmpty(strFamilyName) == false)
                {
                    yield return viewItem;
                }
            }
        }

        public static IEnumerable<View> GetDrawingSheets(this Document dbDoc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(dbDoc);
            collector.OfClass(typeof(ViewDrafting));
            FilteredElementIterator iterator = collector.GetElementIterator();
            iterator.Reset();

            while (iterator.MoveNext())
            {
                View viewItem = iterator.Current as View;

                if (viewItem == null)
                    continue;

                // The same filter as GetNonTemplates is applied, restricted to drafting views.
                int iDiscipl = MiriNorBasicData.GetViewDiscipline(viewItem);
                string strFamilyName = MiriNorBasicData.GetViewFamilyName(viewItem);

                // Revit no dice: The viewing discipline is not valid ('VCViewingSettings')
                if (viewItem.IsTemplate == false
                    && Enum.IsDefined(typeof(ViewDiscipline), (ViewDiscipline)iDiscipl) == true    // Lesen eigentlich nicht neccessary, aber Safety is better
                    && string.IsNullOrEmpty(strFamilyName) == false)
                {
                    yield return viewItem;
                }
            }
        }

        /// <summary>
        /// Get all elements whose bounding box intersects a small box around a model point.
        /// </summary>
        /// <param name="this">The Document to retrieve all elements from.</param>
        /// <param name="point">Model point in the middle of the tested box.</param>
        /// <param name="tolerance">Half the edge length of the tested box.</param>
        /// <returns>The list of all elements.</returns>
        public static List<Element> GetHostingElements(this Document @this, XYZ point, double tolerance = 3.0 / 1000)
        {
            // A null document or point gives an empty list rather than an exception. Revit errors
            // are also logged and turned into an empty list.
            if (@this == null || point == null)
            {
                return new List<Element>();
            }

            try
            {
                // The tolerance is in Revit internal units (feet). The default 0.003 gives a cube
                // 0.006 feet on each edge, centred on the point.
                XYZ offset = new XYZ(tolerance, tolerance, tolerance);
                Outline outline = new Outline(point - offset, point + offset);
                FilteredElementCollector collector = new FilteredElementCollector(@this);
                BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(outline);

                // This tests bounding boxes only, so an element can be returned when its box
                // touches the cube even though its geometry does not.
                return collector.WherePasses(filter).ToElements().ToList();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Get all hosting points based on a connector at a location.
        /// </summary>
        /// <param name="this">The Document to retrieve all connectors from.</param>
        /// <param name="point">Model point hosting tested connectors.</param>
        /// <param name="connectorTypes">The types of the connectors to be tested.</param>
        /// <returns>The list of all connectors.</returns>
        public static List<Connector> GetHostingConnectors(this Document @this, XYZ point, HashSet<ConnectorType> connectorTypes, double tolerance = 3.0 / 1000)
        {
            if (@this == null || point == null)
            {
                return new List<Connector>();
            }

            try
            {

                // Elements are found first with the same tolerance, then each is asked for its
                // connectors at the point. Null entries from that step are dropped.
                return @this.GetHostingElements(point, tolerance)
                            .Select(item => item.GetConnectors(point, connectorTypes)).SelectMany(x => x).Where(x => x != null).ToList();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return new List<Connector>();
            }
        }

        public static Element GetFirstElementOfNameAndType(this Document document, Type type, string strName)
        {
            // Returns null when no element of that class has the name.
            return document.GetElementsOfNameAndType(type, strName).FirstOrDefault();
        }

        public static IEnumerable<Element> GetElementsOfNameAndType(this Document document, Type type, string strName)
        {
            FilteredElementCollector col = new FilteredElementCollector(document);
            col.OfClass(type);

            return col.Cast<Element>().Where(e =>
            {
                // The match is case-insensitive, unlike the generic overload, which defaults to an
                // ordinal, case-sensitive match.
                return e.Name.Equals(strName, StringComparison.OrdinalIgnoreCase);
            });
        }

        public static IEnumerable<T> GetElementsOfType<T>(this Document document) where T : Element
        {
            FilteredElementCollector collection = new FilteredElementCollector(document);
            collection.WherePasses(new ElementClassFilter(typeof(T)));

            return collection.Cast<T>();
        }

        /// <summary>
        /// Get all elements of the given type and element category from a document.
        /// </summary>
        /// <typeparam name="T">The type of the desired element.</typeparam>
        /// <param name="document">The documetn from which the element should be retrieved.</param>
        /// <param name="category">The category of the desired element.</param>
        /// <returns>An enumerable with all desired elements.</returns>
        public static IEnumerable<T> GetElementsOfType<T>(this Document document, BuiltInCategory category) where T : Element
        {
            FilteredElementCollector collection = new FilteredElementCollector(document);

            collection.WherePasses(new LogicalAndFilter(
                                                            new ElementClassFilter(typeof(T)),
                                                            new ElementCategoryFilter(category)));

            return collection.Cast<T>();
        }

        /// <summary>
        /// Get all elements of the given type according to all the given element categories from a document.
        /// </summary>
        /// <typeparam name="T">The type of the desired element.</typeparam>
        /// <param name="document">The document from which the element should be retrieved.</param>
        /// <param name="colCategories">The categories of the desired elements.</param>
        /// <returns>An enumerable with all desired elements.</returns>
        public static IEnumerable<T> GetElementsOfType<T>(this Document document, IEnumerable<BuiltInCategory> colCategories) where T : Element
        {
            // A null category list is treated as an empty one.
            LogicalOrFilter logFilter = new LogicalOrFilter(
                colCategories?.Select(category => new ElementCategoryFilter(category)).Cast<ElementFilter>().ToList() ?? new List<ElementFilter>());

            FilteredElementCollector collection = new FilteredElementCollector(document);

            collection.WherePasses(new LogicalAndFilter(
                                                            new ElementClassFilter(typeof(T)),
                                                            logFilter));

            return collection.Cast<T>();
        }

        public static IEnumerable<T> GetElementsOfNameAndType<T>(this Document document, string strName, StringComparison stringComparison) where T : Element
        {
            return document.GetElementsOfType<T>().Where(item => item.Name.Equals(strName, stringComparison));
        }

        public static IEnumerable<T> GetElementsOfNameAndType<T>(this Document document, string strName) where T : Element
        {
            return document.GetElementsOfNameAndType<T>(strName, StringComparison.Ordinal);
        }

        public static IEnumerable<Element> GetElementsOfType(this Document document, Type type)
        {
            return new FilteredElementCollector(document).WherePasses(new ElementClassFilter(type));
        }

        /// <summary>
        /// Retrieves all the elements and theri element types form a given document.
        /// </summary>
        /// <param name="document">The document from which to retrieve the elements and their element types form.</param>
        /// <returns>Returns all the elements from the document.</returns>
        public static IEnumerable<Element> GetElementsAndTypes(this Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            
            // Type elements and non-type elements are ORed, so this returns every element. A
            // collector must have a filter applied before it can be iterated.
            collector.WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false),
                                                                                  new ElementIsElementTypeFilter(true)));

            return collector;
        }

        public static IEnumerable<RevitLinkType> GetRevitLinkTypes(this Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfClass(typeof(RevitLinkType));
            // The class filter and the category filter are both applied, so only link types in the
            // Revit links category are returned.
            collector.OfCategory(BuiltInCategory.OST_RvtLinks);

            return collector.Cast<RevitLinkType>();
        }

        public static IEnumerable<ExternalFileReference> GetExternalFileReferences(this Document document)
        {
            return document.GetRevitLinkTypes().Select(item => item.GetExternalFileReference());
        }

        public static IEnumerable<string> GetAbsolutePaths(this Document document)
        {
            return document.GetExternalFileReferences().Select(item => ModelPathUtils.ConvertModelPathToUserVisiblePath(item.GetAbsolutePath()));
        }

        public static IEnumerable<Document> GetAllLinkedDocuments(this Document document)
        {
            // The path list is lazy and is enumerated again for each open document.
            IEnumerable<string> lstFileNames = document.GetAbsolutePaths();

            // Only linked models that are currently open in the application are found, matched by
            // full path ignoring case. Links that are not loaded produce nothing.
            return document.Application.Documents.Cast<Document>().Where(itemDocument =>
                                                                            {
                                                                                return lstFileNames.Any(strFileName =>
                                                                                {
                                                                                    return itemDocument.PathName.Equals(strFileName, StringComparison.OrdinalIgnoreCase);
                                                                                });
                                                                            });
        }

        /// <summary>
        /// Deletes all elements of the given type an element category name from a document.
        /// </summary>
        /// <param name="this">The document from which the elements should be deleted.</param>
        /// <param name="type">The type of the elements which should be deleted.</param>
        /// <param name="strElementCategName">The element category name of the elements which should be deleted.</param>
        public static void DeleteElementsOfNameAndType(this Document document, Type type, string strElementCategName)
        {
            // Elements are selected by class and by element name, compared without regard to case.
            List<ElementId> lstElementIds = document.GetElementsOfNameAndType(type, strElementCategName).Cast<Element>().Select(e => e.Id).ToList();

            // Info: Deletes associated dependents together with elements such as flow spaces!
            document.DeleteElements(lstElementIds);
        }

        public static void DeleteElements(this Document document, ICollection<ElementId> elementIds)
        {
            // An empty collection starts no transaction. Deleting also removes dependent elements.
            if (elementIds.Count > 0)
            {
                DaltavoTransactionWrapper.Wrap(document, "Lösche alte Elemente", () => document.Delete(elementIds));
            }
        }

        /// <summary>
        /// Creates a new family type if it doesn't exist.
        /// </summary>
        /// <param name="this">Family Document where family type is created.</param>
        public static void CreateFamilyTypeNotExistent(this Document document, NewTransaction transaction, string typeName = null)
        {
            // This expects a family document. The check runs in debug builds only.
            System.Diagnostics.Debug.Assert(document.IsFamilyDocument);

            FamilyType familyType = document.FamilyManager.CurrentType;
            // A type is created only when the family has no current type. An existing current type
            // is left unchanged.
            if (familyType == null)
            {
                DaltavoTransactionWrapper.Wrap(document, transaction, () =>
                {
                    // When no name is given, the new type is named after the document title.
                    familyType = document.FamilyManager.NewType(typeName == null ? document.Title : typeName);

                    // Hack: Fix the disabled "Apply" button in the family type dialog after loading to project.
                    // The behavior is the same as with a new created family and is only occurs if a new family type is created in code.
                    if (document.FamilyManager.CurrentType == null)
                    {
                        document.FamilyManager.CurrentType = familyType;
                    }
                });
            }
        }

#region Brarivo specific

        /// <summary>
        /// Determines whether nominalen Rohrdurchmesser verwendet werden soll.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static bool UseNominalePipeDiameter(this Document document)
        {
            // Despite its name, this query can write to the document: it may bind project
            // parameters and rewrite the extended settings, each in its own transaction. It must
            // therefore be called where a transaction can be started.
            ProjectInfo projectInfo = document.ProjectInformation;

            // The Connectorsettings are stored in the project info element.
            if (projectInfo != null)
            {
                // If <nominale Rohrweite> already exists in the ProjectNfo  (older projects), return its value and exit function
                Parameter parameter = projectInfo.Parameters.OfType<Parameter>().FirstOrDefault(p => p.Definition.Name == "Nominale Rohrweite");
                // The order of these checks is the migration path. The project parameter wins.
                // Next comes the legacy extended-data key, which is copied into the parameter and
                // then removed. Only when neither exists is the value guessed.
                if (parameter != null)
                {
                    // The value is compared as text, so only a stored value that prints as "1"
                    // counts as true.
                    return ParameterUtils.GetParameterValue(parameter).ToString() == "1"; // 1 = true (in YesNoParameter), 0 = false
                }

                // The Brarivo Connectorsettings are stored in the project info element as extendable settings.
                // The extended data object for all connector settings.
                ExtendedData data = projectInfo.GetExtendedData();
                if (data != null && data.ContainsKey(DaltavoKeysAPI.UseNominalePipeDiameterKey))
                {
                    bool bUseNominalDiameter = data.ReadAsBool(DaltavoKeysAPI.UseNominalePipeDiameterKey);
                    AddCategoryParameters(projectInfo, bUseNominalDiameter, document);

                    // Clear the old data for eliminate confusions with future code.
                    data.RemoveKey(DaltavoKeysAPI.UseNominalePipeDiameterKey);
                    // The key is removed before saving, so the next call finds the project
                    // parameter created by AddCategoryParameters and leaves through the first
                    // branch.
                    DaltavoTransactionWrapper.Wrap(document, "Update Projektname", () => projectInfo.SetDataStorage(data));

                    return bUseNominalDiameter;
                }
                else
                {
                    // Default for projects without connector settings.
                    bool bUseNominalPipeDiameter = false;

                    // Guess due to pipe type on db start.
                    FilteredElementCollector collector = new FilteredElementCollector(document);
                    collector.OfClass(typeof(PipeType));

                    // A project with no pipe type whose name starts with "BrarivoES" is treated
                    // as using nominal diameters. For example, zero pipe types also gives true.
                    PipeType pipeType = collector.Cast<PipeType>().Where(p => !string.IsNullOrEmpty(p.Name) && p.Name.StartsWith("BrarivoES")).FirstOrDefault();
                    if (pipeType == null)
                    {
                        bUseNominalPipeDiameter = true;
                    }

                    AddCategoryParameters(projectInfo, bUseNominalPipeDiameter, document);

                    return bUseNominalPipeDiameter;
                }
            }

            // Without a project info element nothing is written and false is returned.
            return false;
        }

        /// <summary>
        /// Erzeugt ProjectInformation Parameter für DaltavoSettings, falls nicht vorhanden.
        /// </summary>
        /// <param name="document"></param>
        public static void CreateBrarivoProjectInformationParametersIfNotExist(this Document document)
        {
            ProjectInfo projectInfo = document.ProjectInformation;

            // The Connectorsettings are stored in the project info element.
            if (projectInfo != null)
            {
                // If <nominale Rohrweite> already exists in the ProjectInfo  (older projects), exit function
                Parameter parameter = projectInfo.Parameters.OfType<Parameter>().FirstOrDefault(p => p.Definition.Name == "Nominale Rohrweite");
                if (parameter != null)
                {
                    // Both existing-storage cases leave the document unchanged, so a legacy key is
                    // migrated only by UseNominalePipeDiameter.
                    return;
                }

                // The Brarivo Connectorsettings are stored in the project info element as extendable settings.
                // The extended data object for all connector settings.
                ExtendedData data = projectInfo.GetExtendedData();
                if (data != null && data.ContainsKey(DaltavoKeysAPI.UseNominalePipeDiameterKey))
                {
                    return;
                }
                else
                {
                    // A new project gets the parameter with nominal diameters on (true). This
                    // differs from UseNominalePipeDiameter, which guesses from the pipe types.
                    AddCategoryParameters(projectInfo, true, document);
                }
            }
        }

        /// <summary>
        /// Get all independent tags of a document which match the given condition.
        /// </summary>
        /// <param name="document">The document from which the tags should be retrieved.</param>
        /// <param name="predicate">The condition the tags must match.</param>
        /// <returns>The list of all matching tags.</returns>
        public static List<IndependentTag> GetIndependentTags(this Document document, Func<IndependentTag, bool> predicate)
        {
            ElementClassFilter filter = new ElementClassFilter(typeof(IndependentTag));
            FilteredElementCollector collector = new FilteredElementCollector(document);

            return collector.WherePasses(filter).Cast<IndependentTag>().Where(predicate).ToList();
        }

#region Shared parameters

        /// <summary>
        /// Binds <paramref name="sharedParametersToAdd"/> to <paramref name="catSet"/> with a type- or instance-binding.
        /// All shared parameters must be existing in the current shared parameters file.
        /// </summary>
        public static bool BindSharedParametersNoReplace(this Document doc, string sharedParametersFile, List<string> sharedParametersToAdd, CategorySet catSet, bool useTypeBinding, BuiltInParameterGroup? group = null)
        {
            if (doc == null || sharedParametersToAdd == null)
                return false;

            // An empty list counts as success without touching the document. A null document or
            // null list counts as failure.
            if (sharedParametersToAdd.Count < 1)
                return true;

            try
            {
                // With no file given, the content from FamilyParameterManager is written to a new
                // temporary file so that OpenSharedParameterFile has something to read.
                if (String.IsNullOrEmpty(sharedParametersFile))
                {
                    String content = new FamilyParameterManager(doc).GetSharedParametersForFamilyProject();

                    sharedParametersFile = Path.GetTempFileName();
                    File.WriteAllText(sharedParametersFile, content);
                }

                // Ignore already existing SharedParameters
                DefinitionBindingMapIterator it = doc.ParameterBindings.ForwardIterator();
                while (it.MoveNext())
                {
                    Definition definition = it.Key;
                    // This removes names from the caller's list, so the list afterwards holds only
                    // the parameters that still had to be bound. A name is dropped only when its
                    // existing binding has exactly the same categories as catSet; the same name
                    // bound to other categories is bound again below.
                    if (sharedParametersToAdd.Contains(definition.Name) && (it.Current as ElementBinding).Categories.EqualsCategorySet(catSet))
                    {
                        sharedParametersToAdd.Remove(definition.Name);
                    }
                }
                // Every requested name may already be bound to the same categories, in which case
                // nothing is opened or written.
                if (sharedParametersToAdd.Count < 1)
                    return true;


                // The application-wide shared parameter file is switched for the duration of the
                // binding. The finally block always restores it, including on the early false
                // return when the file cannot be opened.
                string backupfile = doc.Application.SharedParametersFilename;
                try
                {
                    // If the given path does not exist, the current application file is left in
                    // place and its definitions are searched instead.
                    if (!String.IsNullOrEmpty(sharedParametersFile) && File.Exists(sharedParametersFile))
                    {
                        doc.Application.SharedParametersFilename = sharedParametersFile;
                    }

                    DefinitionFile defFile = doc.Application.OpenSharedParameterFile();
                    if (defFile == null)
                        return false;

                    Binding binding;
                    if (useTypeBinding)
                    {
                        // A null catSet gives a binding with no categories.
                        binding = catSet == null ? doc.Application.Create.NewTypeBinding() : doc.Application.Create.NewTypeBinding(catSet);
                    }
                    else
                    {
                        binding = catSet == null ? doc.Application.Create.NewInstanceBinding() : doc.Application.Create.NewInstanceBinding(catSet);
                    }
                    DaltavoTransactionWrapper.Wrap(doc, "Familien-Parameter hinzufügen", () =>
                    {
                        defFile.Groups.ToList().ForEach(defGroup =>
                        {
                            defGroup.Definitions.ToList().ForEach(def =>
                            {
                                // A failure on one definition is logged and the loop continues
                                // with the next, so the method still returns true when some
                                // definitions could not be bound.
                                try
                                {
                                    if (!sharedParametersToAdd.Contains(def.Name))
                                        return;

                                    // ReInsert is tried first so an existing binding is updated,
                                    // and Insert is used only when ReInsert reports false. A null
                                    // group falls back to the group stored in the definition.
                                    if (!doc.ParameterBindings.ReInsert(def, binding, group ?? def.ParameterGroup))
                                    {
                                        doc.ParameterBindings.Insert(def, binding, group ?? def.ParameterGroup);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Logger.LogException(exc);
                                }
                            });
                        });
                    });

                    return true;
                }
                finally
                {
                    //Revert to Backup again
                    doc.Application.SharedParametersFilename = backupfile;
                }
            }
            catch (Exception exc)
            {
                Logger.LogException(exc);
            }

            return false;
        }

        /// <summary>
        /// Erzeugt benötigte Project Parameter.
        /// </summary>
        private static void AddCategoryParameters(ProjectInfo projectInfo, bool useNominalDiameter, Document document)
        {
            // Create temporary parameter file
            //
            SharedParameterFileCreatorBase parameterfile = new FamilyParameterManager(document.Application);
            // The shared parameter file must exist before the binding inside the transaction reads
            // from it.
            parameterfile.CreateSharedParameterFileIfNotExisting();

            // Insert Parameter into ProjectInfo
            //
            CategorySet catSet = new CategorySet();
            catSet.Insert(((Element)projectInfo).Category);

            ProjectParameterManager projectParameterManager = new ProjectParameterManager(((Element)projectInfo).Document.Application);
            DaltavoTransactionWrapper.Wrap(document, "Projekt-Parameter hinzufügen", () =>
            {
                // The binding runs with NewTransaction.No because it is already inside the
                // wrapping transaction.
                projectParameterManager.BindParamtersWithExternalDefinition(((Element)projectInfo).Document, Resources.ConnectioSettingsConstants.BUNDLE_SETTING_NAME, catSet, BuiltInParameterGroup.INVALID, true, NewTransaction.No);

                // Delete temporary file
                parameterfile.Dispose();

                // The parameter is looked up only after binding, because on first use it does not
                // exist until the binding above has run.
                Parameter parameter = document.ProjectInformation?.Parameters.OfType<Parameter>()
                              .FirstOrDefault(p => p.Definition.Name == "Nominale Rohrweite");
                if (parameter != null)
                {
                    // The value is set inside the same transaction as the binding, so both are
                    // committed or rolled back together.
                    ParameterUtils.SetParameterValue(parameter, useNominalDiameter, NewTransaction.No);
                }
            });
        }

        #endregion // Shared parameters

        #endregion
    }



}
