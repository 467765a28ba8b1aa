using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace RevitModelTools
{
	/// <summary>
	/// Maps each host element id to the ids of the tags that point at it; every lookup besides
	/// IsInitialized and AddTag/RemoveTag throws until Build has run once.
	/// </summary>
	public class ElementTagIndex
	{
		public interface IHostIdResolver
		{
			ElementId GetHostId(Element element);
		}

		public class IndependentTagHostResolver : IHostIdResolver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ElementId GetHostId(Element element)
			{
				if (element is IndependentTag)
				{
					// A tag that is not an IndependentTag yields null, which the sorted dictionary
					// cannot take as a key.
					return (element as IndependentTag).TaggedLocalElementId;
				}
				return null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IndependentTagHostResolver()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}
		}

		public class ElementIdComparer : IComparer<ElementId>
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int Compare(ElementId first, ElementId second)
			{
				// Orders ids by ElementId.Compare so the sorted dictionary can use them as keys; a
				// null first argument throws.
				return first.Compare(second);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ElementIdComparer()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}
		}

		private SortedDictionary<ElementId, List<ElementId>> _tagsByHost;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElementTagIndex()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Build(FilteredElementCollector collector, IHostIdResolver resolver)
		{
			// Reusing the dictionary keeps one comparer, and the Clear drops results from an
			// earlier Build.
			if (this._tagsByHost == null)
			{
				this._tagsByHost = new SortedDictionary<ElementId, List<ElementId>>(new ElementIdComparer());
			}
			else
			{
				this._tagsByHost.Clear();
			}
			try
			{
				// Any failure, such as a null host id from the resolver, is logged and ends the
				// loop early, so the index keeps only the tags read before it.
				foreach (Element element in collector)
				{
					ElementId elementId = resolver.GetHostId(element);
					List<ElementId> list;
					// Several tags on one host share a single list, e.g. two tags on host 5 give
					// {5: [t1, t2]}.
					if (this._tagsByHost.TryGetValue(elementId, out list))
					{
						list.Add(element.Id);
					}
					else
					{
						list = new List<ElementId>();
						list.Add(element.Id);
						this._tagsByHost.Add(elementId, list);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.write_warning(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246822) + ex.Message, Array.Empty<object>());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(ElementId hostId)
		{
			List<ElementId> list;
			return this._tagsByHost.TryGetValue(hostId, out list);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(ElementId hostId, out List<ElementId> tagIds)
		{
			return this._tagsByHost.TryGetValue(hostId, out tagIds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryGetTags(ElementId hostId, out List<ElementId> tagIds)
		{
			return this._tagsByHost.TryGetValue(hostId, out tagIds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Count()
		{
			// Counts hosts, not tags: two tags on one host give 1.
			return this._tagsByHost.Count<KeyValuePair<ElementId, List<ElementId>>>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInitialized()
		{
			return this._tagsByHost != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddTag(ElementId hostId, ElementId tagId)
		{
			// Returns false instead of creating the index, so Build must have run first.
			if (!this.IsInitialized())
			{
				return false;
			}
			List<ElementId> list = null;
			if (!this._tagsByHost.TryGetValue(hostId, out list))
			{
				list = new List<ElementId>();
				list.Add(tagId);
				this._tagsByHost.Add(hostId, list);
			}
			else
			{
				GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(list);
				// A tag already listed under this host is not added twice, and false is returned.
				if (list.IndexOf(tagId) != -1)
				{
					return false;
				}
				this._tagsByHost[hostId].Add(tagId);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveTag(ElementId hostId, ElementId tagId)
		{
			if (!this.IsInitialized())
			{
				return false;
			}
			List<ElementId> list = null;
			if (!this._tagsByHost.TryGetValue(hostId, out list))
			{
				return false;
			}
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(list);
			int num = list.IndexOf(tagId);
			// Removing the last tag leaves the host key with an empty list, so Contains still
			// returns true for it.
			if (num == -1)
			{
				return false;
			}
			this._tagsByHost[hostId].RemoveAt(num);
			return true;
		}
	}
}
