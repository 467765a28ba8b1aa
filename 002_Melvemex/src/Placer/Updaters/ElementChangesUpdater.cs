namespace Placer.Updaters
{
	using System;
	using System.Collections.Generic;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.Exceptions;
	using Melvemex.Shared.General.UserinterfaceLayer.General;
	using Melvemex.MiriNor.Shared.Revit.BL.Platform;

	/// <summary>
	/// Class creates a new updater that triggers during the transaction commit.
	/// </summary>
	public class ElementChangesUpdater : IUpdater
	{
		/// <summary>
		/// The ID carries a fresh GUID per instance, so two updaters built from the same add-in
		/// never share an identity in the registry.
		/// </summary>
		protected UpdaterId updaterId;
		private List<ElementId> addedElementIds;
		private List<ElementId> deletedElementIds;
		private List<ElementId> modifiedElementIds;

		/// <summary>
		/// Class constructor. Takes AddInId for creating UpdaterId instance and 
		/// stores changes history into added, deleted and modified lists.
		/// </summary>
		/// <param name="id">Add-in ID</param>
		public ElementChangesUpdater(AddInId id)
		{
			// Create UpdaterId instance
			updaterId = new UpdaterId(id, Guid.NewGuid());

			// instantiate lists.
			this.AddedElementIds = new List<ElementId>();
			this.DeletedElementIds = new List<ElementId>();
			this.ModifiedElementIds = new List<ElementId>();
		}

		/// <summary>
		/// Register updater into active updater registry.
		/// </summary>
		public void Register()
		{
			// Clear already saved changes
			this.ClearChanges();

			// Register this instance of updater
			UpdaterRegistry.RegisterUpdater(this, true);
		}

		/// <summary>
		/// Unregister updater from active updater registry.
		/// </summary>
		public void Unregister()
		{
			// Unregister all triggers and updater itself
			UpdaterRegistry.RemoveAllTriggers(this.GetUpdaterId());
			// Triggers are removed before unregistering because they are looked up by this same
			// updater ID.
			UpdaterRegistry.UnregisterUpdater(this.GetUpdaterId());
		}

		/// <summary>
		/// Creates a new trigger based on filter instance containing requested categories and flags.
		/// </summary>
		/// <param name="filter">Category filter instance</param>
		/// <param name="flags">Change type flags</param>
		/// <returns>Operation result</returns>
		public bool AddTrigger(
			ElementFilter filter,
			ChangeTypeFlags flags)
		{
			bool returnValue = false;

			// Only Revit's InvalidOperationException is caught; any other exception from the
			// registry propagates to the caller.
			try
			{
				// Create change type
				UpdaterRegistry.AddTrigger(
					this.updaterId,
					filter,
					this.GetChangeType(flags));

				// Reached only if the trigger was accepted, so false always means the registry
				// rejected it.
				returnValue = true;
			}
			catch (Autodesk.Revit.Exceptions.InvalidOperationException ex)
			{
				HandleExceptions.HandleException(ex);
				Logger.LogException(ex);
			}

			return returnValue;
		}

		#region Properties

		public List<ElementId> AddedElementIds
		{
			get { return this.addedElementIds; }
			protected set { this.addedElementIds = value; }
		}
		public List<ElementId> DeletedElementIds
		{
			get { return this.deletedElementIds; }
			protected set { this.deletedElementIds = value; }
		}
		public List<ElementId> ModifiedElementIds
		{
			get { return this.modifiedElementIds; }
			protected set { this.modifiedElementIds = value; }
		}

		#endregion

		#region IUpdater Implementation

		/// <summary>
		/// Implementation of IUpdater interface. Called during the transaction commit.
		/// </summary>
		/// <param name="data">Update data describes document change</param>
		public void Execute(UpdaterData data)
		{
			// Handle exceptions
			try
			{
				// We always can get objects were added, modified or deleted.
				foreach (ElementId id in data.GetAddedElementIds())
				{
					// Lists only grow across commits; nothing here clears them, only Register
					// does, so IDs accumulate and may repeat.
					this.AddedElementIds.Add(id);
				}

				foreach (ElementId id in data.GetDeletedElementIds())
				{
					this.DeletedElementIds.Add(id);
				}

				foreach (ElementId id in data.GetModifiedElementIds())
				{
					this.ModifiedElementIds.Add(id);
				}
			}
			catch (Exception ex)
			{
				HandleExceptions.HandleException(ex);
				Logger.LogException(ex);
			}
		}

		/// <summary>
		/// Updater name
		/// </summary>
		/// <returns>Updater name to be displayed in API</returns>
		public string GetAdditionalInformation()
		{
			return "Melvemex Construction Modeller";
		}

		/// <summary>
		/// Sets default priority for updater.
		/// </summary>
		/// <returns>Updater priority</returns>
		public ChangePriority GetChangePriority()
		{
			// This priority decides where the updater runs relative to others during the same
			// commit.
			return ChangePriority.MEPAccessoriesFittingsSegmentsWires;
		}

		/// <summary>
		/// Identifier of updater.
		/// </summary>
		/// <returns>Updater Id</returns>
		public UpdaterId GetUpdaterId()
		{
			return this.updaterId;
		}

		/// <summary>
		/// Updater name
		/// </summary>
		/// <returns>Updater name to be displayed in API</returns>
		public string GetUpdaterName()
		{
			return "Melvemex Construction Modeller";
		}
		#endregion

		#region Auxiliary Methods

		/// <summary>
		/// Clear all changes data stored by updater instance.
		/// </summary>
		protected void ClearChanges()
		{
			this.AddedElementIds.Clear();
			this.DeletedElementIds.Clear();
			this.ModifiedElementIds.Clear();
		}

		/// <summary>
		/// Determines change type based on ChangeTypeFlags combination.
		/// </summary>
		/// <param name="flags">Flags combination</param>
		/// <returns>Revit change type</returns>
		protected ChangeType GetChangeType(ChangeTypeFlags flags)
		{
			ChangeType compositeChangeType = null;

			// Holds each single change type before it is merged into the composite.
			ChangeType changeType = compositeChangeType;
			if (flags.HasFlag(
				ChangeTypeFlags.AddChange))
			{
				compositeChangeType = Element.GetChangeTypeElementAddition();
			}
			// Deletion and geometry are concatenated onto whatever is already set, so Add|Del|Geom
			// yields all three.
			if (flags.HasFlag(
				ChangeTypeFlags.DelChange))
			{
				changeType = Element.GetChangeTypeElementDeletion();
				if (compositeChangeType != null)
					compositeChangeType =
						ChangeType.ConcatenateChangeTypes(compositeChangeType, changeType);
				else
					compositeChangeType = changeType;
			}
			if (flags.HasFlag(
				ChangeTypeFlags.GeomChange))
			{
				changeType = Element.GetChangeTypeGeometry();
				if (compositeChangeType != null)
					compositeChangeType =
						ChangeType.ConcatenateChangeTypes(compositeChangeType, changeType);
				else
					compositeChangeType = changeType;
			}
			// AnyChange is checked last and replaces any earlier combination, so it always wins
			// when set.
			if (flags.HasFlag(
				ChangeTypeFlags.AnyChange))
			{
				compositeChangeType = Element.GetChangeTypeAny();
			}

			// Returns null when no known flag is set, e.g. flags of zero.
			return compositeChangeType;
		}

		#endregion

		#region ChangeTypeFlags enum
		/// <summary>
		/// Updater change flags as logical combination class.
		/// </summary>
		[Flags]
		public enum ChangeTypeFlags
		{
			/// <summary>
			/// Powers of two so flags combine bitwise, e.g. AddChange|GeomChange is 0x09.
			/// </summary>
			AddChange = 0x01,
			DelChange = 0x02,
			AnyChange = 0x04,
			GeomChange = 0x08
		}
		#endregion
	}
}
