// Stand-in for ManagedConfig, which no registry serves: the auto-record settings that src/ reads,
// all off until set.
namespace ManagedConfig
{
	public class MetaWebConfig
	{
		public static MetaWebConfig Instance { get; } = new MetaWebConfig();
		public bool AutoRecordVideo { get; set; }
		public bool AutoMediaMp3Links { get; set; }
		public bool AutoRecordSoundcardCapture { get; set; }
	}
}
