using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using IALPomkSet.reader.service;
using IALPomkSet.servant;
using WebApiClients;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using NBKKNFFOGGBBLDKLEAPGPEEBBGIOKDBIEIAJ;
using Melvemex.Autorouting.TL;
using Melvemex.ContentVerifier.BL;
using Melvemex.ContentVerifier.TL;
using Melvemex.ContentVerifier.TL.Diameters;
using Melvemex.PlPlacer.TransferLayer;

namespace WebApiClients
{
	public partial class WebApiServiceClient : IWebApiServiceClient, IDisposable
	{
		private partial struct ef : IAsyncStateMachine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				// The state field holds -1 while running or not yet started, 0 while suspended on
				// the content request, and -2 once the task has been completed.
				int num = aqz;
				WebApiServiceClient owner = arb;
				DTOContentPlaceholder<TLOTypeBasedFamilyContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> awaiter;
					// Any state other than 0 is treated as a first entry. A call made after
					// completion (-2) would therefore issue the request again.
					if (num != 0)
					{
						// The message takes the same four values as the request. If the format
						// string expects more placeholders than the four arguments, string.Format
						// throws, and the catch below turns that into a faulted task.
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(69722), productLineId, type, diameterIn, pressureStage);
						// The two trailing empty strings fill the branch and second-branch slots,
						// which this lookup by pressure stage does not use. The slot order is
						// product line, type, four diameter-or-pressure values, then message.
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(69932), productLineId, type, diameterIn, pressureStage, string.Empty, string.Empty, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>(urlCollection).GetAwaiter();
						// When the request has already finished, execution falls straight through
						// to GetResult without suspending. The state stays -1 in that case.
						if (!awaiter.IsCompleted)
						{
							// State 0 is recorded before the awaiter is stored and the
							// continuation is registered. If the task finishes on another thread,
							// the resumed call must take the else branch rather than build and
							// send the request a second time.
							int nextState = (num = 0);
							this.aqz = nextState;
							arc = awaiter;
							// The awaiter is passed by ref together with this struct. The builder
							// may box the struct, so every later field access must happen on the
							// resumed copy and not on a local snapshot.
							ara.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							// Returning here leaves the builder's task incomplete. The result or
							// the exception is delivered only when MoveNext runs again in state 0.
							return;
						}
					}
					else
					{
						// The stored awaiter is cleared to default after it is read, so the struct
						// holds no reference to the finished task.
						awaiter = arc;
						arc = default(TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>);
						int nextState = (num = -1);
						this.aqz = nextState;
					}
					// GetResult rethrows any exception from the request. That exception is caught
					// below and placed on the returned task instead of escaping to the caller.
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					// The state is set to -2 before SetException, so the machine counts as
					// finished even if continuations run inline inside that call.
					aqz = -2;
					ara.SetException(exception);
					return;
				}
				// Success follows the same rule: mark the machine complete first, then publish the
				// result.
				aqz = -2;
				ara.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				ara.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		/// <summary>
		/// This has the same flow as the machine above, but it takes a single diameter in place of
		/// an inlet diameter. The pressure stage still goes into the fourth slot, and the branch
		/// slots are empty.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct eg : IAsyncStateMachine
		{
			public int ard;

			public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> are;

			public int productLineId;

			public string type;

			public string diameter;

			public string pressureStage;

			public WebApiServiceClient arf;

			private TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> arh;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				int num = ard;
				WebApiServiceClient owner = arf;
				DTOContentPlaceholder<TLOTypeBasedFamilyContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> awaiter;
					if (num != 0)
					{
						// A format key different from the one above keeps the messages from these
						// two lookups distinct, even though their arguments line up one for one.
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(70112), productLineId, type, diameter, pressureStage);
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(70326), productLineId, type, diameter, pressureStage, string.Empty, string.Empty, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>(urlCollection).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int nextState = (num = 0);
							this.ard = nextState;
							arh = awaiter;
							are.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = arh;
						arh = default(TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>);
						int nextState = (num = -1);
						this.ard = nextState;
					}
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					ard = -2;
					are.SetException(exception);
					return;
				}
				ard = -2;
				are.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				are.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		/// <summary>
		/// This lookup has no pressure stage. Three slots are filled with empty strings, so the
		/// request carries only product line, type and diameter.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct eh : IAsyncStateMachine
		{
			public int ari;

			public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> arj;

			public int productLineId;

			public string type;

			public string diameter;

			public WebApiServiceClient ark;

			private TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> arl;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				int num = ari;
				WebApiServiceClient owner = ark;
				DTOContentPlaceholder<TLOTypeBasedFamilyContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>> awaiter;
					if (num != 0)
					{
						// Only three values are formatted here. The message format must not refer
						// to a fourth placeholder, or the task faults.
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(70508), productLineId, type, diameter);
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(70684), productLineId, type, diameter, string.Empty, string.Empty, string.Empty, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>(urlCollection).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int nextState = (num = 0);
							this.ari = nextState;
							arl = awaiter;
							arj.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = arl;
						arl = default(TaskAwaiter<DTOContentPlaceholder<TLOTypeBasedFamilyContent>>);
						int nextState = (num = -1);
						this.ari = nextState;
					}
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					ari = -2;
					arj.SetException(exception);
					return;
				}
				ari = -2;
				arj.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				arj.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		/// <summary>
		/// The closure captures the query values so that a property lookup can be started later as
		/// a Task, for example by a cache or a deferred call. The captured values are fixed once
		/// the fields are assigned.
		/// </summary>
		private sealed class ei
		{
			public WebApiServiceClient arm;

			public int productLineId;

			public string productGroupCode;

			public string type;

			public string diameterIn;

			public string pressure;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ei()
			{
				// Every closure constructor makes this static call before any field is used.
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal Task<IDictionary<string, IEnumerable<DTOProperty>>> arn()
			{
				// The capture includes productGroupCode, which the content request machines do not
				// take. The property lookup is therefore keyed more finely than the content
				// lookup.
				return arm.GetClosestAlCableStylesAsync(productLineId, productGroupCode, type, diameterIn, pressure);
			}
		}

		/// <summary>
		/// Instance content is keyed by inlet and outlet diameters. The pressure slot is not used,
		/// and both branch slots are empty.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct ej : IAsyncStateMachine
		{
			public int aro;

			public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> arp;

			public int productLineId;

			public string type;

			public string diameterIn;

			public string diameterOut;

			public WebApiServiceClient arq;

			private TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> arr;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				int num = aro;
				WebApiServiceClient owner = arq;
				DTOContentPlaceholder<TLOFittingFamilyInstanceContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> awaiter;
					if (num != 0)
					{
						// Inlet and outlet are passed in that order both to the message and to the
						// request. Swapping them would query a reducer in the opposite direction.
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(70824), productLineId, type, diameterIn, diameterOut);
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(71030), productLineId, type, diameterIn, diameterOut, string.Empty, string.Empty, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(urlCollection).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int nextState = (num = 0);
							this.aro = nextState;
							arr = awaiter;
							arp.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = arr;
						arr = default(TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>);
						int nextState = (num = -1);
						this.aro = nextState;
					}
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					aro = -2;
					arp.SetException(exception);
					return;
				}
				aro = -2;
				arp.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				arp.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		private sealed class ek
		{
			public WebApiServiceClient ars;

			public int productLineId;

			public string productGroupCode;

			public string type;

			public string diameterIn;

			public string diameterOut;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ek()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal Task<IDictionary<string, IEnumerable<DTOProperty>>> art()
			{
				return ars.GetClosestFoCableStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut);
			}
		}

		/// <summary>
		/// Apart from its format keys, this machine is identical to ej. The two requests differ
		/// only in which string is used for the request and for the message.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct el : IAsyncStateMachine
		{
			public int aru;

			public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> arv;

			public int productLineId;

			public string type;

			public string diameterIn;

			public string diameterOut;

			public WebApiServiceClient arw;

			private TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> arx;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				int num = aru;
				WebApiServiceClient owner = arw;
				DTOContentPlaceholder<TLOFittingFamilyInstanceContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> awaiter;
					if (num != 0)
					{
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(71204), productLineId, type, diameterIn, diameterOut);
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(71406), productLineId, type, diameterIn, diameterOut, string.Empty, string.Empty, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(urlCollection).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int nextState = (num = 0);
							this.aru = nextState;
							arx = awaiter;
							arv.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = arx;
						arx = default(TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>);
						int nextState = (num = -1);
						this.aru = nextState;
					}
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					aru = -2;
					arv.SetException(exception);
					return;
				}
				aru = -2;
				arv.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				arv.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		private sealed class em
		{
			public WebApiServiceClient ary;

			public int productLineId;

			public string productGroupCode;

			public string type;

			public string diameterIn;

			public string diameterOut;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public em()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal Task<IDictionary<string, IEnumerable<DTOProperty>>> arz()
			{
				return ary.GetClosestPriCableStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut);
			}
		}

		/// <summary>
		/// This is the only machine that fills all four diameter slots: inlet, outlet, branch,
		/// second branch. It is meant for tees and crosses.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct en : IAsyncStateMachine
		{
			public int asa;

			public AsyncTaskMethodBuilder<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> asb;

			public int productLineId;

			public string type;

			public string diameterIn;

			public string diameterOut;

			public string diameterBranch;

			public string diameterSecondBranch;

			public WebApiServiceClient asc;

			private TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> asd;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void MoveNext()
			{
				int num = asa;
				WebApiServiceClient owner = asc;
				DTOContentPlaceholder<TLOFittingFamilyInstanceContent> result;
				try
				{
					TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> awaiter;
					if (num != 0)
					{
						// Six values go into the message. A fitting with a single branch still
						// passes diameterSecondBranch, which may be empty, and string.Format
						// writes null as an empty string.
						string message = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(71576), productLineId, type, diameterIn, diameterOut, diameterBranch, diameterSecondBranch);
						RequestAddressing.RequestUriBuilder urlCollection = owner.BuildRequestUri(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(71864), productLineId, type, diameterIn, diameterOut, diameterBranch, diameterSecondBranch, message);
						awaiter = owner.RequestAsync<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(urlCollection).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int nextState = (num = 0);
							this.asa = nextState;
							asd = awaiter;
							asb.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = asd;
						asd = default(TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>);
						int nextState = (num = -1);
						this.asa = nextState;
					}
					result = awaiter.GetResult();
				}
				catch (Exception exception)
				{
					asa = -2;
					asb.SetException(exception);
					return;
				}
				asa = -2;
				asb.SetResult(result);
			}

			void IAsyncStateMachine.MoveNext()
			{
				this.MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			private void SetStateMachine(IAsyncStateMachine stateMachine)
			{
				asb.SetStateMachine(stateMachine);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.SetStateMachine(stateMachine);
			}
		}

		/// <summary>
		/// The field here is named diameterSecBranch, whereas the machine above uses
		/// diameterSecondBranch. It fills the same seventh argument position.
		/// </summary>
		private sealed class eo
		{
			public WebApiServiceClient ase;

			public int productLineId;

			public string productGroupCode;

			public string type;

			public string diameterIn;

			public string diameterOut;

			public string diameterBranch;

			public string diameterSecBranch;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public eo()
			{
				GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal Task<IDictionary<string, IEnumerable<DTOProperty>>> asf()
			{
				// The argument order must match the content request: inlet, outlet, branch, second
				// branch.
				return ase.GetClosestHdpeDuctStylesAsync(productLineId, productGroupCode, type, diameterIn, diameterOut, diameterBranch, diameterSecBranch);
			}
		}
	}
}
