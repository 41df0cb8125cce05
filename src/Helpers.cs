/*
 * Turns the native core's pointer-sized slots into managed objects and back, and frees or empties
 * the native strings and containers the core holds. Construct stores a normal GCHandle as a raw
 * pointer in each slot of a zeroed CCaptureCore. The Get, Target and bmf readers turn that pointer
 * back into a GCHandle and cast its target. Construct must therefore run before any reader,
 * because a slot still zero is no valid handle and the conversion throws. The string helpers
 * expect buffers allocated with Marshal's HGlobal functions.
 */
using System;
using System.Runtime.InteropServices;

namespace CaptureCore
{
	internal partial class Module1
	{
		/// <summary>
		/// The core's constructor. Every handle slot is allocated, and the managed parts, the host's
		/// features and its limits are put in.
		/// </summary>
		internal static unsafe CCaptureCore* Construct(CCaptureCore* p, MetaWebEx.CaptureFeatures features, ManagedInterfaces.FeatureLimits limits)
		{
			// The handle is a normal, unpinned one: it keeps the object alive without fixing it in
			// memory, and a null features container still gets a handle whose target is null.
			p->features.a=((IntPtr)(GCHandle.Alloc(features))).ToPointer();
			p->ab.a=((IntPtr)(GCHandle.Alloc(limits))).ToPointer();
			p->userDataEvents.a=((IntPtr)(GCHandle.Alloc(new UserDataEventsManaged()))).ToPointer();
			p->manager.a=((IntPtr)(GCHandle.Alloc(new CaptureCoreManaged()))).ToPointer();
			// Alloc gives back the slot's address, so the new resolver goes into the very slot
			// just allocated.
			Set(Alloc((&p->resolver)), new Capture.DownloadingItemsInfoResolver());
			Alloc((&p->mediator));
			Alloc((&p->tvSessionTags));
			Alloc((&p->siteHint));
			return p;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe CaptureCoreManaged Get(ManagerSlot* p)
		{
			CaptureCoreManaged manager;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			// A target of another type makes this cast throw InvalidCastException; a null target
			// gives null.
			manager=(CaptureCoreManaged)(handle.Target);
			return manager;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.CaptureFeatures Get(FeaturesSlot* p)
		{
			MetaWebEx.CaptureFeatures features;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			features=(MetaWebEx.CaptureFeatures)(handle.Target);
			return features;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.CaptureFeatures Target(FeaturesSlot* p)
		{
			MetaWebEx.CaptureFeatures features;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			features=(MetaWebEx.CaptureFeatures)(handle.Target);
			return features;
		}
		/// <summary>
		/// Reads the FeatureLimits that Construct put into ab, the only gn-typed field of the core.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.FeatureLimits bmf(gn* p)
		{
			ManagedInterfaces.FeatureLimits limits;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			limits=(ManagedInterfaces.FeatureLimits)(handle.Target);
			return limits;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe UserDataEventsManaged Get(UserDataEventsSlot* p)
		{
			UserDataEventsManaged events;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			events=(UserDataEventsManaged)(handle.Target);
			return events;
		}
		internal static StreamingProcessInfo ToManaged(MetaWebEx.IMetaWebExListener.StreamingProcessInfo processInfo)
		{
			StreamingProcessInfo info = new StreamingProcessInfo();
			info.ProcessId=processInfo.ProcessId;
			return info;
		}
		/// <summary>
		/// The pending soundcard recording goes on.
		/// </summary>
		internal static unsafe void bvi(gq* p)
		{
			p->a=1;
		}
		internal static unsafe char* GetString(ATL.CSimpleStringT* p)=>p->a;
		internal static unsafe void Empty(ATL.CSimpleStringT* p)
		{
			if(p->a!=null)
				p->a[0]='\0';
		}
		internal static unsafe void Destroy(ATL.CStringT* p)
		{
			// FreeHGlobal does nothing for a zero pointer, and nulling the field afterwards makes
			// a second Destroy on the same string do nothing instead of freeing twice.
			Marshal.FreeHGlobal((IntPtr)(p->a.a));
			p->a.a=null;
		}
		/// <summary>
		/// The container releases its storage and holds nothing after.
		/// </summary>
		internal static unsafe void Tidy(std.fz* p)
		{
			Deallocate((&p->a));
			p->a.ai=0;
		}
		internal static unsafe void Tidy(std.fx* p)
		{
			Deallocate((&p->a));
			p->a.ai=0;
		}
		internal static unsafe void Tidy(std.gd* p)
		{
			Deallocate((&p->a));
			p->a.ai=0;
		}
		internal static void Delete(nint block)
		{
			Marshal.FreeHGlobal(block);
		}
	}
}
