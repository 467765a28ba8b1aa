using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using PlacerContracts;
using Melvemex.PlPlacer.TransferLayer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Media3D;

namespace RevitServices
{
  public partial class ProductPlacer : IContentPlacer
  {
    private sealed partial class cd
    {
      private partial struct DoubleTeeRequestStateMachine : IAsyncStateMachine
      {
        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
          builder.SetStateMachine(stateMachine);
        }
      }
    }

    private sealed class ce
    {
      public string type;
      public string diameterIn;
      public string diameterOut;
      public string pressureStage;
      public ProductPlacer.bo ams;

      public ce()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal async Task<object> amt()
      {
        // Fetches content for the selected product line by type, both diameters and pressure
        // stage.
        return await this.ams.webApiClient.GetFlangeFamiliesAsync(this.ams.viewModel.SelectedProductLineId, this.type, this.diameterIn, this.diameterOut, this.pressureStage);
      }
    }

    private sealed class cf
    {
      public string type;
      public string diameterIn;
      public string diameterOut;
      public ProductPlacer.bo amu;

      public cf()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal async Task<object> amv()
      {
        // Same lookup as above but without a pressure stage.
        return await this.amu.webApiClient.GetConnectionPieceFamiliesAsync(this.amu.viewModel.SelectedProductLineId, this.type, this.diameterIn, this.diameterOut);
      }
    }

    private sealed class cg
    {
      public DTOFlowpathInfo dtoFlowpathInfo;
      public string strSystemTypeName;
      public ProductPlacer amw;
      public DTOCircularFlowpath selectedDTOFlowpath;
      public Point3D? startPoint;
      public Point3D? endPoint;
      public Pipe pipe;
      public MEPSystemType systemType;
      public Func<MEPCurveType, bool> isPipeTypePredicate;
      public Action processPipeAction;

      public cg()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool amz(DTOCircularFlowpath fp)
      {
        // Matches a flowpath by its first diameter description against the selected one, ignoring
        // case with invariant culture.
        return fp.Diameter1Description.Equals(dtoFlowpathInfo.SelectedDiameterDescription, StringComparison.InvariantCultureIgnoreCase);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool ana(MEPSystemType mt)
      {
        // System types are matched by name, ignoring case ordinally.
        return ((Element) mt).Name.Equals(strSystemTypeName, StringComparison.OrdinalIgnoreCase);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal Result anb()
      {
        PipeCreationContext pipeCreation = new PipeCreationContext();
        pipeCreation.owner = this;
        List<MEPCurveType> list = this.amw.FlowpathCurveTypes.GetMepCurveTypes(this.selectedDTOFlowpath, this.dtoFlowpathInfo.AutoroutingContainer.AutoroutingPreferences, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16208), this.dtoFlowpathInfo.Flowpaths);
        // Preferences are applied to each returned curve type only when the container carries
        // autorouting preferences.
        if (this.dtoFlowpathInfo.AutoroutingContainer.AutoroutingPreferences != null)
        {
          foreach (MEPCurveType mePcurveType in list)
            this.amw.FamilyTypeCreator.ApplyRoutingPreferences(this.amw.Document, mePcurveType, this.dtoFlowpathInfo.AutoroutingContainer);
        }
        // Only the first returned type that the document accepts as a pipe type is used; if none
        // qualifies the id is null and Pipe.Create receives no type.
        pipeCreation.curveTypeId = list.Where<MEPCurveType>(this.isPipeTypePredicate ?? (this.isPipeTypePredicate = new Func<MEPCurveType, bool>(this.IsPipeType))).Select<MEPCurveType, ElementId>(cj.curveTypeIdSelector ?? (cj.curveTypeIdSelector = new Func<MEPCurveType, ElementId>(cj.anh.GetCurveTypeId))).FirstOrDefault<ElementId>();
        pipeCreation.placementLevel = this.amw.GetPlacementLevel(this.amw.Document);
        // With no start point the pipe begins at (-6000, -6000, 0) in internal units; all
        // coordinates are then raised by the level's project elevation below.
        pipeCreation.pntBegin = ((!this.startPoint.HasValue ? new XYZ((double)-6000, (double)-6000, 0.0) : new XYZ(this.startPoint.Value.X, this.startPoint.Value.Y, this.startPoint.Value.Z)));
        // With no end point the pipe runs 100 units along +X from the start, so it always has
        // nonzero length; an end point given without a start point is used as is.
        pipeCreation.pntEnd = (!this.endPoint.HasValue ? pipeCreation.pntBegin + new XYZ(100.0, 0.0, 0.0) : new XYZ(this.endPoint.Value.X, this.endPoint.Value.Y, this.endPoint.Value.Z));
        // Input points are treated as relative to the placement level, so a point at Z 0 on a
        // level at elevation 12 ends up at Z 12.
        pipeCreation.pntBegin = pipeCreation.pntBegin + new XYZ(0.0, 0.0, pipeCreation.placementLevel.ProjectElevation);
        pipeCreation.pntEnd = pipeCreation.pntEnd + new XYZ(0.0, 0.0, pipeCreation.placementLevel.ProjectElevation);
        TransactionHelpers.NamedTransaction.Wrap<Pipe>((Document) this.amw.Document, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16222), new Func<Pipe>(pipeCreation.CreatePipe));
        // CreatePipe stores the new pipe in this.pipe as a side effect; if it is still null here,
        // creation did not produce a pipe and nothing further is done.
        if ((object) this.pipe == null)
          throw new PlacementErrors.PlacementErrorException(1347420186);
        // Post-processing runs in its own wrapped step, only after the pipe exists, because it
        // needs the created element.
        TransactionHelpers.NamedTransaction.Wrap((Document) this.amw.Document, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16286), this.processPipeAction ?? (this.processPipeAction = new Action(this.ProcessCreatedPipe)));
        this.amw.PlacedElements.SelectAndPostCommands<Pipe>(this.pipe);
        return Result.Succeeded;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsPipeType(MEPCurveType curveType)
      {
        return Pipe.IsPipeTypeId(this.amw.Document, curveType.Id);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void ProcessCreatedPipe()
      {
        this.amw.ApplyParameterValues(this.selectedDTOFlowpath, this.pipe);
      }
    }

    /// <summary>
    /// Holds the arguments for Pipe.Create so creation can run as a delegate inside the wrapped
    /// step and hand the result back to its owner.
    /// </summary>
    private sealed class PipeCreationContext
    {
      public ElementId curveTypeId;
      public Level placementLevel;
      public XYZ pntBegin;
      public XYZ pntEnd;
      public cg owner;

      public PipeCreationContext()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal Pipe CreatePipe()
      {
        // Assigns the owner's pipe field as well as returning it, since the caller checks the
        // field afterwards.
        return this.owner.pipe = Pipe.Create(this.owner.amw.Document, this.owner.systemType.Id, this.curveTypeId, this.placementLevel.Id, this.pntBegin, this.pntEnd);
      }
    }

    [Serializable]
    private sealed class cj
    {
      public static readonly cj anh;
      public static Func<MEPCurveType, ElementId> curveTypeIdSelector;
      public static Func<Level, double> anj;

      static cj()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        anh = new cj();
      }

      public cj()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal ElementId GetCurveTypeId(MEPCurveType curveType)
      {
        return curveType.Id;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal double anl(Level l)
      {
        return l.Elevation;
      }
    }

    private sealed class ck
    {
      public ProductPlacer anm;
      public Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent tloFittingFamilyInstanceContent;

      public ck()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }
    }

    /// <summary>
    /// Collects elements added while a placement is in progress and adjusts them once Revit is
    /// idle.
    /// </summary>
    private sealed class cl
    {
      public List<ElementId> reducersToAdjust;
      public EventHandler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs> documentChagedHandler;
      public EventHandler<IdlingEventArgs> idelingEventHandler;
      public ck ann;

      public cl()
      {
        GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void ano(object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs args)
      {
        // Every added element id is collected, not only reducers; duplicates are possible if
        // several change events report the same id.
        this.reducersToAdjust.AddRange((IEnumerable<ElementId>) args.GetAddedElementIds());
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void anp(object sender, IdlingEventArgs args)
      {
        // Both handlers are detached on the first idle call so the adjustment runs only once per
        // placement.
        this.ann.anm.Document.Application.DocumentChanged -= this.documentChagedHandler;
        this.ann.anm.IdlingHandlers.RemoveIdlingHandler(this.idelingEventHandler);
        // When nothing was added during the change events, no adjustment is attempted.
        if (!this.reducersToAdjust.Any<ElementId>())
          return;
        this.ann.anm.ReplaceReducersByDiameters(this.reducersToAdjust, this.ann.tloFittingFamilyInstanceContent);
      }
    }
  }
}
