/*
 * Skippable video callbacks for load, load failure, display, finish and close events.
 */
namespace AppodealAds.Unity.Common
{
	public interface ISkippableVideoAdListener
	{
		void onSkippableVideoLoaded();
		void onSkippableVideoFailedToLoad();
		void onSkippableVideoShown();
		void onSkippableVideoFinished();
		void onSkippableVideoClosed();
	}
}
