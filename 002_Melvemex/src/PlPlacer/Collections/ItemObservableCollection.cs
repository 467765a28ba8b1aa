/*
 * Subclasses ObservableCollection so that property changes on any stored item come out as one
 * ItemPropertyChanged event on the collection. The event handler is attached to items when the
 * constructor runs and on Add or Replace, and detached on Remove, Replace or Clear. Subscriptions
 * are updated before the base class notifies collection listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PlPlacer.Collections
{
    /// <summary>
    /// Represents a dynamic data collection that provides notifications when items get added, removed, or when the whole list is refreshed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ItemObservableCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemObservableCollection(IEnumerable<T> items) : base(items)
        {
            // The stored contents are subscribed rather than the sequence itself; a one-pass
            // enumerable would already be consumed by the base constructor and yield nothing.
            SubscribeItems(this);
        }

        /// <summary>
        /// Handlers receive the collection as source, not the item that changed; only the item's
        /// PropertyChangedEventArgs is passed on.
        /// </summary>
        public event ItemPropertyChangedEventHandler ItemPropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ClearItems()
        {
            // Detaching has to happen before the base clear, because the Reset notification that
            // follows carries no OldItems to unsubscribe from.
            UnsubscribeItems(this);
            base.ClearItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Move keeps the same items and Reset comes only from ClearItems, so neither needs
            // handling here.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                SubscribeItems(e.NewItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                UnsubscribeItems(e.OldItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                UnsubscribeItems(e.OldItems);
                SubscribeItems(e.NewItems);
            }
            base.OnCollectionChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnItemPropertyChanged(PropertyChangedEventArgs e)
        {
            // The collection itself is passed as the sender.
            ItemPropertyChanged?.Invoke(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnItemPropertyChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeItems(IList items)
        {
            // Subscriptions are per occurrence: an item stored twice gets two handlers and raises
            // ItemPropertyChanged twice per change, and removing one copy detaches only one of
            // them.
            foreach (INotifyPropertyChanged item in items)
            {
                // Null elements are allowed in the collection and are skipped.
                if (item != null)
                {
                    item.PropertyChanged += Item_PropertyChanged;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeItems(IList items)
        {
            foreach (INotifyPropertyChanged item in items)
            {
                if (item != null)
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                }
            }
        }

        public delegate void ItemPropertyChangedEventHandler(object source, PropertyChangedEventArgs e);
    }
}
