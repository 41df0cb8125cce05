using System.Runtime.InteropServices;

namespace CaptureCore
{
	/// <summary>
	/// The native capture core. listener is the screen-capture listener part, which
	/// OnScreenCaptureWaiting, OnScreenCaptureStarted and OnScreenCaptureStopped receive; it must
	/// stay at offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct CCaptureCore
	{
		internal int a;
		internal int listener;
		internal FeaturesSlot features;
		internal int aa;
		internal gn ab;
		internal ResolverSlot resolver;
		internal int audioEnabled;
		internal int videoEnabled;
		internal MediatorSlot mediator;
		internal TvSessionTagsSlot tvSessionTags;
		internal ICaptureCoreUDESignalManager udeSignalManager;
		internal SiteHintSlot siteHint;
		internal UserDataEventsSlot userDataEvents;
		internal ManagerSlot manager;
		internal int aY;
		internal IDomainRecognizerNative* domainRecognizer;
		internal ATL.CSimpleStringT sessionInfo;
		internal int bK;
		internal int bL;
		internal gq u0;
	}
	internal unsafe struct gf { internal void* a; }
	/// <summary>Downloading items info resolver slot.</summary>
	internal unsafe struct ResolverSlot { internal void* a; }
	/// <summary>Mediator slot.</summary>
	internal unsafe struct MediatorSlot { internal void* a; }
	/// <summary>TV session tags slot.</summary>
	internal unsafe struct TvSessionTagsSlot { internal void* a; }
	/// <summary>Fingerprint service slot.</summary>
	internal unsafe struct FingerprintServiceSlot { internal void* a; }
	/// <summary>Site hint slot.</summary>
	internal unsafe struct SiteHintSlot { internal void* a; }
	/// <summary>MetaWebEx configuration slot.</summary>
	internal unsafe struct MetaWebExConfigSlot { internal void* a; }
	/// <summary>The host's capture features slot.</summary>
	internal unsafe struct FeaturesSlot { internal void* a; }
	/// <summary>Download-limit owner slot.</summary>
	internal unsafe struct gn { internal void* a; }
	/// <summary>User data events slot.</summary>
	internal unsafe struct UserDataEventsSlot { internal void* a; }
	/// <summary>Items manager slot.</summary>
	internal unsafe struct ManagerSlot { internal void* a; }
	/// <summary>Pending soundcard recording: 1 once it goes on.</summary>
	internal struct gq { internal int a; }
	internal struct ICaptureCoreUDESignalManager { }
	internal struct IDomainRecognizerNative { }
}

namespace ATL
{
	/// <summary>A null-terminated UTF-16 buffer from Marshal's HGlobal functions.</summary>
	internal unsafe struct CSimpleStringT { internal char* a; }
	internal struct CStringT { internal CSimpleStringT a; }
}

namespace std
{
	internal struct ga { internal nint ai; }
	internal struct fx { internal ga a; }
	internal struct fz { internal ga a; }
	internal struct gd { internal ga a; }
}
