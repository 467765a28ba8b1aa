using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Media3D;

namespace RevitServices
{
    using Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar;
    using Melvemex.Autorouting.TL;
    using Melvemex.PlPlacer.Shared.Enums;
    using Melvemex.PlPlacer.TransferLayer;
    using Melvemex.UIPlPlacer.Client.UL.ViewModels;

    public partial class ProductPlacer : PlacerContracts.IContentPlacer
    {
        #region メソッド

        /// <summary>
        /// 配管を生成します。
        /// </summary>
        /// <param name="dtoFlowpathInfo">配管ルートを生成するための情報を表す<see cref="DTOFlowpathInfo"/>。</param>
        /// <param name="strSystemTypeName">配管システムタイプ名。</param>
        /// <param name="strLevelName">レベル名。</param>
        /// <param name="startPoint">始点座標。</param>
        /// <param name="endPoint">終点座標。</param>
        /// <returns>配管のId。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int? PlaceFlowpath(
            DTOFlowpathInfo dtoFlowpathInfo,
            string strSystemTypeName,
            string strLevelName,
            Point3D? startPoint = null,
            Point3D? endPoint = null)
        {
            if (dtoFlowpathInfo == null)
                throw new ArgumentNullException("dtoFlowpathInfo");
            if (string.IsNullOrWhiteSpace(strSystemTypeName))
                throw new ArgumentNullException("strSystemTypeName");
            if (string.IsNullOrWhiteSpace(strLevelName))
                throw new ArgumentNullException("strLevelName");

            UpdateProgressSteps(dtoFlowpathInfo.AutoroutingContainer);

            // First throws if no flowpath has a system name equal to strSystemTypeName. Callers
            // must pass a name that exists in the routing results.
            DTOCircularFlowpath dtoCircularFlowpath = dtoFlowpathInfo.Flowpaths.First(p => p.SystemNameFromAutorouting == strSystemTypeName);
            // Placement is refused in a section view when the flowpath has positive Rigidity. The
            // user gets a message and null is returned, so nothing is created.
            if (Document.ActiveView is Autodesk.Revit.DB.ViewSection && dtoCircularFlowpath.Rigidity > 0)
            {
                ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).ShowMessageBox(
                    Translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420242, LanguageSettings.Language),
                    ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.None);
                return null;
            }

            var collector = new FilteredElementCollector(Document);
            collector.OfClass(typeof(PipingSystemType));

            // Only piping system types whose family name matches one of the two localized names
            // are accepted. The first match is used, whatever strSystemTypeName is.
            List<MEPSystemType> MEPSystemTypeList = collector.Cast<MEPSystemType>().Where(p => p.FamilyName == ALULGeneral.ALLanguageSystem.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1388409026) || p.FamilyName == ALULGeneral.ALLanguageSystem.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1388409067)).ToList();
            MEPSystemType systemType;
            if (MEPSystemTypeList.Count > 0)
            {
                systemType = MEPSystemTypeList[0];
            }
            else
            {
                // When no matching system type exists, the error is raised with the requested
                // name, before any transaction is opened.
                throw new PlacementErrors.PlacementErrorException(1347420194, strSystemTypeName);
            }

            Pipe pipe = null;

            // 暫定配管の生成
            TransactionHelpers.NamedTransaction.Wrap<Result>(Document, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13194), () =>
            {
                // Without start and end points the pipe is drawn from (-6000,-6000,0) to
                // (6000,6000,0) in internal feet, a temporary pipe kept away from the modelled
                // area.
                XYZ start = startPoint.HasValue ? new XYZ(startPoint.Value.X, startPoint.Value.Y, startPoint.Value.Z) : new XYZ(-6000, -6000, 0);
                XYZ end = endPoint.HasValue ? new XYZ(endPoint.Value.X, endPoint.Value.Y, endPoint.Value.Z) : new XYZ(6000, 6000, 0);

                pipe = Pipe.Create(
                Document,
                systemType.Id,
                Document.GetDefaultElementTypeId(ElementTypeGroup.PipeType),
                GetLevel(Document).Id,
                start,
                end);

                // Parameters are set inside the same wrapped transaction as Pipe.Create, so the
                // pipe and its data are committed together.
                ApplyFlowpathParameters(dtoCircularFlowpath, pipe);

                return Result.Succeeded;
            });

            // Null is returned when the wrapper did not run the body and pipe stays null.
            return pipe?.Id.IntegerValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object RunWithMessagePump(Func<Task<object>> taskFactory)
        {
            // The work runs on a pool thread while this thread keeps pumping UI messages, so the
            // progress display stays responsive. The loop is a busy wait until the task finishes.
            var task = Task.Run(taskFactory);
            do
            {
                PlPlacer.Presentation.DispatcherHelper.DoEvents();
            }
            while (!task.IsCompleted);
            // GetResult rethrows the task's own exception rather than an AggregateException.
            return task.GetAwaiter().GetResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PartType GetPartType(FamilyInstance p)
        {
            Parameter parameter = p.Symbol.Family.get_Parameter(BuiltInParameter.FAMILY_CONTENT_PART_TYPE);
            // Values that are not defined in PartType map to Undefined, so an unexpected family
            // setting never casts to a stray enum value.
            if (parameter != null && Enum.IsDefined(typeof(PartType), parameter.AsInteger()))
            {
                return (PartType)parameter.AsInteger();
            }

            return PartType.Undefined;
        }

        /// <summary>
        /// 配管の生成に使用するレベルを取得します。
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Level GetLevel(Document a)
        {
            // If the active view has no GenLevel, for example a 3D or schedule view, the lowest
            // level is used. The result is null if the document has no levels.
            if (a.ActiveView?.GenLevel != null)
            {
                // アクティブビューの設定レベルを優先的に使用する
                return a.ActiveView.GenLevel;
            }

            // いちばん低い高さにあるレベルを返却する
            var collector = new FilteredElementCollector(a);
            collector.OfClass(typeof(Level));

            return collector.Cast<Level>().OrderBy(p => p.Elevation).FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSelectedTypeProperty(MainFormViewModel mav)
        {
            var copd = mav.GetSelectedPropertyItem(SelectableProperty.Type, true, true);
            if (copd != null)
            {
                if (copd.GetSubcategory() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7824) || copd.GetRigidity() == 3)
                {
                    if (!ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacerContracts.IScheduleManager>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).HasNoBrandedSchedules())
                    {
                        ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).CloseModals();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateSelectedTypeProperty(MainFormViewModel mav)
        {
            var copd = mav.GetSelectedPropertyItem(SelectableProperty.Type, true, true);
            if (copd != null)
            {
                if (copd.GetSubcategory() == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7824) || copd.GetRigidity() == 3)
                {
                    if (!ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK())
                    {
                        // The message is lower-cased before it is passed on, to fit the wording of
                        // the caller's error text.
                        var strError = Translator.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420236, LanguageSettings.Language);
                        LicenceNotices.PFGBKPDAODCEDJNBBIOCOLEEKODPDDJDIAKA(strError.ToLower(), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13216));
                        return false;
                    }
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CreateFittingInstance(Autodesk.Revit.DB.FamilySymbol p, TLOFittingFamilyInstanceContent TloFittingFamilyInstanceContent, System.Nullable<Point3D> location)
        {
            var param = TransactionHelpers.RevitTransaction.Create(Document);

            try
            {

                param.Start(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13268));

                FailureHandlingOptions failHandlingOpt = param.GetFailureHandlingOptions();

                IFailuresPreprocessor failureHandlingMessage = new PlacerContracts.PlacerFailuresPreprocessor();

                failHandlingOpt.SetFailuresPreprocessor(failureHandlingMessage);
                // Failures are cleared after a rollback so that a failed placement leaves no
                // pending messages behind.
                failHandlingOpt.SetClearAfterRollback(true);

                param.SetFailureHandlingOptions(failHandlingOpt);

                // A symbol must be active before an instance of it can be created, so it is
                // activated on first use.
                if (!p.IsActive) { p.Activate(); }

                // もし位置を指定しない場合には、裏側にこのファミリを生成
                XYZ xyz = location.HasValue ? new XYZ(location.Value.X, location.Value.Y, location.Value.Z) : new XYZ(-6000, -6000, 0);
                // The instance is placed on the level chosen by GetLevel, which falls back to the
                // lowest level when the active view has no GenLevel.
                FamilyInstance pipeFitting = Document.Create.NewFamilyInstance(xyz, p, GetLevel(Document), Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                // The placement transaction is closed before the content is applied, because
                // ApplyFittingContent opens its own transaction on the same document.
                param.Commit();

                if (TloFittingFamilyInstanceContent != null)
                {
                    this.ApplyFittingContent(pipeFitting, TloFittingFamilyInstanceContent);

                    // レデューサーかどうか
                    var isReducer = GetPartType(pipeFitting) == PartType.Transition;

                    // 位置指定がない場合は、一時ファミリとして登録する
                    if (!location.HasValue)
                    {
                        // This is reached only when the content is set and no location was given.
                        // The fitting is registered as temporary so it can be found and handled
                        // with the other temporary families.
                        PlacedElements.SelectAndPostCommands<FamilyInstance>(pipeFitting);

                        if (isReducer)
                        {
                            var reducersToAdjust = new List<Autodesk.Revit.DB.ElementId>();

                            // ドキュメントの変更で更新された要素を記録する
                            EventHandler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs> documentChagedHandler =
                            (object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs e) => reducersToAdjust.AddRange(e.GetModifiedElementIds());
                            // The handler is declared as null first so the lambda can refer to its
                            // own variable.
                            EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs> idelingEventHandler = null;

                            // アイドリングイベントが呼び出されたら、変更されたレデューサーに情報を再設定する
                            idelingEventHandler = (object sender, Autodesk.Revit.UI.Events.IdlingEventArgs e) =>
                            {
                                try
                                {
                                    Document.Application.DocumentChanged -= documentChagedHandler;

                                    // Ids are handled from the front and removed only after
                                    // processing. An element that is missing or not a transition
                                    // is still removed, so the loop always ends.
                                    while (reducersToAdjust.Count > 0)
                                    {
                                        var reducer = Document.GetElement(reducersToAdjust[0]) as FamilyInstance;
                                        if (reducer != null && GetPartType(reducer) == PartType.Transition)
                                        {
                                            this.ApplyFittingContent(reducer, TloFittingFamilyInstanceContent);
                                        }

                                        reducersToAdjust.RemoveAt(0);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), ex);
                                }
                                finally
                                {
                                    // This runs in finally, so the change recorder is detached
                                    // after the first idling pass even when re-applying fails.
                                    // Later edits are no longer tracked.
                                    Document.Application.DocumentChanged -= documentChagedHandler;
                                }
                            };

                            // アイドリングイベントを設定
                            IdlingHandlers.AddIdlingHandler(idelingEventHandler);

                            // The idling handler is registered before the change recorder is
                            // attached. Only changes made after this line are collected.
                            Document.Application.DocumentChanged += documentChagedHandler;
                        }
                    }
                    else
                    {
                        // 位置指定でレデューサーの場合は、それが参照する配管のId値を使用する
                        if (isReducer)
                        {
                            // For a reducer placed at a point, the id returned comes from this
                            // call on the fitting id, not the fitting's own id.
                            return this.ReplaceReducersByDiameters(new List<ElementId>() { pipeFitting.Id }, TloFittingFamilyInstanceContent).IntegerValue;
                        }
                    }
                }
                else
                    PlacedElements.SelectAndPostCommands<FamilyInstance>(pipeFitting);

                return pipeFitting.Id.IntegerValue;
            }
            catch (Exception ex)
            {
                if (param.GetStatus() == Autodesk.Revit.DB.TransactionStatus.Started)
                    param.RollBack();

                ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), ex);
                // Any failure during placement is logged and reported as InvalidElementId's
                // integer value instead of being thrown, so callers must check for it.
                return Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFlowpathParameters(DTOFlowpath flowpath, Autodesk.Revit.DB.MEPCurve pipe)
        {
            // Only circular flowpaths are supported. Diameter1 is converted before it is written,
            // since the pipe parameter expects the converted value.
            if (flowpath is DTOCircularFlowpath circularFlowpath)
            {
                var parameter = ElementLookups.GetDiameterParameter(pipe);
                var diameter = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(circularFlowpath.Diameter1);
                parameter.Set(diameter);

                var el = Document.GetElement(pipe.GetTypeId());

                // These built-in parameter ids are set on the pipe type, not on the instance, so
                // every pipe of that type shares them. The null-conditional skips any parameter
                // the type lacks.
                el.get_Parameter((BuiltInParameter)(-1010108))?.Set(flowpath.ArticleProviderName);
                el.get_Parameter((BuiltInParameter)(-1010103))?.Set(circularFlowpath.Type);
                el.get_Parameter((BuiltInParameter)(-1010109))?.Set(flowpath.ProductlineName);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateProgressSteps(TLOAutoroutingContainer container)
        {
            int steps = 0;
            // A simple fitting counts as one step and a composite counts as one step per inner
            // fitting. Other content types add nothing.
            foreach (var FittingFamilyContent in container.FittingFamilyContents)
            {
                if (FittingFamilyContent is TLOFittingFamilyContent)
                {
                    steps += 1;
                }
                else if (FittingFamilyContent is TLOCompositeFittingFamilyContent compositeFittings)
                {
                    steps += compositeFittings.Fittings.Count;
                }
            }

            // Each fitting accounts for three progress steps. For example, 2 simple fittings plus
            // a composite of 3 gives 5 steps, so Steps is 15.
            ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).Steps = steps * 3;

            PlPlacer.Presentation.DispatcherHelper.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetProgressIndeterminate()
        {
            var viewmodel = (ExtendedCircularProgressBarViewModel)(object)ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));

            viewmodel.IsIndeterminate = true;
            viewmodel.Description = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420273);

            PlPlacer.Presentation.DispatcherHelper.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFittingContent(Autodesk.Revit.DB.FamilyInstance instance, TLOFittingFamilyInstanceContent TloFittingFamilyInstanceContent)
        {
            var param = TransactionHelpers.RevitTransaction.Create(instance.Document);

            try
            {
                param.Start(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13320));

                FailureHandlingOptions failHandlingOpt = param.GetFailureHandlingOptions();

                IFailuresPreprocessor failureHandlingMessage = new PlacerContracts.PlacerFailuresPreprocessor();

                failHandlingOpt.SetFailuresPreprocessor(failureHandlingMessage);
                failHandlingOpt.SetClearAfterRollback(true);

                param.SetFailureHandlingOptions(failHandlingOpt);

                var eplswda = new CompositeFittings.FittingInstanceParameterWriter(instance);
                eplswda.ApplyParameterValues(TloFittingFamilyInstanceContent);

                param.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is rolled back only while it is still Started. An exception
                // raised after commit leaves the applied changes in place.
                if (param.GetStatus() == Autodesk.Revit.DB.TransactionStatus.Started)
                    param.RollBack();

                ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), ex);
            }
        }
        #endregion
    }
}
