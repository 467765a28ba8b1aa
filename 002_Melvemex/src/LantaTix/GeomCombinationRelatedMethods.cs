/*
 * Recreates geometry combinations from the source document inside the target document. For each
 * source combination, its generic-form members and nested combination members are replaced by
 * their counterparts already created in the target, and those counterparts are combined inside the
 * shared transaction. A valid result has its source and target ids recorded and its related data
 * copied. A failure adds its message to the shared message list and yields null for that
 * combination.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.ApplicationServices;

namespace LantaTix
{
    public class GeomCombinationRelatedMethods : BaseRelatedMethods<Autodesk.Revit.DB.GeomCombination>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeomCombinationRelatedMethods(ExecutionProcess executionProcess) : base(executionProcess)
        {
            RuntimeGuard.Instance.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Autodesk.Revit.DB.GeomCombination> CreateAllElements()
        {
            List<Autodesk.Revit.DB.GeomCombination> allGeomCombinations = new List<Autodesk.Revit.DB.GeomCombination>();

            // A source combination whose copy fails comes back null and is left out, so the
            // returned list can be shorter than the source list.
            foreach (Autodesk.Revit.DB.GeomCombination thisFamily in base.GetAllElements())
            {
                Autodesk.Revit.DB.GeomCombination gcs = CreateElement(thisFamily);
                if (gcs != null)
                {
                    allGeomCombinations.Add(gcs);
                }
            }
            return allGeomCombinations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Autodesk.Revit.DB.GeomCombination CreateElement(Autodesk.Revit.DB.GeomCombination thisFamily)
        {
            Autodesk.Revit.DB.GeomCombination newCombination = null;

            try
            {
                List<Autodesk.Revit.DB.CombinableElement> eleAll = thisFamily.AllMembers.Cast<Autodesk.Revit.DB.CombinableElement>().ToList();

                List<Autodesk.Revit.DB.CombinableElement> combinableMembers = new List<Autodesk.Revit.DB.CombinableElement>();

                // Members that are neither generic forms nor geometry combinations are skipped,
                // and so are members that have no counterpart in the target document.
                foreach (Autodesk.Revit.DB.CombinableElement member in eleAll)
                {
                    if (member is Autodesk.Revit.DB.GenericForm)
                    {
                        Autodesk.Revit.DB.GenericForm form = CurrentProcess().GenericFormRelated().GetCreatedGenericForm(member as Autodesk.Revit.DB.GenericForm);

                        if (form != null)
                        {
                            combinableMembers.Add(form);
                        }
                    }
                    else
                    if (member is Autodesk.Revit.DB.GeomCombination)
                    {
                        Autodesk.Revit.DB.GeomCombination combination = GetCreatedGeomCombination(member as Autodesk.Revit.DB.GeomCombination);
                        if (combination != null)
                        {
                            combinableMembers.Add(combination);
                        }
                    }
                }


                // Combining needs at least two members. If a source combination has three members
                // and one has no counterpart, the other two are combined; if only one is left,
                // nothing is created.
                if (combinableMembers.Count > 1)
                {
                    Autodesk.Revit.DB.CombinableElementArray combinableElementArray = new Autodesk.Revit.DB.CombinableElementArray();

                    combinableMembers.ForEach(item => combinableElementArray.Append(item));

                    try
                    {
                        NewTransaction().Start();
                        newCombination = NewDocumentFromFile().CombineElements(combinableElementArray);
                        NewTransaction().Commit();
                    }
                    catch (Exception ex1)
                    {
                        // Rolling back ends the shared transaction so that later steps can start
                        // it again, and the error message is kept.
                        NewTransaction().RollBack();
                        StringListRelated().Add(ex1.Message);
                    }

                }

                // Only a valid combination has its ids recorded and its data copied; otherwise the
                // result is reset to null.
                if (ElementValidation.IsValid(newCombination))
                {
                    //save element id into a dictionary
                    DataRelated().AddKeyValuePair(thisFamily.Id, newCombination.Id);
                    //collect all data related with thie element
                    GetAllDataFromSpecificElement(thisFamily, newCombination);
                }
                else
                {
                    newCombination = null;
                }
            }
            catch (Exception ex1)
            {
                StringListRelated().Add(ex1.Message);
            }
            return newCombination;
        }
    }
}
