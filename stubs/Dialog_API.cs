// Stand-in for Dialog_API, the billing dialogs, which no registry serves. It shows nothing: it
// prints and keeps what it was asked, and answers unpaid (proceed is false) unless a test's own
// call has set its answer.
using System;
using ManagedInterfaces;

namespace Dialog_API
{
	public enum preBuyNowFeatures
	{
		pn_captureVideoRecordingTime
	}
	public class DialogAPI
	{
		public static DialogAPI Instance { get; } = new DialogAPI();
		internal bool answer;
		internal preBuyNowFeatures? askedContext;
		internal EnumTormeraFeatures? unavailableFeature;
		internal bool buyNowContextAtUnavailable;
		public bool CanShowBuyNowContext { get; set; } = true;
		public void ShowPreBuyDialog(preBuyNowFeatures context, out bool proceed, object owner)
		{
			Console.WriteLine("Pre-buy dialog: "+context);
			askedContext=context;
			proceed=answer;
		}
		public void featureUnavailable(EnumTormeraFeatures feature)
		{
			Console.WriteLine("Feature unavailable: "+feature);
			unavailableFeature=feature;
			buyNowContextAtUnavailable=CanShowBuyNowContext;
		}
	}
}
