// Stand-in for ManagedInterfaces, which no registry serves: only the members that src/ calls.
// FeatureLimits answers as for an unpaid copy: its limit is always in force.
using System;

namespace ManagedInterfaces
{
	public enum EnumTormeraFeatures
	{
		eaf_DVRScreenRecordMemory,
		eaf_VodRecordMax,
		eaf_clipDurationLimit
	}
	public interface ICOMediatorManaged
	{
	}
	public class COMediatorManaged : ICOMediatorManaged
	{
	}
	public class TvSessionTags
	{
	}
	/// <summary>
	/// The licence-bound download limits of an unpaid copy.
	/// </summary>
	public class FeatureLimits
	{
		const long unpaidDownloadSizeLimit = 10*1024*1024;
		internal bool messageShown;
		public long GetDownloadSizeLimit(bool isAudio, bool showMessage)
		{
			if(showMessage)
			{
				Console.WriteLine("Download size limit: "+unpaidDownloadSizeLimit+" bytes per "+(isAudio?"audio":"video")+" download in the unpaid copy.");
				messageShown=true;
			}
			return unpaidDownloadSizeLimit;
		}
	}
}
