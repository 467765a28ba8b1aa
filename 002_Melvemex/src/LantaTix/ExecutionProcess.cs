/*
 * Holds the shared state for copying model content from a source Revit file into a target document
 * that the caller supplies. The source file is opened only when first requested and is closed
 * without saving on Dispose, while the target document is never closed here. Execute builds one
 * helper per element kind and hands each of them this instance, giving them the documents, the
 * shared transaction and the message list. It then prepares data and creates elements kind by kind
 * in a fixed order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.ApplicationServices;

namespace LantaTix
{
    /// <summary>
    /// Implements IDisposable because it may own an open source document and a transaction, so
    /// callers should dispose it once Execute has finished.
    /// </summary>
    public class ExecutionProcess : IDisposable
    {
        private Autodesk.Revit.ApplicationServices.Application applicationRevit;

        /// <summary>
        /// Path of the source file; only its FullName is read, at the moment the source document is
        /// first opened.
        /// </summary>
        private FileInfo fileInfoForExecution;

        /// <summary>
        /// Source document, null until OldDocumentFromFile first opens it; this instance owns it
        /// and closes it in Dispose.
        /// </summary>
        private Document oldDocument;

        /// <summary>
        /// Target document received from the caller; Dispose does not close it, so the caller keeps
        /// ownership of it.
        /// </summary>
        private Document newDocument;

        private DocumentCollector oldDocumentCollector;

        private DocumentCollector newDocumentCollector;

        /// <summary>
        /// One transaction on the target document, shared by every caller of NewTransaction; it is
        /// created on first request and disposed in Dispose.
        /// </summary>
        private Autodesk.Revit.DB.Transaction currentTransaction;

        /// <summary>
        /// Messages appended by the helpers when their steps throw; the list is created on first
        /// access.
        /// </summary>
        private List<string> stringContains;

        private ModelFilterRelated currentFilter;

        private ModelFilterRelatedByCenter filterbyCenter;

        private GenericFormRelatedMethods genericFormRelatedMethods;

        private BeamRelatedMethods beamRelatedMethods;

        private GeomCombinationRelatedMethods geomCombinationRelatedMethods;

        private DoorRelatedMethods doorRelatedMethods;

        private DuctTerminalRelatedMethods ductTerminalRelatedMethods;

        private ColumnRelatedMethods columnRelatedMethods;

        private DataRelatedMethods dataRelatedMethods;

        internal Autodesk.Revit.ApplicationServices.Application Application {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => applicationRevit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal FileInfo FileInfoForExecution() => fileInfoForExecution;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Document OldDocumentFromFile()
        {
            // The document is opened only once, and later calls return the cached instance, so all
            // helpers work on the same source document.
            if (oldDocument == null)
            {
                //open old document
                oldDocument = applicationRevit.OpenDocumentFile(fileInfoForExecution.FullName);
            }
            return oldDocument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Document NewDocumentFromFile() => newDocument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DocumentCollector OldDocumentCollector()
        {
            if (oldDocumentCollector == null)
            {
                // Building the collector opens the source document first if it is not open yet.
                oldDocumentCollector = new DocumentCollector(OldDocumentFromFile());
            }
            return oldDocumentCollector;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DocumentCollector NewDocumentCollector()
        {
            if (newDocumentCollector == null)
            {
                newDocumentCollector = new DocumentCollector(NewDocumentFromFile());
            }
            return newDocumentCollector;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Autodesk.Revit.DB.Transaction NewTransaction()
        {
            if (currentTransaction == null)
            {
                // Named after the runtime class name, which is ExecutionProcess for this class.
                // Because every caller receives this one object, each Start must be ended by
                // Commit or RollBack before the next Start.
                currentTransaction = new Autodesk.Revit.DB.Transaction(NewDocumentFromFile(), GetType().Name);
            }
            return currentTransaction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> StringListRelated()
        {
            // Created on first access, so callers never get null and all of them append to the
            // same list.
            if (stringContains == null)
            {
                stringContains = new List<string>();
            }
            return stringContains;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ModelFilterRelated CurrentFilter() => currentFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCurrentFilter(ModelFilterRelated value) => currentFilter = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ModelFilterRelatedByCenter FilterByCenter() => filterbyCenter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFilterByCenter(ModelFilterRelatedByCenter value) => filterbyCenter = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal GenericFormRelatedMethods GenericFormRelated() => genericFormRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGenericFormRelated(GenericFormRelatedMethods value) => genericFormRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BeamRelatedMethods BeamRelated() => beamRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBeamRelated(BeamRelatedMethods value) => beamRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal GeomCombinationRelatedMethods GeomCombinationRelated() => geomCombinationRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGeomCombinationRelated(GeomCombinationRelatedMethods value) => geomCombinationRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DoorRelatedMethods DoorRelated() => doorRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDoorRelated(DoorRelatedMethods value) => doorRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DuctTerminalRelatedMethods DuctTerminalRelated() => ductTerminalRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDuctTerminalRelated(DuctTerminalRelatedMethods value) => ductTerminalRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ColumnRelatedMethods ColumnRelated() => columnRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetColumnRelated(ColumnRelatedMethods value) => columnRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DataRelatedMethods DataRelated() => dataRelatedMethods;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDataRelated(DataRelatedMethods value) => dataRelatedMethods = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionProcess(Autodesk.Revit.ApplicationServices.Application applicationRevit, FileInfo fileInfoForExecution, Document newDocument, bool getDataFromVoid)
        {
            RuntimeGuard.Instance.Initialize();
            this.applicationRevit = applicationRevit;
            this.fileInfoForExecution = fileInfoForExecution;
            // Nothing is opened here; the source document stays closed until something first asks
            // for it.
            this.newDocument = newDocument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            // All helpers are created before any work starts, because a helper may reach a sibling
            // through its getter; for example, combinations look up generic forms that have
            // already been created.
            SetCurrentFilter(new ModelFilterRelated(this));
            SetFilterByCenter(new ModelFilterRelatedByCenter(this));
            SetGenericFormRelated(new GenericFormRelatedMethods(this));
            SetBeamRelated(new BeamRelatedMethods(this));
            SetGeomCombinationRelated(new GeomCombinationRelatedMethods(this));
            SetDoorRelated(new DoorRelatedMethods(this));
            SetDuctTerminalRelated(new DuctTerminalRelatedMethods(this));
            SetColumnRelated(new ColumnRelatedMethods(this));
            SetDataRelated(new DataRelatedMethods(this));

            // Data preparation runs before any creation step.
            DataRelated().PrepareData();

            // Generic forms are created before geometry combinations, since combinations are
            // assembled from the forms already copied into the target document.
            GenericFormRelated().CreateAllElements();
            BeamRelated().CreateAllElements();
            GeomCombinationRelated().CreateAllElements();
            DoorRelated().CreateAllElements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // The transaction is released before the source document is closed, and each field is
            // set to null so a second Dispose call does nothing.
            if (currentTransaction != null)
            {
                currentTransaction.Dispose();
                currentTransaction = null;
            }
            if (oldDocument != null)
            {
                // Closed without saving, so the source file on disk is left unchanged.
                oldDocument.Close(false);
                oldDocument.Dispose();
                oldDocument = null;
            }
        }
    }
}
