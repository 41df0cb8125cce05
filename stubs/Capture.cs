// Stand-in for the Capture library, which no registry serves: only the members that src/ calls.
// The resolver keeps the downloading items' info by key and restores it into an item.
using System;
using System.Collections.Generic;

namespace Capture
{
	public enum FeatureState
	{
		Ready,
		Waiting,
		Capturing
	}
	public class FeatureStates
	{
		public FeatureState RecordSoundcardFeatureState { get; set; }
		public FeatureState ScreenCaptureFeatureState { get; set; }
	}
	public class DownloadingItemInfo
	{
		/// <summary>
		/// An empty key makes a new unique one.
		/// </summary>
		public DownloadingItemInfo(string key)
		{
			TormeraItemInfoKey=(key==string.Empty)?Guid.NewGuid().ToString():key;
		}
		public string TormeraItemInfoKey { get; }
		public bool ToBeSkipped { get; set; }
		public string DownloadUrl { get; set; }
		public string SourceKey { get; set; }
		public string PluginName { get; set; }
		public bool IsVideo { get; set; }
		public string ClipUID { get; set; }
	}
	public class DownloadingItemsInfoResolver
	{
		internal readonly Dictionary<string, DownloadingItemInfo> infos = new Dictionary<string, DownloadingItemInfo>();
		public void SaveDownloadingItemInfo(DownloadingItemInfo info)
		{
			infos[info.TormeraItemInfoKey]=info;
		}
		public void RestoreDownloadingItemInfo(CaptureCore.ICaptureCoreItem item)
		{
			DownloadingItemInfo info;
			if(item.TormeraItemInfoKey!=null&&infos.TryGetValue(item.TormeraItemInfoKey, out info))
				item.ToBeSkipped=info.ToBeSkipped;
		}
	}
}
