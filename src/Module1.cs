/*
 * Static helpers take a raw CCaptureCore pointer and connect it to managed capture objects that
 * the struct holds in GCHandle slots. Most helpers resolve a slot such as manager, features,
 * resolver or mediator and forward the call. Calls that need the features target do nothing, or
 * return null, when that target is null. Feature-state callbacks update the manager's
 * featureStates, and some paths call bho, which may show a pre-buy dialog. Each slot type has
 * Alloc to create a handle with a null target, Set to swap the target, Get or Target to read it,
 * and Free to release it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MetaWebEx;

namespace CaptureCore
{
	internal partial class Module1
	{
		/// <summary>
		/// Returns true when the manager has no item for id. Returns false while the item is in
		/// edit mode, even if it has no description. Otherwise it returns true only if the item
		/// lacks a user description.
		/// </summary>
		internal static unsafe bool NeedsUserDescription(CCaptureCore* p, int id)
		{
			CaptureCoreTormeraItem item = Get((&p->manager)).GetItem(id);
			if(item==null)
				return true;
			if(item.coreItem.IsEditMode)
				return false;
			return !item.coreItem.HasUserDescription;
		}
		internal static unsafe void OnStreamingProcessCreated(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
		{
			// The native process info is converted to the managed StreamingProcessInfo before it
			// reaches the manager. The Destroyed handler below uses the same conversion.
			StreamingProcessInfo info = ToManaged(processInfo);
			Get((&p->manager)).OnStreamingProcessCreated(info);
		}
		internal static unsafe void OnStreamingProcessDestroyed(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
		{
			StreamingProcessInfo info = ToManaged(processInfo);
			Get((&p->manager)).OnStreamingProcessDestroyed(info);
		}
		internal static unsafe void OnRecordSoundcardFeatureState(CCaptureCore* p, Capture.FeatureState state)
		{
			// featureStates may be null, in which case the state is not recorded, but the Ready
			// check below still runs.
			if(null!=Get((&p->manager)).featureStates)
				Get((&p->manager)).featureStates.RecordSoundcardFeatureState=state;
			// bvi on u0 runs only when the new state is Ready and aa is nonzero. Any other state
			// leaves it alone.
			if(state==Capture.FeatureState.Ready
			&&p->aa!=0)
				bvi(&p->u0);
		}
		internal static unsafe void OnScreenCaptureWaiting(CCaptureCore* p)
		{
			// The screen capture callbacks receive a pointer 4 bytes past the start of the
			// CCaptureCore, so each one steps back 4 bytes before reading manager. Reading manager
			// through p itself would land on the wrong fields.
			CCaptureCore* core = (CCaptureCore*)((byte*)p-4);
			if(null!=Get((&core->manager)).featureStates)
				Get((&core->manager)).featureStates.ScreenCaptureFeatureState=Capture.FeatureState.Waiting;
		}
		internal static unsafe void OnScreenCaptureStarted(CCaptureCore* p)
		{
			CCaptureCore* core = (CCaptureCore*)((byte*)p-4);
			if(null!=Get((&core->manager)).featureStates)
				Get((&core->manager)).featureStates.ScreenCaptureFeatureState=Capture.FeatureState.Capturing;
		}
		internal static unsafe void OnScreenCaptureStopped(CCaptureCore* p, bool timeLimitReached)
		{
			CCaptureCore* core = (CCaptureCore*)((byte*)p-4);
			if(null!=Get((&core->manager)).featureStates)
				Get((&core->manager)).featureStates.ScreenCaptureFeatureState=Capture.FeatureState.Ready;
			// A stop caused by the time limit goes through bho with the DVR screen record memory
			// feature, passing the adjusted core pointer rather than p.
			if(timeLimitReached)
				bho(core, ManagedInterfaces.EnumTormeraFeatures.eaf_DVRScreenRecordMemory);
		}
		/// <summary>
		/// A new loader is created on each call, and whatever IAudioCore it loads is returned as
		/// is. p is not read.
		/// </summary>
		internal static unsafe IAudioCore GetAudioCore(CCaptureCore* p)
		{
			IAudioCore audioCore;
			MetaWebExInterfaceLoader loader = null;
			audioCore=null;
			loader=new MetaWebExInterfaceLoader();
			audioCore=loader.LoadInterface<IAudioCore>();
			return audioCore;
		}
		internal static unsafe bool HasActiveRecording(CCaptureCore* p)
		{
			bool videoRecording;
			bool audioRecording = false;
			videoRecording=false;
			// HasActiveRecording is queried only for the kinds enabled through audioEnabled or
			// videoEnabled. A disabled kind counts as not recording even if items exist.
			if(IsCaptureEnabled(p, false))
				audioRecording=Get((&p->manager)).HasActiveRecording(false);
			if(IsCaptureEnabled(p, true))
				videoRecording=Get((&p->manager)).HasActiveRecording(true);
			// Either kind is enough: with audio enabled and recording, and video disabled, the
			// result is true.
			return audioRecording
			||videoRecording;
		}
		internal static unsafe void bgt(CCaptureCore* p)
		{
		}
		/// <summary>
		/// Only replaces the target of the mediator handle, which must already be allocated.
		/// Passing null clears the target but keeps the handle.
		/// </summary>
		internal static unsafe void SetMediator(CCaptureCore* p, ManagedInterfaces.ICOMediatorManaged mediator)
		{
			Set((&p->mediator), mediator);
		}
		internal static unsafe IDomainRecognizerNative* GetDomainRecognizer(CCaptureCore* p)=>p->domainRecognizer;
		internal static unsafe void OnNewItem(CCaptureCore* p, CaptureCoreTormeraItem item)
		{
			Get((&p->manager)).OnNewItem(item);
		}
		/// <summary>
		/// videoEnabled gates video and audioEnabled gates audio. Any nonzero value means enabled.
		/// </summary>
		internal static unsafe bool IsCaptureEnabled(CCaptureCore* p, bool isVideo) => 
		(isVideo)?
		(p->videoEnabled!=0):
		(p->audioEnabled!=0);
		/// <summary>
		/// True when either kind is enabled. For example, audioEnabled 0 and videoEnabled 1 gives
		/// true.
		/// </summary>
		internal static unsafe bool IsCaptureEnabled(CCaptureCore* p) => IsCaptureEnabled(p, false)
		||IsCaptureEnabled(p, true);
		internal static unsafe void SetSessionTags(CCaptureCore* p, ATL.CStringT* artist, ATL.CStringT* album, int year, ATL.CStringT* genre, int trackNumber, bool autoIncrementTrackNumber)
		{
			SessionTags tags = null;
			// Tags are built and pushed only when the features target exists; otherwise the call
			// does nothing. The three strings are copied from the native ATL strings into new
			// managed strings.
			if(Target((&p->features))!=null)
			{
				tags=new SessionTags();
				tags.Artist=new string(GetString((ATL.CSimpleStringT*)artist));
				tags.Album=new string(GetString((ATL.CSimpleStringT*)album));
				tags.Year=year;
				tags.Genre=new string(GetString((ATL.CSimpleStringT*)genre));
				tags.TrackNumber=trackNumber;
				tags.AutoIncrementTrackNumber=autoIncrementTrackNumber;
				((IStreamRecorderFeature)(Get((&p->features)).StreamRecorderWithTaggingFeature)).SetSessionTags(tags);
			}
		}
		internal static unsafe void SetTvSessionTags(CCaptureCore* p, ManagedInterfaces.TvSessionTags tags)
		{
			Set((&p->tvSessionTags), tags);
		}
		internal static unsafe void SetSessionTagsActive(CCaptureCore* p, bool value)
		{
			if(Target((&p->features))!=null)
				((IStreamRecorderFeature)(Get((&p->features)).StreamRecorderWithTaggingFeature)).SetSessionTagsActive(value);
		}
		/// <summary>
		/// A download counts as finished on success, or on a fatal error when the item is marked
		/// FinalizeIt. Any other result is not finished. item is read only on the fatal-error path.
		/// </summary>
		internal static unsafe bool IsDownloadFinished(CCaptureCore* p, EOperationResult downloadResult, CaptureCoreTormeraItem item) => 
		downloadResult==EOperationResult.eorSuccess
		||(downloadResult==EOperationResult.eorFatalError&&
		item.FinalizeIt);
		internal static unsafe bool IsAutoRecord(CCaptureCore* p, CaptureCoreTormeraItem item)
		{
			bool autoRecord;
			// An item is auto-recorded when its metadata marks it auto-recordable. Otherwise the
			// category rule below decides, using the item's video flag.
			autoRecord=item.mweItem.Attribs.IsAutoRecordable
			||IsAutoRecord(p, item.Category, item.coreItem.IsVideo);
			return autoRecord;
		}
		internal static unsafe bool IsAutoRecord(CCaptureCore* p, CaptureCoreCategory category, bool isVideo)
		{
			bool autoRecord;
			// Each category maps to one config flag, read from MetaWebConfig.Instance at call
			// time. EmbeddedCode picks AutoRecordVideo for video and AutoMediaMp3Links otherwise.
			// Categories not listed are never auto-recorded.
			switch(category)
			{
			case CaptureCoreCategory.EmbeddedCode:autoRecord=(isVideo)?
				ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo:
				ManagedConfig.MetaWebConfig.Instance.AutoMediaMp3Links;
				break;
			case CaptureCoreCategory.AnnotationItem:autoRecord=ManagedConfig.MetaWebConfig.Instance.AutoRecordSoundcardCapture;
				break;
			case CaptureCoreCategory.FeaturePid:autoRecord=ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo;
				break;
			case CaptureCoreCategory.BrowserOrUser:autoRecord=ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo;
				break;
			default:autoRecord=false;
				break;
			}
			return autoRecord;
		}
		internal static unsafe ICaptureCoreUDESignalManager* GetUDESignalManager(CCaptureCore* p)=>&p->udeSignalManager;
		/// <summary>
		/// Loads the JS code storage and returns its code for scope 0, or an empty string when the
		/// interface cannot be loaded. bhm below does the same with scope 1.
		/// </summary>
		internal static unsafe string bhl(CCaptureCore* p)
		{
			string code;
			JSCodeInfo info;
			IJSCodeStorage storage;
			MetaWebExInterfaceLoader loader = null;
			storage=null;
			info=null;
			loader=new MetaWebExInterfaceLoader();
			storage=loader.LoadInterface<IJSCodeStorage>();
			if(storage!=null)
			{
				info=new JSCodeInfo();
				info.scope=(MetaWebEx.JSCodeScope)0;
				code=storage.GetCode(info);
			}
			else
				code=string.Empty;
			return code;
		}
		internal static unsafe string bhm(CCaptureCore* p)
		{
			string code;
			JSCodeInfo info;
			IJSCodeStorage storage;
			MetaWebExInterfaceLoader loader = null;
			storage=null;
			info=null;
			loader=new MetaWebExInterfaceLoader();
			storage=loader.LoadInterface<IJSCodeStorage>();
			if(storage!=null)
			{
				info=new JSCodeInfo();
				info.scope=(MetaWebEx.JSCodeScope)1;
				code=storage.GetCode(info);
			}
			else
				code=string.Empty;
			return code;
		}
		/// <summary>
		/// Picks what to report for an item by its category. Video embedded code, FeaturePid and
		/// BrowserOrUser each go to bho with their own feature. Audio embedded code calls
		/// GetDownloadSizeLimit on ab instead. AnnotationItem and any other category do nothing.
		/// </summary>
		internal static unsafe void bhn(CCaptureCore* p, CaptureCoreTormeraItem item)
		{
			switch(item.Category)
			{
			case CaptureCoreCategory.EmbeddedCode:if(item.coreItem.IsVideo)
				bho(p, ManagedInterfaces.EnumTormeraFeatures.eaf_VodRecordMax);
				else
				{
					bmf((&p->ab)).GetDownloadSizeLimit(true, true);
				}
				break;
			case CaptureCoreCategory.FeaturePid:bho(p, ManagedInterfaces.EnumTormeraFeatures.eaf_DVRScreenRecordMemory);
				break;
			case CaptureCoreCategory.BrowserOrUser:bho(p, ManagedInterfaces.EnumTormeraFeatures.eaf_clipDurationLimit);
				break;
			}
		}
		/// <summary>
		/// Does nothing when aY is nonzero. Otherwise it shows the pre-buy dialog for capture
		/// recording time. Only if the dialog sets proceed does it report feature as unavailable.
		/// </summary>
		internal static unsafe void bho(CCaptureCore* p, ManagedInterfaces.EnumTormeraFeatures feature)
		{
			bool proceed;
			if(p->aY!=0)
				return;
			proceed=false;
			Dialog_API.DialogAPI.Instance.ShowPreBuyDialog(Dialog_API.preBuyNowFeatures.pn_captureVideoRecordingTime, out proceed, null);
			if(proceed)
			{
				// CanShowBuyNowContext is off only around the featureUnavailable call, and it is
				// set to true afterwards whatever its earlier value was.
				Dialog_API.DialogAPI.Instance.CanShowBuyNowContext=false;
				Dialog_API.DialogAPI.Instance.featureUnavailable(feature);
				Dialog_API.DialogAPI.Instance.CanShowBuyNowContext=true;
			}
		}
		internal static unsafe void ReleaseSiteHintSourceKey(CCaptureCore* p, ATL.CStringT* siteHintSourceKey)
		{
			Destroy(siteHintSourceKey);
		}
		/// <summary>
		/// Returns null without a features target; otherwise it returns the video or audio internet
		/// feature according to isVideo.
		/// </summary>
		internal static unsafe IFeature GetInternetFeature(CCaptureCore* p, bool isVideo)
		{
			if(Target((&p->features))==null)
				return null;
			if(isVideo)
				return Get((&p->features)).InternetVideoFeature;
			return Get((&p->features)).InternetAudioFeature;
		}
		/// <summary>
		/// Returns null without a features target; otherwise it returns the continuous or tagging
		/// stream recorder according to isContinuous.
		/// </summary>
		internal static unsafe IFeature GetStreamRecorderFeature(CCaptureCore* p, bool isContinuous)
		{
			if(Target((&p->features))==null)
				return null;
			if(isContinuous)
				return Get((&p->features)).StreamRecorderContinuousFeature;
			return Get((&p->features)).StreamRecorderWithTaggingFeature;
		}
		/// <summary>
		/// Both stream recorder features get the same flag, so continuous and tagged recording
		/// follow one setting.
		/// </summary>
		internal static unsafe void SetAllowedToGetTagsFromStreamingService(CCaptureCore* p, bool bEnable)
		{
			if(Target((&p->features))==null)
				return;
			((IStreamRecorderFeature)(Get((&p->features)).StreamRecorderContinuousFeature)).IsAllowedToGetTagsFromStreamingService=bEnable;
			((IStreamRecorderFeature)(Get((&p->features)).StreamRecorderWithTaggingFeature)).IsAllowedToGetTagsFromStreamingService=bEnable;
		}
		internal static unsafe void CaptureSubtitles(CCaptureCore* p, bool bCapture)
		{
			if(Target((&p->features))==null)
				return;
			// Each link of the feature, hook engine and video hook chain is checked for null, so
			// any missing link turns the call into a no-op. SearchSubtitles below uses the same
			// guard.
			if(Get((&p->features)).InternetVideoFeature!=null
			&&Get((&p->features)).InternetVideoFeature.GetHookEngine()!=null
			&&Get((&p->features)).InternetVideoFeature.GetHookEngine().GetVideoHook()!=null)
				Get((&p->features)).InternetVideoFeature.GetHookEngine().GetVideoHook().CaptureSubtitles(bCapture);
		}
		internal static unsafe void SearchSubtitles(CCaptureCore* p, bool bSearch, string languages)
		{
			if(Target((&p->features))==null)
				return;
			if(Get((&p->features)).InternetVideoFeature!=null
			&&Get((&p->features)).InternetVideoFeature.GetHookEngine()!=null
			&&Get((&p->features)).InternetVideoFeature.GetHookEngine().GetVideoHook()!=null)
				Get((&p->features)).InternetVideoFeature.GetHookEngine().GetVideoHook().SearchSubtitles(bSearch, languages);
		}
		/// <summary>
		/// This and the InternetVideoFeature helpers below check only that the features target
		/// exists before they use InternetVideoFeature.
		/// </summary>
		internal static unsafe void SetAdvancedSplitting(CCaptureCore* p, bool bEnable)
		{
			if(Target((&p->features))==null)
				return;
			Get((&p->features)).InternetVideoFeature.SetAdvancedSplitting(bEnable);
		}
		internal static unsafe RecordingSpeed GetRecordingSpeed(CCaptureCore* p) => (Target((&p->features))==null)?
		null:
		Get((&p->features)).InternetVideoFeature.CurrentRecordingSpeed;
		internal static unsafe void SetRecordingSpeed(CCaptureCore* p, RecordingSpeed value)
		{
			if(Target((&p->features))==null)
				return;
			Get((&p->features)).InternetVideoFeature.CurrentRecordingSpeed=value;
		}
		internal static unsafe void SetBrowserId(CCaptureCore* p, string browserId)
		{
			if(Target((&p->features))==null)
				return;
			Get((&p->features)).InternetVideoFeature.BrowserId=browserId;
		}
		internal static unsafe void RecordOneVideoMode(CCaptureCore* p, bool bEnable)
		{
			if(Target((&p->features))==null)
				return;
			Get((&p->features)).InternetVideoFeature.RecordOneVideoMode(bEnable);
		}
		/// <summary>
		/// Returns the first browser in siteHint.Browsers whose Id, lowercased, occurs anywhere in
		/// the lowercased mainProcessName, or null if none match. For example, an Id of abc matches
		/// a process name of ABC.EXE. Order in Browsers decides between several matches.
		/// </summary>
		internal static unsafe SiteHintBrowser FindBrowser(CCaptureCore* p, SiteHint siteHint, string mainProcessName)
		{
			SiteHintBrowser browser = null;
			List<SiteHintBrowser>.Enumerator enumerator = siteHint.Browsers.GetEnumerator();
			while(enumerator.MoveNext())
			{
				browser=enumerator.Current;
				string processName = mainProcessName.ToLower();
				string browserId = browser.Id.ToLower();
				if(processName.Contains(browserId))
					return browser;
			}
			return null;
		}
		internal static unsafe void ResetSession(CCaptureCore* p)
		{
			// sessionInfo is cleared before it is read below, so the session info pushed to the events is
			// the emptied value.
			Empty((&p->sessionInfo));
			// bK and bL are reset to 0 as part of the session reset.
			p->bK=0;
			p->bL=0;
			UserDataEventsManaged events = Get((&p->userDataEvents));
			string sessionInfo = new string(GetString((&p->sessionInfo)));
			events.SetSessionInfo(sessionInfo, false);
			Set((&p->siteHint), null);
			Set((&p->tvSessionTags), null);
		}
		/// <summary>
		/// Builds one DownloadingItemInfo and copies its TormeraItemInfoKey into whichever link
		/// params are given, so the params and the saved info carry the same key. Only audio params
		/// fill the URL, source key, plugin name and clip UID and mark the info as audio. Video
		/// params only receive the key.
		/// </summary>
		internal static unsafe void SaveDownloadingItemInfo(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem, AudioLinkParams audioLinkParams, VideoLinkParams videoLinkParams)
		{
			Capture.DownloadingItemInfo info = null;
			info=new Capture.DownloadingItemInfo(string.Empty);
			// With a null item, ToBeSkipped keeps the value set by the constructor.
			if(captureCoreItem!=null)
				info.ToBeSkipped=captureCoreItem.ToBeSkipped;
			if(audioLinkParams!=null)
			{
				audioLinkParams.TormeraItemInfoKey=info.TormeraItemInfoKey;
				info.DownloadUrl=audioLinkParams.Url;
				info.SourceKey=audioLinkParams.SourceKey;
				info.PluginName=audioLinkParams.PluginName;
				info.IsVideo=false;
				info.ClipUID=audioLinkParams.TormeraClipUID;
			}
			if(videoLinkParams!=null)
				videoLinkParams.TormeraItemInfoKey=info.TormeraItemInfoKey;
			Get((&p->resolver)).SaveDownloadingItemInfo(info);
		}
		internal static unsafe void RestoreDownloadingItemInfo(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem)
		{
			Get((&p->resolver)).RestoreDownloadingItemInfo(captureCoreItem);
		}
		internal static unsafe void Destroy(std.fz* p)
		{
			Tidy(p);
		}
		internal static unsafe void Deallocate(std.ga* p)
		{
			// Zero means nothing is held, so Delete is skipped.
			if(p->ai!=0)
				Delete(p->ai);
		}
		internal static unsafe void Destroy(std.fx* p)
		{
			Tidy(p);
		}
		internal static unsafe void Destroy(std.gd* p)
		{
			Tidy(p);
		}
		/// <summary>
		/// Frees the handle stored in a and clears a, so the slot no longer points at it. Each slot
		/// type below has the same Free.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe void Free(gf* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe Capture.DownloadingItemsInfoResolver Get(ResolverSlot* p)
		{
			Capture.DownloadingItemsInfoResolver resolver;
			// The handle must already be allocated by Alloc. The target may be null until it is set
			// through Set.
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			// The cast throws if the target has some other type. Targets stored through the Set
			// below are always resolvers.
			resolver=(Capture.DownloadingItemsInfoResolver)(handle.Target);
			return resolver;
		}
		[System.Security.SecurityCritical]
		[System.Diagnostics.DebuggerStepThrough]
		internal static unsafe ResolverSlot* Set(ResolverSlot* p, Capture.DownloadingItemsInfoResolver t)
		{
			ResolverSlot* result;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Target=t;
			result=p;
			return result;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe void Free(ResolverSlot* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		/// <summary>
		/// Creates a normal GCHandle with a null target and stores its pointer in a. The handle
		/// keeps whatever Set later stores alive until Free, and this must run before Get, Set or
		/// Free on the slot.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecuritySafeCritical]
		internal static unsafe ResolverSlot* Alloc(ResolverSlot* p)
		{
			IntPtr handle = (IntPtr)(GCHandle.Alloc(null));
			p->a=handle.ToPointer();
			return p;
		}
		/// <summary>
		/// Get and Target read the same handle target in the same way. The features checks above
		/// use Target for the null test and Get for the value.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.ICOMediatorManaged Get(MediatorSlot* p)
		{
			ManagedInterfaces.ICOMediatorManaged mediator;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			mediator=(ManagedInterfaces.ICOMediatorManaged)(handle.Target);
			return mediator;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.ICOMediatorManaged Target(MediatorSlot* p)
		{
			ManagedInterfaces.ICOMediatorManaged mediator;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			mediator=(ManagedInterfaces.ICOMediatorManaged)(handle.Target);
			return mediator;
		}
		/// <summary>
		/// Replaces the target inside the existing handle and returns the same slot pointer. No new
		/// handle is allocated, and the old target is no longer held by this handle.
		/// </summary>
		[System.Security.SecurityCritical]
		[System.Diagnostics.DebuggerStepThrough]
		internal static unsafe MediatorSlot* Set(MediatorSlot* p, ManagedInterfaces.ICOMediatorManaged t)
		{
			MediatorSlot* result;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Target=t;
			result=p;
			return result;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe void Free(MediatorSlot* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		[System.Security.SecuritySafeCritical]
		[System.Diagnostics.DebuggerStepThrough]
		internal static unsafe MediatorSlot* Alloc(MediatorSlot* p)
		{
			// Same allocation pattern for the mediator slot. Set later only replaces the target.
			IntPtr handle = (IntPtr)(GCHandle.Alloc(null));
			p->a=handle.ToPointer();
			return p;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.TvSessionTags Get(TvSessionTagsSlot* p)
		{
			ManagedInterfaces.TvSessionTags tags;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			tags=(ManagedInterfaces.TvSessionTags)(handle.Target);
			return tags;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe ManagedInterfaces.TvSessionTags Target(TvSessionTagsSlot* p)
		{
			ManagedInterfaces.TvSessionTags tags;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			tags=(ManagedInterfaces.TvSessionTags)(handle.Target);
			return tags;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe TvSessionTagsSlot* Set(TvSessionTagsSlot* p, ManagedInterfaces.TvSessionTags t)
		{
			TvSessionTagsSlot* result;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Target=t;
			result=p;
			return result;
		}
		[System.Security.SecurityCritical]
		[System.Diagnostics.DebuggerStepThrough]
		internal static unsafe void Free(TvSessionTagsSlot* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecuritySafeCritical]
		internal static unsafe TvSessionTagsSlot* Alloc(TvSessionTagsSlot* p)
		{
			// Same allocation pattern for the TV session tags slot, which ResetSession resets to null
			// rather than freeing.
			IntPtr handle = (IntPtr)(GCHandle.Alloc(null));
			p->a=handle.ToPointer();
			return p;
		}
		/// <summary>
		/// The fingerprint service slot follows the same Get, Target, Set, Free and Alloc pattern
		/// as the slots above.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static unsafe CaptureCore.FingerprintServiceManaged Get(FingerprintServiceSlot* p)
		{
			CaptureCore.FingerprintServiceManaged service;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			service=(CaptureCore.FingerprintServiceManaged)(handle.Target);
			return service;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe CaptureCore.FingerprintServiceManaged Target(FingerprintServiceSlot* p)
		{
			CaptureCore.FingerprintServiceManaged service;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			service=(CaptureCore.FingerprintServiceManaged)(handle.Target);
			return service;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe FingerprintServiceSlot* Set(FingerprintServiceSlot* p, CaptureCore.FingerprintServiceManaged t)
		{
			FingerprintServiceSlot* result;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Target=t;
			result=p;
			return result;
		}
		[System.Security.SecurityCritical]
		[System.Diagnostics.DebuggerStepThrough]
		internal static unsafe void Free(FingerprintServiceSlot* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecuritySafeCritical]
		internal static unsafe FingerprintServiceSlot* Alloc(FingerprintServiceSlot* p)
		{
			IntPtr handle = (IntPtr)(GCHandle.Alloc(null));
			p->a=handle.ToPointer();
			return p;
		}
		/// <summary>
		/// The site hint is read through this slot. ResetSession sets its target to null, and Get
		/// then returns null until a new hint is set.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.SiteHint Get(SiteHintSlot* p)
		{
			MetaWebEx.SiteHint siteHint;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			siteHint=(MetaWebEx.SiteHint)(handle.Target);
			return siteHint;
		}
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebEx.SiteHint Target(SiteHintSlot* p)
		{
			MetaWebEx.SiteHint siteHint;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			siteHint=(MetaWebEx.SiteHint)(handle.Target);
			return siteHint;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe SiteHintSlot* Set(SiteHintSlot* p, MetaWebEx.SiteHint t)
		{
			SiteHintSlot* result;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Target=t;
			result=p;
			return result;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecurityCritical]
		internal static unsafe void Free(SiteHintSlot* p)
		{
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			handle.Free();
			p->a=null;
		}
		[System.Diagnostics.DebuggerStepThrough]
		[System.Security.SecuritySafeCritical]
		internal static unsafe SiteHintSlot* Alloc(SiteHintSlot* p)
		{
			// Same allocation pattern for the site hint slot, which ResetSession also resets to null.
			IntPtr handle = (IntPtr)(GCHandle.Alloc(null));
			p->a=handle.ToPointer();
			return p;
		}
		/// <summary>
		/// Returns the config held in the slot, or null while no config has been stored in its
		/// handle.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static unsafe MetaWebExConfigManaged Get(MetaWebExConfigSlot* p)
		{
			MetaWebExConfigManaged config;
			GCHandle handle = (GCHandle)((IntPtr)(p->a));
			config=(MetaWebExConfigManaged)(handle.Target);
			return config;
		}
	}
}
