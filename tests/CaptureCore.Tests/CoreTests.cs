/*
 * xUnit tests of the core through Module1's static methods. Each test gets a new instance, whose
 * constructor makes a core with Construct on zeroed native memory, sets featureStates and enables
 * audio and video. The DialogAPI instance, the MetaWebConfig instance and the interface loader
 * keep static state, so the constructor resets them and the assembly attribute turns off parallel
 * runs. Dispose frees every core made through Make. The first group checks each purpose of the
 * core; the second checks the branches and null cases these rest on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Capture;
using Dialog_API;
using ManagedConfig;
using ManagedInterfaces;
using MetaWebEx;
using Xunit;

// The stand-ins keep static state: the dialogs, the configuration and the loader.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaptureCore.Tests
{
	public unsafe class CoreTests : IDisposable
	{
		/// <summary>
		/// Every core made through Make, so Dispose can free the extra core of
		/// WithoutTheFeatureContainer too.
		/// </summary>
		readonly List<IntPtr> cores = new List<IntPtr>();
		readonly CaptureFeatures features = new CaptureFeatures();
		/// <summary>
		/// One FeatureLimits shared by every core of a test, so messageShown tells whether any call
		/// asked for the limit message.
		/// </summary>
		readonly FeatureLimits limits = new FeatureLimits();
		readonly CCaptureCore* p;
		readonly DialogAPI dialog = DialogAPI.Instance;

		public CoreTests()
		{
			p=Make(features);
			Module1.Get((&p->manager)).featureStates=new FeatureStates();
			p->audioEnabled=1;
			p->videoEnabled=1;
			dialog.answer=false;
			dialog.askedContext=null;
			dialog.unavailableFeature=null;
			dialog.CanShowBuyNowContext=true;
			MetaWebConfig.Instance.AutoRecordVideo=false;
			MetaWebConfig.Instance.AutoMediaMp3Links=false;
			MetaWebConfig.Instance.AutoRecordSoundcardCapture=false;
			// Registering null overwrites what an earlier test registered.
			MetaWebExInterfaceLoader.Register<IJSCodeStorage>(null);
			MetaWebExInterfaceLoader.Register<IAudioCore>(null);
		}

		/// <summary>
		/// A zeroed core in native memory, made by the core's constructor as the host makes it.
		/// </summary>
		CCaptureCore* Make(CaptureFeatures containerOrNull)
		{
			CCaptureCore* core = (CCaptureCore*)NativeMemory.AllocZeroed((nuint)sizeof(CCaptureCore));
			cores.Add((IntPtr)core);
			return Module1.Construct(core, containerOrNull, limits);
		}

		public void Dispose()
		{
			foreach(IntPtr core in cores)
				NativeMemory.Free((void*)core);
		}

		static CaptureCoreTormeraItem Item(int id, CaptureCoreCategory category, bool isVideo, bool isEditMode = false, bool hasUserDescription = false)
			=> new CaptureCoreTormeraItem { Id=id, Category=category, mweItem=new MetaWebExItem(), coreItem=new CaptureCoreItem { IsVideo=isVideo, IsEditMode=isEditMode, HasUserDescription=hasUserDescription } };

		StreamRecorderFeature Tagging => (StreamRecorderFeature)features.StreamRecorderWithTaggingFeature;

		// What the core does, one test a purpose.

		[Fact]
		public void NewItemsReachTheManagerAndTheDescriptionCheckFollowsThem()
		{
			CaptureCoreTormeraItem item = Item(1, CaptureCoreCategory.EmbeddedCode, true);
			Module1.OnNewItem(p, item);
			Module1.OnNewItem(p, Item(2, CaptureCoreCategory.EmbeddedCode, true, isEditMode: true));
			Module1.OnNewItem(p, Item(3, CaptureCoreCategory.EmbeddedCode, true, hasUserDescription: true));
			Assert.Same(item, Module1.Get((&p->manager)).GetItem(1));
			// Id 9 was never added, and an unknown item counts as needing a description, as item 1
			// does; edit mode (item 2) or an existing description (item 3) turns it off.
			Assert.True(Module1.NeedsUserDescription(p, 9));
			Assert.True(Module1.NeedsUserDescription(p, 1));
			Assert.False(Module1.NeedsUserDescription(p, 2));
			Assert.False(Module1.NeedsUserDescription(p, 3));
		}

		[Fact]
		public void StreamingProcessesAreTrackedByProcessId()
		{
			Module1.OnStreamingProcessCreated(p, new IMetaWebExListener.StreamingProcessInfo { ProcessId=7 });
			Module1.OnStreamingProcessCreated(p, new IMetaWebExListener.StreamingProcessInfo { ProcessId=8 });
			Module1.OnStreamingProcessDestroyed(p, new IMetaWebExListener.StreamingProcessInfo { ProcessId=7 });
			// Destroying 7 removes it by id although the struct passed is a new one, so only 8
			// remains.
			Assert.Equal(new[] { 8 }, Module1.Get((&p->manager)).streamingProcesses.ConvertAll(info => info.ProcessId));
		}

		[Fact]
		public void SoundcardReadyWithAaGoesOnToTheRecording()
		{
			// With aa at 1, Waiting is expected only to store the state, and Ready to store it and
			// set u0.a to 1.
			p->aa=1;
			Module1.OnRecordSoundcardFeatureState(p, FeatureState.Waiting);
			Assert.Equal(FeatureState.Waiting, Module1.Get((&p->manager)).featureStates.RecordSoundcardFeatureState);
			Assert.Equal(0, p->u0.a);
			Module1.OnRecordSoundcardFeatureState(p, FeatureState.Ready);
			Assert.Equal(FeatureState.Ready, Module1.Get((&p->manager)).featureStates.RecordSoundcardFeatureState);
			Assert.Equal(1, p->u0.a);
		}

		[Fact]
		public void ScreenCaptureStatesOnTheListenerPartAndThePromptAtTheTimeLimit()
		{
			// The listener calls receive the address of the listener field at offset 4, not the
			// core's own address, so that field must not move.
			CCaptureCore* listener = (CCaptureCore*)(&p->listener);
			FeatureStates states = Module1.Get((&p->manager)).featureStates;
			// With the dialog answering proceed, a stop at the limit is expected to end in
			// featureUnavailable; AReachedLimitPromptsTheUnpaidCopy shows that a false answer
			// stops before it.
			dialog.answer=true;
			Module1.OnScreenCaptureWaiting(listener);
			Assert.Equal(FeatureState.Waiting, states.ScreenCaptureFeatureState);
			Module1.OnScreenCaptureStarted(listener);
			Assert.Equal(FeatureState.Capturing, states.ScreenCaptureFeatureState);
			Module1.OnScreenCaptureStopped(listener, false);
			Assert.Equal(FeatureState.Ready, states.ScreenCaptureFeatureState);
			Assert.Null(dialog.askedContext);
			Module1.OnScreenCaptureStarted(listener);
			Module1.OnScreenCaptureStopped(listener, true);
			Assert.Equal(FeatureState.Ready, states.ScreenCaptureFeatureState);
			Assert.Equal(EnumTormeraFeatures.eaf_DVRScreenRecordMemory, dialog.unavailableFeature);
		}

		[Fact]
		public void ActiveRecordingCountsOnlyEnabledKinds()
		{
			Module1.OnNewItem(p, Item(1, CaptureCoreCategory.EmbeddedCode, true));
			Assert.True(Module1.HasActiveRecording(p));
			// The video item stays, but it no longer counts once video is off; IsCaptureEnabled
			// stays true while either kind is on.
			p->videoEnabled=0;
			Assert.False(Module1.HasActiveRecording(p));
			Assert.True(Module1.IsCaptureEnabled(p));
			p->audioEnabled=0;
			Assert.False(Module1.IsCaptureEnabled(p));
		}

		[Fact]
		public void AutoRecordTakesTheItemsAttributeElseTheConfiguration()
		{
			CaptureCoreTormeraItem item = Item(1, CaptureCoreCategory.EmbeddedCode, true);
			// With the attribute and AutoRecordVideo both off, the video item is not
			// auto-recorded; either one alone turns it on.
			Assert.False(Module1.IsAutoRecord(p, item));
			item.mweItem.Attribs.IsAutoRecordable=true;
			Assert.True(Module1.IsAutoRecord(p, item));
			item.mweItem.Attribs.IsAutoRecordable=false;
			MetaWebConfig.Instance.AutoRecordVideo=true;
			Assert.True(Module1.IsAutoRecord(p, item));
		}

		[Fact]
		public void DownloadResultCountsSuccessAndAFinalizingFatalError()
		{
			CaptureCoreTormeraItem item = Item(1, CaptureCoreCategory.EmbeddedCode, true);
			Assert.True(Module1.IsDownloadFinished(p, EOperationResult.eorSuccess, item));
			// A fatal error counts as finished only once FinalizeIt is set; 2, outside the enum,
			// does not count.
			Assert.False(Module1.IsDownloadFinished(p, EOperationResult.eorFatalError, item));
			Assert.False(Module1.IsDownloadFinished(p, (EOperationResult)2, item));
			item.FinalizeIt=true;
			Assert.True(Module1.IsDownloadFinished(p, EOperationResult.eorFatalError, item));
		}

		[Fact]
		public void AReachedLimitPromptsTheUnpaidCopy()
		{
			// bhn on an EmbeddedCode video item is expected to ask the pre-buy dialog. With the
			// default false answer, no feature-unavailable call follows. The size-limit message
			// comes only with the audio item after it.
			Module1.bhn(p, Item(1, CaptureCoreCategory.EmbeddedCode, true));
			Assert.Equal(preBuyNowFeatures.pn_captureVideoRecordingTime, dialog.askedContext);
			Assert.Null(dialog.unavailableFeature);
			Assert.False(limits.messageShown);
			Module1.bhn(p, Item(2, CaptureCoreCategory.EmbeddedCode, false));
			Assert.True(limits.messageShown);
		}

		[Fact]
		public void SessionTagsFromNativeStringsReachTheTaggingRecorder()
		{
			ATL.CStringT artist, album, genre;
			artist.a.a=(char*)Marshal.StringToHGlobalUni("Artist");
			album.a.a=(char*)Marshal.StringToHGlobalUni("Album");
			genre.a.a=null;
			// genre is null, and the test expects it to become an empty Genre rather than fail.
			Module1.SetSessionTags(p, &artist, &album, 2026, &genre, 4, true);
			// The buffers are freed before the tags are read, which shows that the tags hold their
			// own managed strings.
			Module1.Destroy(&artist);
			Module1.Destroy(&album);
			SessionTags tags = Tagging.tags;
			Assert.Equal(("Artist", "Album", 2026, "", 4, true), (tags.Artist, tags.Album, tags.Year, tags.Genre, tags.TrackNumber, tags.AutoIncrementTrackNumber));
			Module1.SetSessionTagsActive(p, true);
			Assert.True(Tagging.tagsActive);
			TvSessionTags tvTags = new TvSessionTags();
			Module1.SetTvSessionTags(p, tvTags);
			Assert.Same(tvTags, Module1.Get((&p->tvSessionTags)));
		}

		[Fact]
		public void TagsFromTheStreamingServiceReachBothRecorders()
		{
			Module1.SetAllowedToGetTagsFromStreamingService(p, true);
			Assert.True(((IStreamRecorderFeature)features.StreamRecorderContinuousFeature).IsAllowedToGetTagsFromStreamingService);
			Assert.True(Tagging.IsAllowedToGetTagsFromStreamingService);
		}

		[Fact]
		public void FeatureLookup()
		{
			Assert.Same(features.InternetVideoFeature, Module1.GetInternetFeature(p, true));
			Assert.Same(features.InternetAudioFeature, Module1.GetInternetFeature(p, false));
			Assert.Same(features.StreamRecorderContinuousFeature, Module1.GetStreamRecorderFeature(p, true));
			Assert.Same(features.StreamRecorderWithTaggingFeature, Module1.GetStreamRecorderFeature(p, false));
		}

		[Fact]
		public void SubtitleRequestsReachTheVideoHook()
		{
			Module1.CaptureSubtitles(p, true);
			Module1.SearchSubtitles(p, true, "en,de");
			VideoHook hook = features.InternetVideoFeature.GetHookEngine().GetVideoHook();
			Assert.True(hook.captureSubtitles);
			Assert.True(hook.searchSubtitles);
			Assert.Equal("en,de", hook.languages);
		}

		[Fact]
		public void VideoSettingsReachTheVideoFeature()
		{
			RecordingSpeed speed = new RecordingSpeed();
			Module1.SetAdvancedSplitting(p, true);
			Module1.SetRecordingSpeed(p, speed);
			Module1.SetBrowserId(p, "firefox");
			Module1.RecordOneVideoMode(p, true);
			InternetVideoFeature video = features.InternetVideoFeature;
			// The speed is read back through Module1 as the same object; the other settings are
			// checked on the feature's internal fields.
			Assert.Same(speed, Module1.GetRecordingSpeed(p));
			Assert.True(video.advancedSplitting);
			Assert.Equal("firefox", video.browserId);
			Assert.True(video.oneVideoMode);
		}

		[Fact]
		public void BrowserFromSiteHint()
		{
			SiteHint siteHint = new SiteHint();
			siteHint.Browsers.Add(new SiteHintBrowser { Id="firefox" });
			siteHint.Browsers.Add(new SiteHintBrowser { Id="Chrome" });
			siteHint.Browsers.Add(new SiteHintBrowser { Id="chrome.exe" });
			// "CHROME.EXE" is expected to find "Chrome" at index 1, not "chrome.exe" at index 2,
			// so the match ignores case and leaves out the extension; an absent browser gives
			// null.
			Assert.Same(siteHint.Browsers[1], Module1.FindBrowser(p, siteHint, "CHROME.EXE"));
			Assert.Null(Module1.FindBrowser(p, siteHint, "opera.exe"));
		}

		[Fact]
		public void SessionResetEmptiesAndPushesTheSessionInfo()
		{
			string pushed = null;
			bool? value = null;
			Module1.Get((&p->userDataEvents)).SessionInfoChanged+=(info, flag) => { pushed=info; value=flag; };
			// The test frees this buffer after the reset, so the reset is expected to empty it in
			// place rather than free it.
			p->sessionInfo.a=(char*)Marshal.StringToHGlobalUni("session");
			p->bK=3;
			p->bL=4;
			Module1.Set((&p->siteHint), new SiteHint());
			Module1.Set((&p->tvSessionTags), new TvSessionTags());
			Module1.ResetSession(p);
			Marshal.FreeHGlobal((IntPtr)p->sessionInfo.a);
			// The reset is expected to push the emptied session info with false, zero bK and bL,
			// and leave the site hint and TV tags slots holding null.
			Assert.Equal("", pushed);
			Assert.False(value);
			Assert.Equal((0, 0), (p->bK, p->bL));
			Assert.Null(Module1.Get((&p->siteHint)));
			Assert.Null(Module1.Get((&p->tvSessionTags)));
		}

		[Fact]
		public void DownloadingItemInfoIsSavedAndRestored()
		{
			CaptureCoreItem item = new CaptureCoreItem { ToBeSkipped=true };
			AudioLinkParams audio = new AudioLinkParams { Url="https://example.com/a.mp3", SourceKey="source", PluginName="plugin", TormeraClipUID="clip" };
			VideoLinkParams video = new VideoLinkParams();
			Module1.SaveDownloadingItemInfo(p, item, audio, video);
			// The same new key goes into both params, so either one can find the info in the
			// resolver later.
			Assert.False(string.IsNullOrEmpty(audio.TormeraItemInfoKey));
			Assert.Equal(audio.TormeraItemInfoKey, video.TormeraItemInfoKey);
			DownloadingItemInfo info = Module1.Get((&p->resolver)).infos[audio.TormeraItemInfoKey];
			// The audio params' url, source key, plugin name and clip id are copied into the info,
			// while IsVideo stays false.
			Assert.Equal(("https://example.com/a.mp3", "source", "plugin", "clip", false), (info.DownloadUrl, info.SourceKey, info.PluginName, info.ClipUID, info.IsVideo));
			item.ToBeSkipped=false;
			item.TormeraItemInfoKey=audio.TormeraItemInfoKey;
			// The key must be in the item before the restore, which looks the info up by it.
			Module1.RestoreDownloadingItemInfo(p, item);
			Assert.True(item.ToBeSkipped);
		}

		[Fact]
		public void InterfacesFromMetaWebEx()
		{
			AudioCore audioCore = new AudioCore();
			JSCodeStorage storage = new JSCodeStorage();
			storage.code[(JSCodeScope)0]="page();";
			storage.code[(JSCodeScope)1]="frame();";
			MetaWebExInterfaceLoader.Register<IAudioCore>(audioCore);
			MetaWebExInterfaceLoader.Register<IJSCodeStorage>(storage);
			Assert.Same(audioCore, Module1.GetAudioCore(p));
			// bhl and bhm are expected to read the registered code for scopes 0 and 1
			// respectively.
			Assert.Equal("page();", Module1.bhl(p));
			Assert.Equal("frame();", Module1.bhm(p));
		}

		[Fact]
		public void NativeParts()
		{
			COMediatorManaged mediator = new COMediatorManaged();
			Module1.SetMediator(p, mediator);
			Assert.Same(mediator, Module1.Get((&p->mediator)));
			IDomainRecognizerNative recognizer;
			p->domainRecognizer=&recognizer;
			Assert.True(Module1.GetDomainRecognizer(p)==&recognizer);
			// The UDE signal manager is a field of the core itself, so its getter is expected to
			// give that field's address.
			Assert.True(Module1.GetUDESignalManager(p)==&p->udeSignalManager);
			ATL.CStringT key;
			key.a.a=(char*)Marshal.StringToHGlobalUni("key");
			// Releasing the key is expected to free its buffer and null the pointer, as Destroy
			// does.
			Module1.ReleaseSiteHintSourceKey(p, &key);
			Assert.True(key.a.a==null);
		}

		[Fact]
		public void HandleSlotsAreAllocatedReadSetAndFreed()
		{
			DownloadingItemsInfoResolver resolver = new DownloadingItemsInfoResolver();
			ResolverSlot g;
			// Each slot type is allocated, set and read back, and Free is then expected to null
			// the slot's pointer.
			Module1.Set(Module1.Alloc(&g), resolver);
			Assert.Same(resolver, Module1.Get(&g));
			Module1.Free(&g);
			Assert.True(g.a==null);
			COMediatorManaged mediator = new COMediatorManaged();
			MediatorSlot h;
			Module1.Set(Module1.Alloc(&h), mediator);
			Assert.Same(mediator, Module1.Target(&h));
			Module1.Free(&h);
			Assert.True(h.a==null);
			TvSessionTags tags = new TvSessionTags();
			TvSessionTagsSlot i;
			Module1.Set(Module1.Alloc(&i), tags);
			Assert.Same(tags, Module1.Target(&i));
			Module1.Free(&i);
			Assert.True(i.a==null);
			FingerprintServiceManaged service = new FingerprintServiceManaged();
			FingerprintServiceSlot j;
			Module1.Set(Module1.Alloc(&j), service);
			Assert.Same(service, Module1.Get(&j));
			Assert.Same(service, Module1.Target(&j));
			Module1.Free(&j);
			Assert.True(j.a==null);
			SiteHint siteHint = new SiteHint();
			SiteHintSlot k;
			Module1.Set(Module1.Alloc(&k), siteHint);
			Assert.Same(siteHint, Module1.Target(&k));
			Module1.Free(&k);
			Assert.True(k.a==null);
			MetaWebExConfigManaged config = new MetaWebExConfigManaged();
			MetaWebExConfigSlot l;
			// The config slot is filled by hand, and its pointer is then copied into a gf slot so
			// that the gf overload of Free handles it.
			l.a=((IntPtr)GCHandle.Alloc(config)).ToPointer();
			Assert.Same(config, Module1.Get(&l));
			gf f;
			f.a=l.a;
			Module1.Free(&f);
			Assert.True(f.a==null);
		}

		[Fact]
		public void HeldNativeStorageIsReleased()
		{
			std.fz fz;
			std.fx fx;
			std.gd gd;
			fz.a.ai=Marshal.AllocHGlobal(16);
			fx.a.ai=Marshal.AllocHGlobal(16);
			gd.a.ai=Marshal.AllocHGlobal(16);
			// The test checks only that each container's ai field is zero afterwards.
			Module1.Destroy(&fz);
			Module1.Destroy(&fx);
			Module1.Destroy(&gd);
			Assert.Equal((0, 0, 0), (fz.a.ai, fx.a.ai, gd.a.ai));
		}

		// The rules and branches that these rest on.

		[Fact]
		public void SoundcardStateWithoutAaOrWithoutFeatureStates()
		{
			// With aa still 0, Ready leaves u0 at 0. With aa at 1 and featureStates null, the call
			// is expected not to fail and still to set u0.
			Module1.OnRecordSoundcardFeatureState(p, FeatureState.Ready);
			Assert.Equal(0, p->u0.a);
			Module1.Get((&p->manager)).featureStates=null;
			p->aa=1;
			Module1.OnRecordSoundcardFeatureState(p, FeatureState.Ready);
			Assert.Equal(1, p->u0.a);
		}

		[Fact]
		public void ActiveRecordingOfAudioIsGatedByAudioEnabled()
		{
			Module1.OnNewItem(p, Item(1, CaptureCoreCategory.AnnotationItem, false));
			// An audio item counts only while audioEnabled is on; videoEnabled makes no difference
			// to it.
			p->audioEnabled=0;
			Assert.False(Module1.HasActiveRecording(p));
			p->audioEnabled=1;
			p->videoEnabled=0;
			Assert.True(Module1.HasActiveRecording(p));
		}

		[Fact]
		public void AutoRecordByCategoryAndKind()
		{
			MetaWebConfig config = MetaWebConfig.Instance;
			config.AutoMediaMp3Links=true;
			// Each setting answers only for its own category and flag: AutoMediaMp3Links for
			// EmbeddedCode with false, AutoRecordSoundcardCapture for AnnotationItem with true,
			// and AutoRecordVideo for FeaturePid and BrowserOrUser with false. Category 9 matches
			// none.
			Assert.True(Module1.IsAutoRecord(p, CaptureCoreCategory.EmbeddedCode, false));
			Assert.False(Module1.IsAutoRecord(p, CaptureCoreCategory.EmbeddedCode, true));
			config.AutoMediaMp3Links=false;
			config.AutoRecordSoundcardCapture=true;
			Assert.True(Module1.IsAutoRecord(p, CaptureCoreCategory.AnnotationItem, true));
			Assert.False(Module1.IsAutoRecord(p, CaptureCoreCategory.FeaturePid, true));
			config.AutoRecordSoundcardCapture=false;
			config.AutoRecordVideo=true;
			Assert.True(Module1.IsAutoRecord(p, CaptureCoreCategory.FeaturePid, false));
			Assert.True(Module1.IsAutoRecord(p, CaptureCoreCategory.BrowserOrUser, false));
			Assert.False(Module1.IsAutoRecord(p, CaptureCoreCategory.AnnotationItem, true));
			Assert.False(Module1.IsAutoRecord(p, (CaptureCoreCategory)9, true));
		}

		[Fact]
		public void LimitPromptsByCategory()
		{
			dialog.answer=true;
			// With the dialog answering proceed, each category names its own feature: FeaturePid
			// gives eaf_DVRScreenRecordMemory, BrowserOrUser eaf_clipDurationLimit and
			// EmbeddedCode eaf_VodRecordMax, while AnnotationItem asks nothing.
			Module1.bhn(p, Item(1, CaptureCoreCategory.FeaturePid, true));
			Assert.Equal(EnumTormeraFeatures.eaf_DVRScreenRecordMemory, dialog.unavailableFeature);
			Module1.bhn(p, Item(2, CaptureCoreCategory.BrowserOrUser, true));
			Assert.Equal(EnumTormeraFeatures.eaf_clipDurationLimit, dialog.unavailableFeature);
			Module1.bhn(p, Item(3, CaptureCoreCategory.EmbeddedCode, true));
			Assert.Equal(EnumTormeraFeatures.eaf_VodRecordMax, dialog.unavailableFeature);
			dialog.askedContext=null;
			Module1.bhn(p, Item(4, CaptureCoreCategory.AnnotationItem, true));
			Assert.Null(dialog.askedContext);
			Assert.False(limits.messageShown);
		}

		[Fact]
		public void UpgradePromptIsSilencedByAyAndTurnsTheBuyNowContextOffAroundTheFeature()
		{
			dialog.answer=true;
			// With aY at 1, bho is expected to ask no dialog at all.
			p->aY=1;
			Module1.bho(p, EnumTormeraFeatures.eaf_VodRecordMax);
			Assert.Null(dialog.askedContext);
			p->aY=0;
			Module1.bho(p, EnumTormeraFeatures.eaf_VodRecordMax);
			Assert.Equal(EnumTormeraFeatures.eaf_VodRecordMax, dialog.unavailableFeature);
			// featureUnavailable records CanShowBuyNowContext, so false there shows that bho turns
			// it off around the call; afterwards it is expected to be true, even when it was false
			// before.
			Assert.False(dialog.buyNowContextAtUnavailable);
			dialog.CanShowBuyNowContext=false;
			Module1.bho(p, EnumTormeraFeatures.eaf_VodRecordMax);
			Assert.True(dialog.CanShowBuyNowContext);
		}

		[Fact]
		public void InterfacesFromMetaWebExWithNothingRegistered()
		{
			// With null registered by the constructor, the audio core is null and both code
			// getters give an empty string.
			Assert.Null(Module1.GetAudioCore(p));
			Assert.Equal("", Module1.bhl(p));
			Assert.Equal("", Module1.bhm(p));
		}

		[Fact]
		public void DownloadingItemInfoWithVideoParamsAloneAndWithoutItem()
		{
			VideoLinkParams video = new VideoLinkParams();
			Module1.SaveDownloadingItemInfo(p, null, null, video);
			DownloadingItemInfo info = Module1.Get((&p->resolver)).infos[video.TormeraItemInfoKey];
			Assert.Equal((false, false, null), (info.ToBeSkipped, info.IsVideo, info.DownloadUrl));
		}

		[Fact]
		public void WithoutTheFeatureContainer()
		{
			// This core's features handle has a null target, so the getters give null and each
			// setter is expected to do nothing rather than throw.
			CCaptureCore* core = Make(null);
			Assert.Null(Module1.GetInternetFeature(core, true));
			Assert.Null(Module1.GetStreamRecorderFeature(core, true));
			Assert.Null(Module1.GetRecordingSpeed(core));
			// The native strings are not read: null pointers would fail.
			Module1.SetSessionTags(core, null, null, 0, null, 0, false);
			Module1.SetSessionTagsActive(core, true);
			Module1.SetAllowedToGetTagsFromStreamingService(core, true);
			Module1.CaptureSubtitles(core, true);
			Module1.SearchSubtitles(core, true, "en");
			Module1.SetAdvancedSplitting(core, true);
			Module1.SetRecordingSpeed(core, new RecordingSpeed());
			Module1.SetBrowserId(core, "chrome");
			Module1.RecordOneVideoMode(core, true);
		}

		[Fact]
		public void SubtitleRequestsWithAMissingLinkAreIgnored()
		{
			// Each link from the video feature through the hook engine to the video hook is set to
			// null in turn, starting at the hook, and the subtitle calls are expected to do
			// nothing at each gap.
			features.InternetVideoFeature.hookEngine.videoHook=null;
			Module1.CaptureSubtitles(p, true);
			Module1.SearchSubtitles(p, true, "en");
			features.InternetVideoFeature.hookEngine=null;
			Module1.CaptureSubtitles(p, true);
			features.InternetVideoFeature=null;
			Module1.SearchSubtitles(p, true, "en");
		}
	}
}
