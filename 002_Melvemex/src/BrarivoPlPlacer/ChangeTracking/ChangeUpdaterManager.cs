/*
 * Connects Revit's dynamic updater mechanism to a list of change handlers, so that handler work
 * runs after the updater callback rather than inside it. RegisterUpdaters wraps each handler that
 * is enabled for the document in a nested IUpdater. That updater's id combines the add-in id with
 * the handler's Guid, and it is triggered by the handler's element filter and change type. When
 * Revit calls Execute, the updater captures the document and the added element ids in an unstarted
 * task and queues it. The Idling handler then drains the shared queue and runs each task on the
 * calling thread, logging any handler exception.
 */
namespace BrarivoPlPlacer.ChangeTracking
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using BrarivoPlPlacer.Diagnostics;
    using Melvemex.MiriNor.Shared.Revit.BL.Platform;
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class ChangeUpdaterManager
    {
        private readonly AddInId m_addInId;
        /// <summary>
        /// Shared with every updater this manager creates: Execute enqueues tasks here and OnIdling
        /// dequeues them.
        /// </summary>
        private readonly ConcurrentQueue<Task> m_pendingTasks;
        /// <summary>
        /// Holds the updater built by the latest RegisterUpdater call; each call replaces it.
        /// </summary>
        private ChangeHandlerUpdater m_updater;
        private readonly List<IChangeHandler> m_changeHandlers;

        public ChangeUpdaterManager(UIControlledApplication controlledApplication, List<IChangeHandler> changeHandlers)
        {
            this.m_pendingTasks = new ConcurrentQueue<Task>();
            AssertionHelper.ArgumentNotNull(controlledApplication);
            AssertionHelper.ArgumentNotNull(changeHandlers);
            this.m_changeHandlers = changeHandlers;
            this.m_addInId = controlledApplication.ActiveAddInId;
            // From construction onward, every Idling event drains whatever tasks the updaters have
            // queued.
            controlledApplication.Idling += new EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs>(this.OnIdling);
        }

        public void RegisterUpdaters(Autodesk.Revit.DB.Document document)
        {
            foreach (IChangeHandler changeHandler in this.m_changeHandlers)
            {
                // A handler whose IsEnabled returns false for this document gets no updater and no
                // trigger.
                if (changeHandler.IsEnabled(document))
                {
                    this.RegisterUpdater(changeHandler);
                }
            }
        }

        public void UnregisterUpdaters()
        {
            foreach (IChangeHandler changeHandler in this.m_changeHandlers)
            {
                // Every handler is unregistered whether it was enabled or not; UnregisterUpdater
                // skips ids that are not registered.
                this.UnregisterUpdater(changeHandler);
            }
        }

        private void RegisterUpdater(IChangeHandler p_handler)
        {
            this.m_updater = new ChangeHandlerUpdater(this.m_pendingTasks, this.m_addInId, p_handler);
            // The id comes from the add-in id plus the handler Guid, so registering the same
            // handler again does nothing, and the trigger is added only with the first
            // registration.
            if (!UpdaterRegistry.IsUpdaterRegistered(this.m_updater.GetUpdaterId()))
            {
                UpdaterRegistry.RegisterUpdater(this.m_updater);
                UpdaterRegistry.AddTrigger(this.m_updater.GetUpdaterId(), p_handler.GetElementFilter(), p_handler.GetChangeType());
            }
        }

        private void UnregisterUpdater(IChangeHandler p_handler)
        {
            if (p_handler == null)
            {
                return;
            }
            // Builds the same id that ChangeHandlerUpdater.GetUpdaterId returns, so no updater
            // instance is needed to unregister.
            UpdaterId updaterId = new UpdaterId(this.m_addInId, p_handler.UpdaterGuid);
            if (UpdaterRegistry.IsUpdaterRegistered(updaterId))
            {
                UpdaterRegistry.UnregisterUpdater(updaterId);
            }
        }

        private void OnIdling(object sender, Autodesk.Revit.UI.Events.IdlingEventArgs eventArgs)
        {
            Task task;
            // Runs until the queue is empty, so tasks enqueued while draining run in the same
            // pass.
            while (this.m_pendingTasks.TryDequeue(out task))
            {
                task.RunSynchronously();
            }
        }

        /// <summary>
        /// Turns Revit's updater callback into a deferred task for one change handler.
        /// </summary>
        private class ChangeHandlerUpdater : IUpdater
        {
            private readonly AddInId m_addInId;
            private readonly ConcurrentQueue<Task> m_pendingTasks;
            private readonly IChangeHandler m_changeHandler;

            public ChangeHandlerUpdater(ConcurrentQueue<Task> return_tasks, AddInId addinId, IChangeHandler p_changeHandler)
            {
                AssertionHelper.ArgumentNotNull(return_tasks);
                AssertionHelper.ArgumentNotNull(p_changeHandler);
                AssertionHelper.ArgumentNotNull(addinId);
                this.m_pendingTasks = return_tasks;
                this.m_changeHandler = p_changeHandler;
                this.m_addInId = addinId;
            }

            public void Execute(UpdaterData p_data)
            {
                Autodesk.Revit.DB.Document document = p_data.GetDocument();
                // Only added element ids are forwarded to the handler.
                ICollection<ElementId> addedElementIds = p_data.GetAddedElementIds();
                // The task is created unstarted, so nothing runs until OnIdling calls
                // RunSynchronously on it.
                Task item = new Task(delegate {
                    try
                    {
                        this.m_changeHandler.HandleAddedElements(document, addedElementIds);
                    }
                    catch (Exception exception)
                    {
                        // Catching here keeps a failing handler from throwing out of the Idling
                        // drain loop.
                        Logger.LogException(exception);
                    }
                });
                this.m_pendingTasks.Enqueue(item);
            }

            public string GetAdditionalInformation() => 
                this.m_changeHandler.GetName();

            /// <summary>
            /// Tells Revit the priority class used to order this updater among others.
            /// </summary>
            public ChangePriority GetChangePriority() => 
                ChangePriority.Views;

            /// <summary>
            /// Must stay identical to the id rebuilt in UnregisterUpdater, or unregistering would
            /// miss this updater.
            /// </summary>
            public UpdaterId GetUpdaterId() => 
                new UpdaterId(this.m_addInId, this.m_changeHandler.UpdaterGuid);

            public string GetUpdaterName() => 
                this.m_changeHandler.GetName();
        }
    }
}
