#define DEBUG

using System;
using System.Collections.Generic;
using System.Linq;

namespace CompositeFittings
{
    internal class CompositeFittingFamilyLoader : PlPlacer.FamilyLoading.FamilyLoaderBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CompositeFittingFamilyLoader(Autodesk.Revit.DB.Document document,bool option,FamilyLoadingServices.IFamilyTemplateLocator firstService,FamilyLoadingServices.IFamilyFileProvider secondService,FamilyLoadingServices.IFamilyContentBuilder thirdService,FamilyLoadingServices.IFamilyLoadListener fourthService):base(document,option,firstService,secondService,thirdService,fourthService)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Autodesk.Revit.DB.Family LoadFamily(Melvemex.Autorouting.TL.TLOFamilyDefinition familyDefinition,Melvemex.Autorouting.TL.TLOFamilyContentBase familyContent,System.Collections.Generic.Dictionary<string,bool> options)
        {
            Melvemex.Autorouting.TL.TLOCompositeFittingFamilyDefinition compositeDefinition = ((object)familyDefinition as Melvemex.Autorouting.TL.TLOCompositeFittingFamilyDefinition);
            Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent compositeContent = ((object)familyContent as Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent);

            ArgumentGuards.Guard.NotNull(compositeDefinition,MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(224706));
            ArgumentGuards.Guard.NotNull(compositeContent,MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(224780));

            GetStatusReporter().ReportLoading(familyDefinition.FamilyName);

            // A family found by this lookup is returned unchanged. The composite is built only
            // when the lookup yields null.
            Autodesk.Revit.DB.Family family = FindLoadedFamily(familyDefinition, options);

            bool familyMissing = ((object)family==null);

            if(familyMissing)
            {
                family=CreateCompositeFamily(compositeDefinition,compositeContent, options);
            }

            Autodesk.Revit.DB.Family result=family;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Family CreateCompositeFamily(Melvemex.Autorouting.TL.TLOCompositeFittingFamilyDefinition compositeDefinition,Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent compositeContent, System.Collections.Generic.Dictionary<string, bool> options)
        {
            Autodesk.Revit.DB.Family family = null;
            // Every nested fitting family is created or found in the project first, because the
            // composite document loads them from their project copies.
            System.Collections.Generic.Dictionary<System.Guid,NestedFitting >nestedFittings=LoadNestedFittings(compositeContent,options);
            Autodesk.Revit.DB.Document compositeFamilyDocument = null;
            bool documentOpen;

            try
            {
                compositeFamilyDocument=CreateCompositeFamilyDocument(compositeDefinition,compositeContent,nestedFittings);
                // The finished composite is loaded into the project document. Its own document is
                // closed without saving in the finally block whether or not the load succeeds. If
                // creating the document throws, the variable is still null and nothing is closed.
                family=compositeFamilyDocument.LoadFamily(GetTargetDocument(), (Autodesk.Revit.DB.IFamilyLoadOptions)new PlPlacer.RevitSupport.FamilyLoadOptions(compositeFamilyDocument.Title,GetTargetDocument().PathName));
            }
            finally
            {
                // This is null only when CreateCompositeFamilyDocument threw before returning.
                documentOpen =((object)compositeFamilyDocument!=null);
                if(documentOpen)
                {
                    compositeFamilyDocument.Close(false);
                }
            }

            Autodesk.Revit.DB.Family result=family;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Collections.Generic.Dictionary<System.Guid,NestedFitting > LoadNestedFittings(Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent compositeContent, System.Collections.Generic.Dictionary<string, bool> options)
        {
            System.Collections.Generic.Dictionary<System.Guid,NestedFitting > nestedFittings=new System.Collections.Generic.Dictionary<System.Guid,NestedFitting >();
            foreach (System.Collections.Generic.KeyValuePair<System.Guid,Melvemex.Autorouting.TL.TLOFittingFamilyContent >fittingEntry in (compositeContent.Fittings))
            {
                Melvemex.Autorouting.TL.TLOFittingFamilyContent fittingContent=fittingEntry.Value;
                Melvemex.Autorouting.TL.TLOFittingFamilyDefinition fittingDefinition=fittingContent.GetFittingFamilyDefinition();
                Autodesk.Revit.DB.Family fittingFamily=null;

                PlPlacer.FamilyLoading.RevitFamilyLoader fittingFamilyCreator=new PlPlacer.FamilyLoading.RevitFamilyLoader(GetTemplateProvider(), GetUnitConverter(), GetGeometryBuilder(), GetStatusReporter());

                // This picks which creation call is used for every fitting in the loop. Both are
                // given the same project document and fitting definition.
                bool useAlternativeCreation=IsReplaceSpecified();

                Autodesk.Revit.DB.FamilySymbol fittingSymbol;

                if (useAlternativeCreation)
                {
                    fittingFamily=fittingFamilyCreator.ReloadFamily(GetTargetDocument(), fittingDefinition, fittingContent);
                }
                else
                {
                    fittingFamily=fittingFamilyCreator.LoadFamily(GetTargetDocument(), fittingDefinition, fittingContent,options);
                }
                ArgumentGuards.Guard.NotNull(fittingFamily);

                fittingSymbol=GetGeometryBuilder().FindDefaultSymbol(fittingFamily);

                // Keys come from compositeContent.Fittings, so later steps use the same Guid to
                // find each fitting's parameter definition.
                nestedFittings[fittingEntry.Key]=new NestedFitting(fittingContent, fittingSymbol);
            }
            {
                System.Collections.Generic.Dictionary<System.Guid,NestedFitting > result=nestedFittings;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Document CreateCompositeFamilyDocument(Melvemex.Autorouting.TL.TLOCompositeFittingFamilyDefinition compositeDefinition, Melvemex.Autorouting.TL.TLOCompositeFittingFamilyContent compositeContent, System.Collections.Generic.Dictionary<System.Guid,NestedFitting> nestedFittings)
        {
            Autodesk.Revit.DB.Document compositeFamilyDocument = CreateDocumentFromTemplate(compositeDefinition);

            LoadNestedFamilies(compositeFamilyDocument,nestedFittings);
            // The order matters. LoadNestedFamilies sets each nested symbol, and the parameter
            // transfer reads it through GetNestedSymbol, so the transfer must come second.
            TransferNestedFittingParameters(compositeFamilyDocument, compositeDefinition.Parameters,nestedFittings);

            // This runs after the nested transfers, on the composite's current type.
            SetParameterValues(compositeFamilyDocument,compositeFamilyDocument.FamilyManager.CurrentType,compositeDefinition, compositeContent.ParametersContent);

            GetGeometryBuilder().AddContent(compositeDefinition.FamilyName,compositeFamilyDocument);
            Autodesk.Revit.DB.Document result=compositeFamilyDocument;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadNestedFamilies(Autodesk.Revit.DB.Document compositeFamilyDocument, System.Collections.Generic.Dictionary<System.Guid,NestedFitting> nestedFittings)
        {
            foreach (NestedFitting nestedFitting in nestedFittings.Values)
            {
                // A family already in the composite document with the same name, ignoring case, is
                // reused rather than loaded again, so fittings that share a family load it only
                // once. SingleOrDefault throws if more than one family matches the name.
                Autodesk.Revit.DB.Family nestedFamily = System.Linq.Enumerable.SingleOrDefault<Autodesk.Revit.DB.Family>(RevitModelTools.ElementQueries.GetElementsOfClassNamed<Autodesk.Revit.DB.Family>(compositeFamilyDocument,nestedFitting.GetFittingSymbol().Family.Name, System.StringComparison.OrdinalIgnoreCase));

                bool familyMissing =((object)nestedFamily==null);
                if(familyMissing)
                {
                    // EditFamily opens a separate family document. The finally block must close it
                    // even if the rename or load fails, or it stays open in the session.
                    Autodesk.Revit.DB.Document nestedFittingDocument = nestedFitting.GetFittingSymbol().Document.EditFamily(nestedFitting.GetFittingSymbol().Family);

                    try
                    {
                        // The type is renamed in the edited copy before it is loaded, so only the
                        // composite receives the new name. The copy is closed without saving, so
                        // the project's family keeps its old type name.
                        RenameScheduleFamilySymbol(nestedFittingDocument);

                        nestedFamily=nestedFittingDocument.LoadFamily(compositeFamilyDocument, (Autodesk.Revit.DB.IFamilyLoadOptions)new PlPlacer.RevitSupport.FamilyLoadOptions(nestedFittingDocument.Title, compositeFamilyDocument.PathName));
                    }
                    finally
                    {
                        nestedFittingDocument.Close(false);
                    }
                }
                // Picks the symbol whose name equals the nested family's name, ignoring case.
                // OrderByDescending on a bool puts true before false, and the sort is stable, so
                // with no name match the first symbol in id order is used. If the family has no
                // symbols this stores null, and the IsActive check during parameter transfer then
                // throws NullReferenceException.
                nestedFitting.SetNestedSymbol(System.Linq.Enumerable.FirstOrDefault<Autodesk.Revit.DB.FamilySymbol>((System.Linq.Enumerable.OrderByDescending((System.Linq.Enumerable.OfType<Autodesk.Revit.DB.FamilySymbol>(((System.Linq.Enumerable.Select((nestedFamily.GetFamilySymbolIds()), (item) => compositeFamilyDocument.GetElement(item)))))), (item) =>  (System.String.Equals(item.Name, nestedFamily.Name,System.StringComparison.OrdinalIgnoreCase))))));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenameScheduleFamilySymbol(Autodesk.Revit.DB.Document nestedFittingDocument)
        {
            // First throws InvalidOperationException when no symbol in the fitting document
            // carries the looked-up parameter.
            Autodesk.Revit.DB.FamilySymbol scheduleFamilySymbol = System.Linq.Enumerable.First<Autodesk.Revit.DB.FamilySymbol>(RevitModelTools.ElementQueries.GetElementsOfClass<Autodesk.Revit.DB.FamilySymbol>(nestedFittingDocument),(item)=> (object)RevitModelTools.ElementHelpers.GetParameterByName(item, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227118)) != null);
            // The new type name is the document title without its extension, e.g. "Elbow.rfa"
            // becomes "Elbow".
            TransactionHelpers.NamedTransaction.Wrap(nestedFittingDocument,MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(224848),() => scheduleFamilySymbol.Name = System.IO.Path.GetFileNameWithoutExtension(nestedFittingDocument.Title));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TransferNestedFittingParameters(Autodesk.Revit.DB.Document compositeFamilyDocument,System.Collections.Generic.IReadOnlyDictionary<System.Guid,Melvemex.Autorouting.TL.TLOParameterDefinition> parameterDefinitions, System.Collections.Generic.Dictionary<System.Guid,NestedFitting> nestedFittings)
        {
            // The preprocessor removes the CustomFittingCreated warning raised when this
            // transaction commits. Other failures are only written to the debug output and stay in
            // place.
            TransactionHelpers.NamedTransaction.Wrap(compositeFamilyDocument,MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(224924),new CustomFittingFailuresPreprocessor(),() =>
                {
                    foreach (System.Collections.Generic.KeyValuePair<Guid,NestedFitting> fittingEntry in (nestedFittings))
                    {
                        // A symbol has to be active before the parameter transfer can use it.
                        // Activate is called only when needed to avoid extra regeneration.
                        bool symbolInactive =(!fittingEntry.Value.GetNestedSymbol().IsActive);

                        if(symbolInactive)
                        {
                            fittingEntry.Value.GetNestedSymbol().Activate();
                        }

                        PlPlacer.FamilyLoading.FamilyParameterWriter parameterTransfer=new PlPlacer.FamilyLoading.FamilyParameterWriter(GetUnitConverter());
                        // The indexer throws KeyNotFoundException unless every fitting key also
                        // appears in the composite definition's parameters. The two key sets must
                        // match.
                        parameterTransfer.SetParameterValue(compositeFamilyDocument,parameterDefinitions[fittingEntry.Key],fittingEntry.Value.GetNestedSymbol().Id);
                    }
                }, (System.Action)null, (System.Action)null);
        }

        /// <summary>
        /// Applied only to the parameter-transfer transaction of the composite family document.
        /// </summary>
        private class CustomFittingFailuresPreprocessor:Autodesk.Revit.DB.IFailuresPreprocessor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Autodesk.Revit.DB.FailureProcessingResult PreprocessFailures(Autodesk.Revit.DB.FailuresAccessor failuresAccessor)
            {
                // This stays Continue in every case. Warnings are deleted or logged but never
                // cause a rollback.
                Autodesk.Revit.DB.FailureProcessingResult processingResult=Autodesk.Revit.DB.FailureProcessingResult.Continue;
                foreach (Autodesk.Revit.DB.FailureMessageAccessor failureMessage in failuresAccessor.GetFailureMessages())
                {
                    bool isCustomFittingCreated =(failureMessage.GetFailureDefinitionId()==Autodesk.Revit.DB.BuiltInFailures.FamilyFailures.CustomFittingCreated);

                    if(isCustomFittingCreated)
                    {
                        failuresAccessor.DeleteWarning(failureMessage);
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine(GetFailureDefinitionName(failureMessage.GetFailureDefinitionId()));
                    }
                }
                {
                    Autodesk.Revit.DB.FailureProcessingResult result=processingResult;
                    return result;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private string GetFailureDefinitionName(Autodesk.Revit.DB.FailureDefinitionId failureDefinitionId)
            {
                // An empty string is returned when no built-in id matches. If several match, the
                // last one found is kept.
                string failureName=string.Empty;
                // This scans each nested group type of BuiltInFailures for static properties
                // holding a FailureDefinitionId. For example, the removed warning would read
                // "BuiltInFailures.FamilyFailures.CustomFittingCreated", since Type.Delimiter is
                // '.'.
                System.Collections.Generic.List<System.Type> failureGroups=new System.Collections.Generic.List<System.Type>(typeof(Autodesk.Revit.DB.BuiltInFailures).GetNestedTypes());
                foreach (System.Type failureGroup in failureGroups)
                {
                    System.Collections.Generic.List<System.Reflection.PropertyInfo> properties=new System.Collections.Generic.List<System.Reflection.PropertyInfo>(failureGroup.GetProperties());
                    foreach (System.Reflection.PropertyInfo property in properties)
                    {
                        // Passing null as the target is only valid because these properties are
                        // static.
                        object value=property.GetValue(null,null);

                        bool isFailureDefinitionId =(value is Autodesk.Revit.DB.FailureDefinitionId);

                        if(isFailureDefinitionId)
                        {
                            bool isMatch=(failureDefinitionId ==(Autodesk.Revit.DB.FailureDefinitionId)value);

                            if(isMatch)
                            {
                                failureName=typeof(Autodesk.Revit.DB.BuiltInFailures).Name+Type.Delimiter+failureGroup.Name+Type.Delimiter+property.Name;
                            }
                        }
                    }
                }
                {
                    string result=failureName;
                    return result;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CustomFittingFailuresPreprocessor()
            {
                GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            }
        }

        /// <summary>
        /// Tracks one fitting through the build. It holds the content, the fitting symbol in the
        /// project, and the matching symbol inside the composite document. The nested symbol stays
        /// null until LoadNestedFamilies sets it.
        /// </summary>
        private class NestedFitting
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Melvemex.Autorouting.TL.TLOFittingFamilyContentBase fittingContent;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Autodesk.Revit.DB.FamilySymbol fittingSymbol;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Autodesk.Revit.DB.FamilySymbol nestedSymbol;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            public Melvemex.Autorouting.TL.TLOFittingFamilyContentBase GetFittingContent()
            {
                    return fittingContent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            private void SetFittingContent(Melvemex.Autorouting.TL.TLOFittingFamilyContentBase value)
            {
                    fittingContent=value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            public Autodesk.Revit.DB.FamilySymbol GetFittingSymbol()
            {
                    return fittingSymbol;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            private void SetFittingSymbol(Autodesk.Revit.DB.FamilySymbol value)
            {
                    fittingSymbol=value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            public Autodesk.Revit.DB.FamilySymbol GetNestedSymbol()
            {
                    return nestedSymbol;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName]
            public void SetNestedSymbol(Autodesk.Revit.DB.FamilySymbol value)
            {
                    nestedSymbol=value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NestedFitting(Melvemex.Autorouting.TL.TLOFittingFamilyContentBase content, Autodesk.Revit.DB.FamilySymbol symbol)
            {
                GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
                SetFittingContent(content);
                SetFittingSymbol(symbol);
            }
        }
    }
}
