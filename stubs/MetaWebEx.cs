// Stand-in for MetaWebEx, the capture engine, which no registry serves: only the members that
// src/ calls. Its features keep what they are given, and the loader answers what was registered.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
	public interface IMetaWebExListener
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct StreamingProcessInfo
		{
			public int ProcessId;
		}
	}
	public interface IFeature
	{
	}
	public interface IStreamRecorderFeature : IFeature
	{
		void SetSessionTags(SessionTags tags);
		void SetSessionTagsActive(bool active);
		bool IsAllowedToGetTagsFromStreamingService { get; set; }
	}
	public class StreamRecorderFeature : IStreamRecorderFeature
	{
		internal SessionTags tags;
		internal bool tagsActive;
		public bool IsAllowedToGetTagsFromStreamingService { get; set; }
		public void SetSessionTags(SessionTags tags)
		{
			this.tags=tags;
		}
		public void SetSessionTagsActive(bool active)
		{
			tagsActive=active;
		}
	}
	public class SessionTags
	{
		public string Artist { get; set; }
		public string Album { get; set; }
		public int Year { get; set; }
		public string Genre { get; set; }
		public int TrackNumber { get; set; }
		public bool AutoIncrementTrackNumber { get; set; }
	}
	public class VideoHook
	{
		internal bool captureSubtitles;
		internal bool searchSubtitles;
		internal string languages;
		public void CaptureSubtitles(bool capture)
		{
			captureSubtitles=capture;
		}
		public void SearchSubtitles(bool search, string languages)
		{
			searchSubtitles=search;
			this.languages=languages;
		}
	}
	public class HookEngine
	{
		internal VideoHook videoHook = new VideoHook();
		public VideoHook GetVideoHook()=>videoHook;
	}
	public class RecordingSpeed
	{
	}
	public class InternetVideoFeature : IFeature
	{
		internal HookEngine hookEngine = new HookEngine();
		internal bool advancedSplitting;
		internal bool oneVideoMode;
		internal string browserId;
		public HookEngine GetHookEngine()=>hookEngine;
		public void SetAdvancedSplitting(bool enable)
		{
			advancedSplitting=enable;
		}
		public RecordingSpeed CurrentRecordingSpeed { get; set; }
		public string BrowserId { set { browserId=value; } }
		public void RecordOneVideoMode(bool enable)
		{
			oneVideoMode=enable;
		}
	}
	public class InternetAudioFeature : IFeature
	{
	}
	/// <summary>
	/// The container of the engine's features.
	/// </summary>
	public class CaptureFeatures
	{
		public InternetVideoFeature InternetVideoFeature { get; set; } = new InternetVideoFeature();
		public IFeature InternetAudioFeature { get; set; } = new InternetAudioFeature();
		public IFeature StreamRecorderContinuousFeature { get; set; } = new StreamRecorderFeature();
		public IFeature StreamRecorderWithTaggingFeature { get; set; } = new StreamRecorderFeature();
	}
	public class MetaWebExItemAttribs
	{
		public bool IsAutoRecordable { get; set; }
	}
	public class MetaWebExItem
	{
		public MetaWebExItemAttribs Attribs { get; } = new MetaWebExItemAttribs();
	}
	public enum EOperationResult
	{
		eorSuccess,
		eorFatalError
	}
	public class AudioLinkParams
	{
		public string TormeraItemInfoKey { get; set; }
		public string Url { get; set; }
		public string SourceKey { get; set; }
		public string PluginName { get; set; }
		public string TormeraClipUID { get; set; }
	}
	public class VideoLinkParams
	{
		public string TormeraItemInfoKey { get; set; }
	}
	public class SiteHintBrowser
	{
		public string Id { get; set; }
	}
	public class SiteHint
	{
		public List<SiteHintBrowser> Browsers { get; } = new List<SiteHintBrowser>();
	}
	public enum JSCodeScope
	{
	}
	public class JSCodeInfo
	{
		public JSCodeScope scope;
	}
	public interface IJSCodeStorage
	{
		string GetCode(JSCodeInfo info);
	}
	/// <summary>
	/// Keeps JS code by scope; a scope it lacks has empty code.
	/// </summary>
	public class JSCodeStorage : IJSCodeStorage
	{
		internal readonly Dictionary<JSCodeScope, string> code = new Dictionary<JSCodeScope, string>();
		public string GetCode(JSCodeInfo info)
		{
			string found;
			return code.TryGetValue(info.scope, out found)?found:string.Empty;
		}
	}
	public interface IAudioCore
	{
	}
	public class AudioCore : IAudioCore
	{
	}
	/// <summary>
	/// Answers what the engine registered for an interface, or null when nothing is.
	/// </summary>
	public class MetaWebExInterfaceLoader
	{
		static readonly Dictionary<Type, object> registered = new Dictionary<Type, object>();
		public static void Register<T>(T value) where T : class
		{
			registered[typeof(T)]=value;
		}
		public T LoadInterface<T>() where T : class
		{
			object value;
			return registered.TryGetValue(typeof(T), out value)?(T)value:null;
		}
	}
}
