/*
 * Keeps a growable, index-addressed list of IAppender items in an array whose first count slots
 * hold the items, and exposes it through typed members and through the non-generic IList,
 * ICollection and IEnumerable. Each change increments a version counter. The nested Enumerator
 * compares its snapshot of that counter on every MoveNext, so a list changed during enumeration is
 * detected. Growth goes through EnsureCapacity and the Capacity setter, which reallocate the array
 * and copy the live items. ReadOnly wraps a list in ReadOnlyList, which forwards reads to the
 * wrapped list and throws NotSupportedException on writes.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using IAppenderItem = LogAppenders.IAppender;

namespace LogAppenders
{
	public class MemberDocList : ICollection, IEnumerable, IList, ICloneable
	{
		/// <summary>
		/// Only selects the protected constructor that leaves the backing array unallocated.
		/// </summary>
		protected internal enum Tag
		{
			Default
		}

		public interface IMemberDocEnumerator
		{
			IAppenderItem Current
			{
				get;
			}

			bool MoveNext();

			void Reset();
		}

		/// <summary>
		/// Walks the list by position through the list's own indexer, so it reads the live contents
		/// rather than a copy.
		/// </summary>
		private sealed class Enumerator : IEnumerator, IMemberDocEnumerator
		{
			private readonly MemberDocList list;

			/// <summary>
			/// Starts at -1, one before the first item, so the first MoveNext lands on position 0.
			/// </summary>
			private int index;

			/// <summary>
			/// Snapshot of the list's version taken at construction and compared on each MoveNext.
			/// </summary>
			private int version;

			public IAppenderItem Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// The list indexer validates the position, so reading Current before the first
					// MoveNext, or after MoveNext returned false, throws
					// ArgumentOutOfRangeException.
					return list[index];
				}
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return Current;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal Enumerator(MemberDocList list)
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
				this.list = list;
				index = -1;
				version = list.version;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MoveNext()
			{
				// Any set, Add, Insert, RemoveAt, AddRange or Clear on the list since this
				// enumerator was built changes the version and makes this throw.
				if (version != list.version)
				{
					throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66552));
				}
				index++;
				// For a list of 2 items, MoveNext returns true at positions 0 and 1, then false at
				// position 2.
				return index < list.Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Reset()
			{
				// Rewinds the position only. The version snapshot is kept, so if the list changed
				// since construction, the next MoveNext still throws.
				index = -1;
			}
		}

		private sealed class ReadOnlyList : MemberDocList, ICollection, IEnumerable
		{
			/// <summary>
			/// The wrapped list is read on every call, so later changes made to it show through
			/// this wrapper.
			/// </summary>
			private readonly MemberDocList list;

			public override IAppenderItem this[int index]
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return list[index];
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
				}
			}

			public override int Count
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return list.Count;
				}
			}

			public override bool IsSynchronized
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return list.IsSynchronized;
				}
			}

			public override object SyncRoot
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return list.SyncRoot;
				}
			}

			public override bool IsFixedSize
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			}

			public override bool IsReadOnly
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			}

			public override int Capacity
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return list.Capacity;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal ReadOnlyList(MemberDocList list)
				: base(Tag.Default)
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
				this.list = list;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void CopyTo(IAppenderItem[] array)
			{
				list.CopyTo(array);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void CopyTo(IAppenderItem[] array, int arrayIndex)
			{
				list.CopyTo(array, arrayIndex);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				((ICollection)list).CopyTo(array, arrayIndex);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int Add(IAppenderItem item)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Clear()
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override bool Contains(IAppenderItem item)
			{
				return list.Contains(item);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int IndexOf(IAppenderItem item)
			{
				return list.IndexOf(item);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Insert(int index, IAppenderItem item)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Remove(IAppenderItem item)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void RemoveAt(int index)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override IMemberDocEnumerator GetEnumerator()
			{
				// Hands out the wrapped list's enumerator, so the version check tracks changes
				// made to the wrapped list.
				return list.GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int AddRange(MemberDocList other)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int AddRange(IAppenderItem[] array)
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override IAppenderItem[] ToArray()
			{
				return list.ToArray();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void TrimToSize()
			{
				throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(66682));
			}
		}

		/// <summary>
		/// Shared read-only list with no items, built once in the static constructor.
		/// </summary>
		public static readonly MemberDocList Empty;

		/// <summary>
		/// Backing store. Only slots 0 to count-1 hold items, and slots from count onward are spare
		/// capacity.
		/// </summary>
		private IAppenderItem[] items;

		private int count;

		/// <summary>
		/// Incremented by mutations and read by Enumerator to detect changes during enumeration.
		/// </summary>
		private int version;

		public virtual int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return count;
			}
		}

		public virtual bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return items.IsSynchronized;
			}
		}

		public virtual object SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Forwarded to the backing array. Growing or trimming replaces that array, so the
				// returned object changes after a reallocation.
				return items.SyncRoot;
			}
		}

		public virtual IAppenderItem this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				ValidateIndex(index);
				return items[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The index is validated before the version is bumped, so a rejected set leaves
				// the version unchanged.
				ValidateIndex(index);
				version++;
				items[index] = value;
			}
		}

		object IList.this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The cast throws InvalidCastException for values that are not IAppender.
				this[index] = (IAppenderItem)value;
			}
		}

		public virtual bool IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		public virtual bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		public virtual int Capacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return items.Length;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Clamping to count keeps live items from being dropped. With count 5, setting 2
				// becomes 5.
				if (value < count)
				{
					value = count;
				}
				// Reallocates only when the length actually changes.
				if (value != items.Length)
				{
					if (value > 0)
					{
						IAppenderItem[] newItems = new IAppenderItem[value];
						// Only the first count slots are carried over to the new array.
						Array.Copy(items, 0, newItems, 0, count);
						items = newItems;
					}
					else
					{
						// A zero value is reachable only when count is 0, and then a 16-slot array
						// is allocated.
						items = new IAppenderItem[16];
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MemberDocList()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			Empty = ReadOnly(new MemberDocList(0));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MemberDocList ReadOnly(MemberDocList list)
		{
			if (list == null)
			{
				throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41810));
			}
			return new ReadOnlyList(list);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemberDocList()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// Starts with 16 slots.
			items = new IAppenderItem[16];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemberDocList(int capacity)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// Zero is accepted. The first Add then finds the array full and EnsureCapacity grows
			// it to 16 slots.
			items = new IAppenderItem[capacity];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemberDocList(MemberDocList other)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			items = new IAppenderItem[other.Count];
			AddRange(other);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemberDocList(IAppenderItem[] array)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			items = new IAppenderItem[array.Length];
			AddRange(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemberDocList(ICollection collection)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			items = new IAppenderItem[collection.Count];
			AddRange(collection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal MemberDocList(Tag tag)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// Leaves the array null. ReadOnlyList, the caller shown, forwards its reads to the
			// list it wraps.
			items = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CopyTo(IAppenderItem[] array)
		{
			CopyTo(array, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CopyTo(IAppenderItem[] array, int arrayIndex)
		{
			// GetUpperBound(0) + 1 is the length of a one-dimensional array. With count 3, length
			// 5 and arrayIndex 3, only 2 slots remain, so this throws.
			if (count > array.GetUpperBound(0) + 1 - arrayIndex)
			{
				throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41822));
			}
			Array.Copy(items, 0, array, arrayIndex, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			// Skips the copy when the list is empty and leaves any range checks to Array.Copy.
			if (count > 0)
			{
				Array.Copy(items, 0, array, arrayIndex, count);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int Add(IAppenderItem item)
		{
			// Grows only when every slot is used. EnsureCapacity then doubles the length.
			if (count == items.Length)
			{
				EnsureCapacity(count + 1);
			}
			items[count] = item;
			version++;
			// Post-increment returns the index of the new item, so the first Add on an empty list
			// returns 0 and leaves count at 1.
			return count++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int IList.Add(object item)
		{
			return Add((IAppenderItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Clear()
		{
			version++;
			// Replaces the array with a fresh 16-slot one, which drops references to old items and
			// resets capacity to 16.
			items = new IAppenderItem[16];
			count = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object Clone()
		{
			// Sized exactly to Count and filled through the virtual Count and CopyTo, so cloning a
			// ReadOnlyList yields a writable copy of the wrapped items. The version is carried
			// over.
			MemberDocList clone = new MemberDocList(Count);
			CopyTo(clone.items, 0);
			clone.count = Count;
			clone.version = version;
			return clone;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Contains(IAppenderItem item)
		{
			for (int i = 0; i != count; i++)
			{
				// Linear scan that calls Equals on each stored item and stops at the first match.
				if (items[i].Equals(item))
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IList.Contains(object item)
		{
			return Contains((IAppenderItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int IndexOf(IAppenderItem item)
		{
			for (int i = 0; i != count; i++)
			{
				if (items[i].Equals(item))
				{
					return i;
				}
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int IList.IndexOf(object item)
		{
			return IndexOf((IAppenderItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Insert(int index, IAppenderItem item)
		{
			// allowEnd permits index == count, which appends at the end.
			ValidateIndex(index, true);
			if (count == items.Length)
			{
				EnsureCapacity(count + 1);
			}
			if (index < count)
			{
				// Shifts the tail right by one. With count 3 and index 1, slots 1 and 2 move to 2
				// and 3, freeing slot 1.
				Array.Copy(items, index, items, index + 1, count - index);
			}
			items[index] = item;
			count++;
			version++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.Insert(int index, object item)
		{
			Insert(index, (IAppenderItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Remove(IAppenderItem item)
		{
			// Targets only the first equal item and throws ArgumentException when none is found.
			int num = IndexOf(item);
			if (num < 0)
			{
				throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41902));
			}
			version++;
			RemoveAt(num);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.Remove(object item)
		{
			Remove((IAppenderItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RemoveAt(int index)
		{
			ValidateIndex(index);
			// Decrementing first makes count the index of the old last slot. With count 4 and
			// index 1, count becomes 3, slots 2 and 3 move to 1 and 2, and slot 3 is cleared.
			count--;
			if (index < count)
			{
				Array.Copy(items, index + 1, items, index, count - index);
			}
			// Copies a null into the vacated slot so the array no longer holds a reference to the
			// moved item.
			Array.Copy(new IAppenderItem[1], 0, items, count, 1);
			version++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.RemoveAt(int index)
		{
			RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IMemberDocEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The cast holds because the Enumerator built here implements IEnumerator.
			return (IEnumerator)GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int AddRange(MemberDocList other)
		{
			// Grows to at least the combined count, or to double the current length if that is
			// larger.
			if (count + other.Count >= items.Length)
			{
				EnsureCapacity(count + other.Count);
			}
			// Appends after the current items. The source's CopyTo performs its own fit check
			// against this array.
			other.CopyTo(items, count);
			count += other.Count;
			version++;
			// Returns the new count, not an index.
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int AddRange(IAppenderItem[] array)
		{
			if (count + array.Length >= items.Length)
			{
				EnsureCapacity(count + array.Length);
			}
			Array.Copy(array, 0, items, count, array.Length);
			count += array.Length;
			version++;
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int AddRange(ICollection collection)
		{
			if (count + collection.Count >= items.Length)
			{
				EnsureCapacity(count + collection.Count);
			}
			// Adds items one at a time through Add. Each item is cast to IAppender, and each Add
			// bumps the version.
			foreach (object item in collection)
			{
				Add((IAppenderItem)item);
			}
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void TrimToSize()
		{
			// Uses the Capacity setter, which makes the length equal to count. On an empty list
			// that setter allocates 16 slots.
			Capacity = count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IAppenderItem[] ToArray()
		{
			// Returns a new array of exactly count items, so later changes to the list do not
			// affect it.
			IAppenderItem[] array = new IAppenderItem[count];
			if (count > 0)
			{
				Array.Copy(items, 0, array, 0, count);
			}
			return array;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateIndex(int index)
		{
			ValidateIndex(index, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateIndex(int index, bool allowEnd)
		{
			// The upper bound is count when appending is allowed and count-1 otherwise. With count
			// 0 and allowEnd false, the bound is -1, so every index throws.
			int num = (allowEnd ? count : (count - 1));
			if (index < 0 || index > num)
			{
				throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42078), index, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42084) + index + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42264));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureCapacity(int min)
		{
			// Doubles the length, or uses 16 for an empty array, then takes min if that is larger.
			// A full 16-slot list grows to 32, and 10 items plus 30 added grow a 16-slot array to
			// 40.
			int num = ((items.Length != 0) ? (items.Length * 2) : 16);
			if (num < min)
			{
				num = min;
			}
			Capacity = num;
		}
	}
}
