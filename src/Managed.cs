/*
 * Holds the managed state that the core's slots point to. The items manager keeps items by id and
 * a list of streaming processes, and UserDataEventsManaged forwards session info to its
 * subscribers. The item classes and the category enum are plain data, read through
 * ICaptureCoreItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaptureCore
{
	/// <summary>
	/// The items manager: the core's items by id, and the streaming processes it was told of.
	/// </summary>
	public class CaptureCoreManaged
	{
		/// <summary>
		/// Null until the host sets it.
		/// </summary>
		public Capture.FeatureStates featureStates;
		internal readonly Dictionary<int, CaptureCoreTormeraItem> items = new Dictionary<int, CaptureCoreTormeraItem>();
		internal readonly List<StreamingProcessInfo> streamingProcesses = new List<StreamingProcessInfo>();
		public void OnNewItem(CaptureCoreTormeraItem item)
		{
			// The indexer overwrites, so a second item with the same id replaces the first instead
			// of throwing as Add would.
			items[item.Id]=item;
		}
		public CaptureCoreTormeraItem GetItem(int id)
		{
			CaptureCoreTormeraItem item;
			return items.TryGetValue(id, out item)?item:null;
		}
		/// <summary>
		/// Checks every item in the dictionary by kind only: with one video item, true gives true
		/// and false gives false; an empty dictionary gives false.
		/// </summary>
		public bool HasActiveRecording(bool isVideo)=>items.Values.Any(item => item.coreItem.IsVideo==isVideo);
		public void OnStreamingProcessCreated(StreamingProcessInfo info)
		{
			streamingProcesses.Add(info);
		}
		public void OnStreamingProcessDestroyed(StreamingProcessInfo info)
		{
			// Matches by id alone, so every entry with that id goes and an unknown id removes
			// nothing.
			streamingProcesses.RemoveAll(process => process.ProcessId==info.ProcessId);
		}
	}
	public class StreamingProcessInfo
	{
		public int ProcessId { get; set; }
	}
	public class CaptureCoreTormeraItem
	{
		public int Id { get; set; }
		public ICaptureCoreItem coreItem;
		public MetaWebEx.MetaWebExItem mweItem;
		public CaptureCoreCategory Category { get; set; }
		public bool FinalizeIt { get; set; }
	}
	public interface ICaptureCoreItem
	{
		bool IsEditMode { get; }
		bool HasUserDescription { get; }
		bool IsVideo { get; }
		bool ToBeSkipped { get; set; }
		string TormeraItemInfoKey { get; }
	}
	public class CaptureCoreItem : ICaptureCoreItem
	{
		public bool IsEditMode { get; set; }
		public bool HasUserDescription { get; set; }
		public bool IsVideo { get; set; }
		public bool ToBeSkipped { get; set; }
		public string TormeraItemInfoKey { get; set; }
	}
	public enum CaptureCoreCategory
	{
		EmbeddedCode,
		AnnotationItem,
		FeaturePid,
		BrowserOrUser
	}
	/// <summary>
	/// Tells the listeners of user data of the session info.
	/// </summary>
	public class UserDataEventsManaged
	{
		public event Action<string, bool> SessionInfoChanged;
		public void SetSessionInfo(string sessionInfo, bool value)
		{
			// With no subscriber the event is null and the call does nothing.
			SessionInfoChanged?.Invoke(sessionInfo, value);
		}
	}
	public class FingerprintServiceManaged
	{
	}
	public class MetaWebExConfigManaged
	{
	}
}
