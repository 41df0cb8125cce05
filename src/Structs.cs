using System.Runtime.InteropServices;

namespace CaptureCore
{
	/// <summary>
	/// The native capture core. b is the screen-capture listener part, which bgd, bge and bgf
	/// receive; it must stay at offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct CCaptureCore
	{
		internal int a;
		internal int b;
		internal gm c;
		internal int aa;
		internal gn ab;
		internal gg ac;
		internal int ad;
		internal int ae;
		internal gh ah;
		internal gi ai;
		internal ICaptureCoreUDESignalManager ak;
		internal gk @as;
		internal go au;
		internal gp aD;
		internal int aY;
		internal IDomainRecognizerNative* b8;
		internal ATL.ae bG;
		internal int bK;
		internal int bL;
		internal gq u0;
	}
	internal unsafe struct gf { internal void* a; }
	/// <summary>Downloading items info resolver slot.</summary>
	internal unsafe struct gg { internal void* a; }
	/// <summary>Mediator slot.</summary>
	internal unsafe struct gh { internal void* a; }
	/// <summary>TV session tags slot.</summary>
	internal unsafe struct gi { internal void* a; }
	/// <summary>Fingerprint service slot.</summary>
	internal unsafe struct gj { internal void* a; }
	/// <summary>Site hint slot.</summary>
	internal unsafe struct gk { internal void* a; }
	/// <summary>MetaWebEx configuration slot.</summary>
	internal unsafe struct gl { internal void* a; }
	/// <summary>The host's capture features slot.</summary>
	internal unsafe struct gm { internal void* a; }
	/// <summary>Download-limit owner slot.</summary>
	internal unsafe struct gn { internal void* a; }
	/// <summary>User data events slot.</summary>
	internal unsafe struct go { internal void* a; }
	/// <summary>Items manager slot.</summary>
	internal unsafe struct gp { internal void* a; }
	/// <summary>Pending soundcard recording: 1 once it goes on.</summary>
	internal struct gq { internal int a; }
	internal struct ICaptureCoreUDESignalManager { }
	internal struct IDomainRecognizerNative { }
}

namespace ATL
{
	/// <summary>A null-terminated UTF-16 buffer from Marshal's HGlobal functions.</summary>
	internal unsafe struct ae { internal char* a; }
	internal struct ac { internal ae a; }
}

namespace std
{
	internal struct ga { internal nint ai; }
	internal struct fx { internal ga a; }
	internal struct fz { internal ga a; }
	internal struct gd { internal ga a; }
}
