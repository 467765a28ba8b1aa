namespace RevitServices
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using PlacerContracts;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;
    using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;
    using Melvemex.UIPlPlacer.Client.UL.Enums;

    /// <summary>
    /// Copies one of the piping, fittings or bendable schedules from its template file into the
    /// open document, renames it for the brand and, for a non-generic brand, filters its rows by
    /// the brand value.
    /// </summary>
    public class ScheduleCopier : IScheduleManager
    {
        private readonly KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP brand;
        
        private readonly Document document;

        private readonly IAddInFolderProvider folderProvider;

        /// <summary>
        /// These three branded names are empty until InitializeBrandedScheduleNames runs, so any
        /// method that reads them must call it first.
        /// </summary>
        private string bendableScheduleName;
        
        private string fittingsScheduleName;
        
        private string pipingScheduleName;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleCopier(Document document, IAddInFolderProvider folderProvider, KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP brand)
            
        {
            if (document == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(11056));
            }

            if (folderProvider == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13446));
            }

            if (brand == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13482));
            }

            this.document = document;
            this.folderProvider = folderProvider;
            this.brand = brand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasScheduleTemplate(ScheduleType scheduleType)
        {
            if (!Enum.IsDefined(typeof(ScheduleType), scheduleType))
            {
                throw new InvalidEnumArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13512), (int)scheduleType, typeof(ScheduleType));
            }

            // Only the generic name is needed here; the branded name from the out parameter is
            // discarded, so this check does not depend on the branded names having been built.
            string templateName = this.GetScheduleNames(scheduleType, out _);

            return File.Exists(Path.Combine(this.folderProvider.GetScheduleTemplateFolder(), templateName + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13540)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateSchedule(ScheduleType scheduleType, int filterFieldIndex)
        {
            if (!Enum.IsDefined(typeof(ScheduleType), scheduleType))
            {
                throw new InvalidEnumArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13512), (int)scheduleType, typeof(ScheduleType));
            }

            // Zero and negative indexes are rejected before any transaction starts, so a bad index
            // never leaves a half-copied schedule behind.
            if (filterFieldIndex <= 0)
            {
                throw new ArgumentOutOfRangeException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13552));
            }

            // Must run before GetScheduleNames, which hands out the branded name fields; without
            // it the branded name would be null on the first call.
            this.InitializeBrandedScheduleNames();

            string brandedSchedule;
            string genericScheduleName = this.GetScheduleNames(scheduleType, out brandedSchedule);

            // The collector is built once and passed on to RenameAndFilterSchedule, which runs its
            // query again after the copy, so the schedule pasted in between is found there.
            FilteredElementCollector views = new FilteredElementCollector(this.document).OfClass(typeof(View));

            ViewSchedule existingSchedule = views.FirstOrDefault(view => view.Name.Equals(brandedSchedule, StringComparison.InvariantCultureIgnoreCase)) as ViewSchedule;
            // A schedule already carrying the branded name, compared ignoring case, makes the call
            // a no-op, so repeated calls do not add duplicates.
            if (existingSchedule != null)
            {
                return;
            }
            
            using (Transaction transaction = new Transaction(this.document))
            {
                TransactionStatus startStatus = transaction.Start(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13604));
                if (startStatus != TransactionStatus.Started)
                {
                    return;
                }

                // Failure handling has to be set after Start and before any change, so that
                // warnings raised by the copy go to the preprocessor.
                SetFailureHandling(transaction);

                // The copy must come before the rename, because the rename looks the schedule up
                // in this document by its generic name.
                this.CopyScheduleFromTemplate(genericScheduleName);
                this.RenameAndFilterSchedule(views, genericScheduleName, brandedSchedule, filterFieldIndex);

                TransactionStatus commitStatus = transaction.Commit();
                if (commitStatus != TransactionStatus.Committed && transaction.GetStatus() == TransactionStatus.Started)
                {
                    transaction.RollBack();
                }
            }
        }

        /// <summary>
        /// Returns true only when none of the three branded schedules for the current brand exist
        /// in the document, matched ignoring case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasNoBrandedSchedules()
        {
            this.InitializeBrandedScheduleNames();

            int schedulesCount = new FilteredElementCollector(this.document)
                .OfClass(typeof(View))
                .Where(view => { return view.Name.Equals(this.bendableScheduleName, StringComparison.InvariantCultureIgnoreCase) || view.Name.Equals(this.fittingsScheduleName, StringComparison.InvariantCultureIgnoreCase) || view.Name.Equals(this.pipingScheduleName, StringComparison.InvariantCultureIgnoreCase); }).ToList().Count;
            
            if (schedulesCount == 0)
            {
                return true;
            }
            
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyScheduleFromTemplate(string scheduleName)
        {
            // Opens the template as a separate document; it is closed without saving at the end,
            // but an exception thrown before that point leaves it open.
            Document templateDocument = this.document.Application.OpenDocumentFile(Path.Combine(this.folderProvider.GetScheduleTemplateFolder(), scheduleName + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13540)));

            FilteredElementCollector templateViews = new FilteredElementCollector(templateDocument).OfClass(typeof(View));
            
            ViewSchedule schedule = null;
            foreach (Element element in templateViews)
            {
                // Every view is checked with no early exit, so if several share the name, the last
                // one found wins; a view with that name that is not a schedule leaves the result
                // null.
                if (element is View view && view.Name.Equals(scheduleName, StringComparison.InvariantCultureIgnoreCase))
                {
                    schedule = element as ViewSchedule;
                }
            }

            if (schedule != null)
            {
                // The same handler type is also used as the failures preprocessor in
                // SetFailureHandling.
                IDuplicateTypeNamesHandler handler = new Melvemex.Productline.Generator.ExistingElementCheckHandler();

                CopyPasteOptions options = new CopyPasteOptions();
                options.SetDuplicateTypeNamesHandler(handler);

                ElementTransformUtils.CopyElements(templateDocument, new ElementId[] { schedule.Id }, this.document, Transform.Identity, options);

                // Regenerating makes the pasted schedule available before the rename step searches
                // for it.
                this.document.Regenerate();
            }

            templateDocument.Close(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameAndFilterSchedule(FilteredElementCollector views, string genericScheduleName, string brandedScheduleName, int filterFieldIndex)
        {
            // If the document already held a view with the generic name, the first match is
            // renamed, which may not be the copy that was just pasted in.
            Element element = views.FirstOrDefault(v => { return v.Name.Equals(genericScheduleName, StringComparison.InvariantCultureIgnoreCase); });
            if (element is ViewSchedule schedule)
            {
                schedule.Name = brandedScheduleName;
                // Writes the branded name into the cell at row 0, column 1 of the first section,
                // so the visible title matches the new view name.
                schedule.GetTableData().GetSectionData(0).SetCellText(0, 1, brandedScheduleName);

                // Generic brands keep every row; any other brand adds an Equal filter on the field
                // at filterFieldIndex, compared against the brand value.
                if (!this.brand.IsGeneric)
                {
                    ScheduleFilter filter = new ScheduleFilter(schedule.Definition.GetField(filterFieldIndex).FieldId, ScheduleFilterType.Equal, this.brand.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE());
                    schedule.Definition.AddFilter(filter);
                }

                this.document.Regenerate();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetScheduleNames(ScheduleType scheduleType, out string brandedScheduleName)
        {
            string genericScheduleName;

            // The value not defined in the enum is rejected by the public callers, so the default
            // branch is reached only through a new member added without a case here.
            switch (scheduleType)
            {
                case ScheduleType.PipingSchedule:
                    genericScheduleName = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13636);
                    brandedScheduleName = this.pipingScheduleName;
                    break;

                case ScheduleType.FittingsSchedule:
                    genericScheduleName = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13690);
                    brandedScheduleName = this.fittingsScheduleName;
                    break;

                case ScheduleType.BendableSchedule:
                    genericScheduleName = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13764);
                    brandedScheduleName = this.bendableScheduleName;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13512));
            }

            return genericScheduleName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeBrandedScheduleNames()
        {
            // Each format string receives the brand value, so the three branded names change
            // together when the brand changes.
            this.pipingScheduleName = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13816), this.brand.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE());
            this.fittingsScheduleName = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13874), this.brand.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE());
            this.bendableScheduleName = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13924), this.brand.EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetFailureHandling(Transaction transaction)
        {
            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
            Melvemex.Productline.Generator.ExistingElementCheckHandler preprocessor = new Melvemex.Productline.Generator.ExistingElementCheckHandler();

            options.SetFailuresPreprocessor(preprocessor);
            // Failure messages are cleared when the transaction rolls back, so they do not linger
            // afterwards.
            options.SetClearAfterRollback(true);
            transaction.SetFailureHandlingOptions(options);
        }
    }
}
