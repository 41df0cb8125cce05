// The host's part: it makes a core, puts in what the engine hands over, and runs some jobs.
using System;
using System.Runtime.InteropServices;
using CaptureCore;
using MetaWebEx;

unsafe
{
	// AllocZeroed leaves every field zero, so the flags are off and no slot holds a handle until
	// Construct fills them.
	CCaptureCore* core = (CCaptureCore*)NativeMemory.AllocZeroed((nuint)sizeof(CCaptureCore));
	Module1.Construct(core, new CaptureFeatures(), new ManagedInterfaces.FeatureLimits());
	JSCodeStorage storage = new JSCodeStorage();
	storage.code[(JSCodeScope)0]="console.log('page');";
	storage.code[(JSCodeScope)1]="console.log('frame');";
	// The loader keeps registrations in a static table keyed by interface type, so registering the
	// same type again replaces the earlier value.
	MetaWebExInterfaceLoader.Register<IJSCodeStorage>(storage);
	MetaWebExInterfaceLoader.Register<IAudioCore>(new AudioCore());
	// Construct creates the manager with featureStates null; it is given a value here.
	Module1.Get((&core->manager)).featureStates=new Capture.FeatureStates();
	core->audioEnabled=1;
	core->videoEnabled=1;

	CaptureCoreItem videoItem = new CaptureCoreItem { IsVideo=true };
	CaptureCoreItem audioItem = new CaptureCoreItem { HasUserDescription=true, ToBeSkipped=true };
	CaptureCoreTormeraItem video = new CaptureCoreTormeraItem { Id=1, coreItem=videoItem, mweItem=new MetaWebExItem(), Category=CaptureCoreCategory.EmbeddedCode };
	CaptureCoreTormeraItem audio = new CaptureCoreTormeraItem { Id=2, coreItem=audioItem, mweItem=new MetaWebExItem(), Category=CaptureCoreCategory.AnnotationItem };
	Module1.OnNewItem(core, video);
	Module1.OnNewItem(core, audio);
	// Id 3 was never added, and the tests expect an unknown id to need a description, like the
	// video item; the audio item already has one.
	Console.WriteLine("NeedsUserDescription: unknown "+Module1.NeedsUserDescription(core, 3)+", video "+Module1.NeedsUserDescription(core, 1)+", audio "+Module1.NeedsUserDescription(core, 2));
	ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo=true;
	Console.WriteLine("IsAutoRecord: video "+Module1.IsAutoRecord(core, video)+", audio "+Module1.IsAutoRecord(core, audio));
	Console.WriteLine("HasActiveRecording: "+Module1.HasActiveRecording(core));

	ATL.CStringT artist, album, genre;
	artist.a.a=(char*)Marshal.StringToHGlobalUni("The Artist");
	album.a.a=(char*)Marshal.StringToHGlobalUni("The Album");
	genre.a.a=(char*)Marshal.StringToHGlobalUni("Jazz");
	// The buffers come from StringToHGlobalUni to match the FreeHGlobal in Destroy, and they can
	// be freed right after the call because the tags keep managed strings.
	Module1.SetSessionTags(core, &artist, &album, 2026, &genre, 1, true);
	SessionTags tags = ((StreamRecorderFeature)Module1.GetStreamRecorderFeature(core, false)).tags;
	Console.WriteLine("SetSessionTags: "+tags.Artist+" / "+tags.Album+" / "+tags.Year+" / "+tags.Genre+" / "+tags.TrackNumber);
	Module1.Destroy(&artist);
	Module1.Destroy(&album);
	Module1.Destroy(&genre);

	SiteHint siteHint = new SiteHint();
	siteHint.Browsers.Add(new SiteHintBrowser { Id="firefox" });
	siteHint.Browsers.Add(new SiteHintBrowser { Id="chrome" });
	Console.WriteLine("FindBrowser: "+Module1.FindBrowser(core, siteHint, "Chrome.exe").Id);

	AudioLinkParams link = new AudioLinkParams { Url="https://example.com/song.mp3" };
	// Saving gives the info a new key, written back into link.TormeraItemInfoKey, and keeps
	// audioItem's ToBeSkipped, which is true at this point.
	Module1.SaveDownloadingItemInfo(core, audioItem, link, null);
	audioItem.ToBeSkipped=false;
	audioItem.TormeraItemInfoKey=link.TormeraItemInfoKey;
	// Restore finds the info by the item's key, hence the copy above; ToBeSkipped goes back from
	// false to the saved true.
	Module1.RestoreDownloadingItemInfo(core, audioItem);
	Console.WriteLine("SaveDownloadingItemInfo: key "+link.TormeraItemInfoKey+"; RestoreDownloadingItemInfo: to be skipped "+audioItem.ToBeSkipped);
	Console.WriteLine("bhl: "+Module1.bhl(core)+" bhm: "+Module1.bhm(core));

	Module1.bhn(core, video);
	// The handler must be added before the reset to see the session info it pushes.
	Module1.Get((&core->userDataEvents)).SessionInfoChanged+=(info, value) => Console.WriteLine("ResetSession: session info \""+info+"\"");
	Module1.ResetSession(core);
	NativeMemory.Free(core);
}
