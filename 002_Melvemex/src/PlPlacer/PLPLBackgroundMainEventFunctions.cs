/*
 * Keeps a set of boolean flags as delimited key/value text in a SharedStringChannel, and caches
 * that text locally. The channel's broadcast, mutex and shared memory names come from one prefix.
 * The lazily created singleton opens the channel and loads its text before it is returned. Reads
 * parse the cached text into a fresh dictionary. SetFlag rewrites and sends the whole text, but
 * only when a flag actually changes.
 */
using System.Runtime.CompilerServices;
using ResourceStrings;
using RuntimeSupport;
using DelimitedDictionary = PlPlacer.Common.DelimitedDictionary;
using SharedMemoryIpc;

namespace PlPlacer
{
	public class PLPLBackgroundMainEventFunctions : SharedStringChannel
	{
		private string data;

		private static PLPLBackgroundMainEventFunctions instance;

		public static PLPLBackgroundMainEventFunctions Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (instance == null)
				{
					instance = new PLPLBackgroundMainEventFunctions();
					// All three channel names share the prefix from entry 26978 and differ only by
					// suffix.
					string text = StringTable.Get(26978);
					instance.SetBroadcastName(text + StringTable.Get(27058));
					instance.SetMutexName(text + StringTable.Get(27138));
					instance.SetSharedMemoryName(text + StringTable.Get(27218));
					instance.SetOpen(true);
					instance.DoDataChange();
				}
				return instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PLPLBackgroundMainEventFunctions()
		{
			RuntimeHelper.Initialize();
			data = string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void DoDataChange()
		{
			data = GetText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFlagSet(string key)
		{
			// A key counts as set only when its value equals entry 27298; any other value reads as
			// false.
			return GetData().GetValue(key) == StringTable.Get(27298);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlag(string key, bool value)
		{
			DelimitedDictionary keyValueData = GetData();
			// Reads as (stored value == entry 27298) != value, since == and != are evaluated left
			// to right. Setting a flag to the state it already has writes nothing.
			if (keyValueData.GetValue(key) == StringTable.Get(27298) != value)
			{
				if (value)
				{
					keyValueData.SetValue(key, StringTable.Get(27298));
				}
				else
				{
					keyValueData.SetValue(key, StringTable.Get(27304));
				}
				// The cache is updated before SetText, so this instance reads its own change at
				// once.
				data = keyValueData.GetSeparatedText();
				SetText(data);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected DelimitedDictionary GetData()
		{
			// A new dictionary is parsed on every call. Edits to it reach the cache and the
			// channel only when written back, as SetFlag does.
			DelimitedDictionary keyValueData = new DelimitedDictionary();
			keyValueData.SetSeparatedText(data);
			return keyValueData;
		}
	}
}
