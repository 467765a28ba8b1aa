/*
 * Turns tracking calls into lists of analytics parameters and sends each list through one client
 * created in the constructor. Each event shape carries a shared header: the category, action,
 * label, a value of "1", the application name and version, custom dimension 1 from the application
 * info and the caller's context in dimension 2. Simple, detailed and extended events differ in
 * which custom dimensions carry the caller's details. An IP parameter is appended only when the
 * application info reports a non-blank address.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace AnalyticsTracking
{
	public class RevitAnalyticsTracker : AnalyticsTrackerBase
	{
		/// <summary>
		/// Created once in the constructor and used by every send, so all events share one client
		/// identity, settings and HTTP handler.
		/// </summary>
		private readonly Analytics.IAnalyticsClient _analyticsClient;

		private readonly ApplicationInfo _applicationInfo;

		/// <summary>
		/// Both arguments are checked before the client is built, so a failed check creates no
		/// client; the handler is passed through without a check here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RevitAnalyticsTracker(Analytics.AnalyticsSettings settings, ApplicationInfo applicationInfo, DelegatingHandler handler)
		{
			// Runs before any string lookup below, since the argument-check messages come from the
			// string table.
			RuntimeSupport.Loader.Initialize();
			if (settings == null)
			{
				throw new System.ArgumentNullException(StringTable.Decoder.GetString(361360));
			}
			if (applicationInfo == null)
			{
				throw new System.ArgumentNullException(StringTable.Decoder.GetString(361390));
			}
			// The client id is fetched once per tracker, so events from the same tracker report
			// the same id.
			_analyticsClient = new Analytics.AnalyticsClient(AnalyticsIdentity.GetClientId(), settings, handler);
			_applicationInfo = applicationInfo;
		}

		/// <summary>
		/// Sends a simple event with a fixed table action and an empty label; unlike TrackEvent,
		/// the label is not replaced by the fallback value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackPrimaryAction(string detail, string context)
		{
			TrackSimpleEvent(_applicationInfo, StringTable.Decoder.GetString(361426), string.Empty, detail, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackEvent(string action, string label, string detail, string context)
		{
			// Only null or empty actions throw; a whitespace-only action passes and is sent as
			// given.
			if (string.IsNullOrEmpty(action))
			{
				throw new System.ArgumentNullException(StringTable.Decoder.GetString(15568));
			}
			// A blank label becomes the fallback text from ValueOrDefault, so "" and "  " are sent
			// the same way.
			label = ValueOrDefault(label);
			TrackSimpleEvent(_applicationInfo, action, label, detail, context);
		}

		/// <summary>
		/// Shares BuildDetailedParameters with TrackAlternateDetailedEvent; the two differ only in
		/// the fixed action string passed in the action slot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackDetailedEvent(string product, string label, string detail1, string detail2, string detail3, string detail4, string language, string detail5, string context)
		{
			// The action string goes in the sixth argument slot, between detail3 and detail4, to
			// match BuildDetailedParameters' parameter order.
			System.Collections.Generic.List<Analytics.AnalyticsParameter> parameters = BuildDetailedParameters(product, label, detail1, detail2, detail3, StringTable.Decoder.GetString(361446), detail4, language, detail5, context);
			_analyticsClient.Send(parameters);
		}

		/// <summary>
		/// Same shape as TrackPrimaryAction, but with a different fixed action.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackSecondaryAction(string detail, string context)
		{
			TrackSimpleEvent(_applicationInfo, StringTable.Decoder.GetString(361466), string.Empty, detail, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackAlternateDetailedEvent(string product, string label, string detail1, string detail2, string detail3, string detail4, string language, string detail5, string context)
		{
			// No argument is checked here, so a null label, language, detail5 or context is sent
			// as is.
			System.Collections.Generic.List<Analytics.AnalyticsParameter> parameters = BuildDetailedParameters(product, label, detail1, detail2, detail3, StringTable.Decoder.GetString(361482), detail4, language, detail5, context);
			_analyticsClient.Send(parameters);
		}

		/// <summary>
		/// Places detail1 to detail6 in custom dimensions 9 to 14 and the product in dimension 8, a
		/// different layout from the detailed events.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrackExtendedEvent(string product, string detail1, string detail2, string detail3, string detail4, string detail5, string detail6, string context)
		{
			// A blank product drops the event silently, with no exception and nothing sent.
			if (string.IsNullOrWhiteSpace(product))
			{
				return;
			}
			// Fifteen parameters before the optional IP; each detail goes through ValueOrDefault,
			// while context is sent raw.
			List<Analytics.AnalyticsParameter> parameters = new System.Collections.Generic.List<Analytics.AnalyticsParameter>()
			{
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventCategory, _applicationInfo.GetEventCategory()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventAction, StringTable.Decoder.GetString(199828)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventLable, string.Empty),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventValue, 1.ToString()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationName, _applicationInfo.ApplicationName),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationVersion, _applicationInfo.GetApplicationVersion()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension1, _applicationInfo.RevitVersion),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension2, context),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension8, product),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension9, ValueOrDefault(detail1)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension10, ValueOrDefault(detail2)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension11, ValueOrDefault(detail3)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension12, ValueOrDefault(detail4)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension13, ValueOrDefault(detail5)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension14, ValueOrDefault(detail6)),
			};
			// GetIpAddress is called once for the check and again for the value, so both calls
			// must return the same address for the check to hold.
			if (!string.IsNullOrWhiteSpace(_applicationInfo.GetIpAddress()))
			{
				parameters.Add(new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.Ip, _applicationInfo.GetIpAddress()));
			}
			_analyticsClient.Send(parameters);
		}

		/// <summary>
		/// Returns 15 parameters, or 16 with an IP. The product goes in dimension 4, detail5 in
		/// dimension 3, and detail1 to detail4 in dimensions 5 to 8.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.Collections.Generic.List<Analytics.AnalyticsParameter> BuildDetailedParameters(string product, string label, string detail1, string detail2, string detail3, string action, string detail4, string language, string detail5, string context)
		{
			// Only detail1 to detail4 get the fallback; label, language, detail5 and context are
			// sent exactly as passed.
			System.Collections.Generic.List<Analytics.AnalyticsParameter> parameters = new System.Collections.Generic.List<Analytics.AnalyticsParameter>()
			{
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventCategory, _applicationInfo.GetEventCategory()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventAction, action),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventLable, label),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventValue, 1.ToString()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationName, _applicationInfo.ApplicationName),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationVersion, _applicationInfo.GetApplicationVersion()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.Language, language),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension1, _applicationInfo.RevitVersion),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension2, context),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension3, detail5),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension4, product),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension5, ValueOrDefault(detail1)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension6, ValueOrDefault(detail2)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension7, ValueOrDefault(detail3)),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension8, ValueOrDefault(detail4)),
			};
			if (!string.IsNullOrWhiteSpace(_applicationInfo.GetIpAddress()))
			{
				parameters.Add(new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.Ip, _applicationInfo.GetIpAddress()));
			}
			return parameters;
		}

		/// <summary>
		/// Replaces null, empty or whitespace-only input with one fixed string from the table. For
		/// example, "abc" comes back unchanged, while null or "   " both come back as the table
		/// string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string ValueOrDefault(string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				return value;
			}
			// The fallback is looked up again on each call, not cached.
			return StringTable.Decoder.GetString(16498);
		}

		/// <summary>
		/// Builds nine parameters, plus the IP when present, with the single detail in custom
		/// dimension 8, the same slot the extended event uses for its product.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TrackSimpleEvent(ApplicationInfo applicationInfo, string action, string label, string detail, string context)
		{
			// Header fields come from the applicationInfo argument, while the IP check below reads
			// the _applicationInfo field. Every current caller passes the field, so both refer to
			// the same object.
			List<Analytics.AnalyticsParameter> parameters = new System.Collections.Generic.List<Analytics.AnalyticsParameter>()
			{
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventCategory, applicationInfo.GetEventCategory()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventAction, action),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventLable, label),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventValue, 1.ToString()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationName, applicationInfo.ApplicationName),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationVersion, applicationInfo.GetApplicationVersion()),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension1, applicationInfo.RevitVersion),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension2, context),
				new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension8, ValueOrDefault(detail)),
			};
			// With a blank address the list stays at nine entries, so the IP is left out entirely
			// rather than sent empty.
			if (!string.IsNullOrWhiteSpace(_applicationInfo.GetIpAddress()))
			{
				parameters.Add(new Analytics.AnalyticsParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.Ip, _applicationInfo.GetIpAddress()));
			}
			_analyticsClient.Send(parameters);
		}
	}
}
