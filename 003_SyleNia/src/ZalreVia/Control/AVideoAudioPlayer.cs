/*
 * Base class for platform media players: subclasses implement play, pause, resume and stop for
 * video and audio, and report each change by calling OnPlaybackStateChanged, which passes the
 * state and content type on to PlaybackStateChanged subscribers.
 */
using System;

namespace ZalreVia.Control
{
	public abstract class AVideoAudioPlayer
	{
		public event Action<AudioVideoPlayerController.PLAYING_STATE, AudioVideoPlayerController.CONTENT_TYPE> PlaybackStateChanged;
		protected void OnPlaybackStateChanged(AudioVideoPlayerController.PLAYING_STATE state, AudioVideoPlayerController.CONTENT_TYPE type)
		{
			if(PlaybackStateChanged != null)
				PlaybackStateChanged(state, type);
		}

		public string LastUsedUrl { get; set;}

		public abstract void playVideo(string url);
		public abstract void pauseVideo();
		public abstract void resumeVideo();
		public abstract void stopVideo();

		public abstract void playAudio(string url);
		public abstract void pauseAudio();
		public abstract void resumeAudio();
		public abstract void stopAudio();

		public abstract void AudioPlayBackObserve(String keyPath);
	}
}
