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
		internal static unsafe CCaptureCore* bfy(CCaptureCore* p, MetaWebEx.CaptureFeatures features, ManagedInterfaces.FeatureLimits limits)
		{
			p->features.a=((IntPtr)(GCHandle.Alloc(features))).ToPointer();
			p->ab.a=((IntPtr)(GCHandle.Alloc(limits))).ToPointer();
			p->userDataEvents.a=((IntPtr)(GCHandle.Alloc(new UserDataEventsManaged()))).ToPointer();
			p->manager.a=((IntPtr)(GCHandle.Alloc(new CaptureCoreManaged()))).ToPointer();
			biv(bix((&p->resolver)), new Capture.DownloadingItemsInfoResolver());
			bjc((&p->mediator));
			bjh((&p->tvSessionTags));
			bjr((&p->siteHint));
			return p;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe CaptureCoreManaged bnj(ManagerSlot* p)
		{
			CaptureCoreManaged manager;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			manager=(CaptureCoreManaged)(handle.Target);
			return manager;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.CaptureFeatures bnb(FeaturesSlot* p)
		{
			MetaWebEx.CaptureFeatures features;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			features=(MetaWebEx.CaptureFeatures)(handle.Target);
			return features;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.CaptureFeatures bnc(FeaturesSlot* p)
		{
			MetaWebEx.CaptureFeatures features;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			features=(MetaWebEx.CaptureFeatures)(handle.Target);
			return features;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.FeatureLimits bmf(gn* p)
		{
			ManagedInterfaces.FeatureLimits limits;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			limits=(ManagedInterfaces.FeatureLimits)(handle.Target);
			return limits;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe UserDataEventsManaged bmk(UserDataEventsSlot* p)
		{
			UserDataEventsManaged events;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			events=(UserDataEventsManaged)(handle.Target);
			return events;
		}
		internal static StreamingProcessInfo bqr(MetaWebEx.IMetaWebExListener.StreamingProcessInfo processInfo)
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
		internal static unsafe char* cql(ATL.CSimpleStringT* p)=>p->a;
		internal static unsafe void ctb(ATL.CSimpleStringT* p)
		{
			if(p->a!=null)
				p->a[0]='\0';
		}
		internal static unsafe void cqg(ATL.CStringT* p)
		{
			Marshal.FreeHGlobal((IntPtr)(p->a.a));
			p->a.a=null;
		}
		/// <summary>
		/// The container releases its storage and holds nothing after.
		/// </summary>
		internal static unsafe void bns(std.fz* p)
		{
			biq((&p->a));
			p->a.ai=0;
		}
		internal static unsafe void bnv(std.fx* p)
		{
			biq((&p->a));
			p->a.ai=0;
		}
		internal static unsafe void bnz(std.gd* p)
		{
			biq((&p->a));
			p->a.ai=0;
		}
		internal static void bou(nint block)
		{
			Marshal.FreeHGlobal(block);
		}
	}
}
