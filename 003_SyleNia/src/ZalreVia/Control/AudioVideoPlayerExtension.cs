/*
 * Extension that starts a video stream on an AudioVideoPlayerController. On newer Android versions
 * it routes the stream through a local stream proxy, and otherwise it streams directly.
 */
using System;
using Android.Media;
using Android.Util;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using Android.Views.Animations;
using Android.Content;
using Newtonsoft.Json;
using Java.IO;
using Android.Graphics.Drawables;
using Java;
using Android.Support.V4.Widget;
using Newtonsoft.Json.Linq;
using Android.Support.V4.View;
using Java.Interop;
using Android.Gestures;
using Android.Media.Audiofx;

namespace ZalreVia.Control
{
    public static class AudioVideoPlayerExtension
    {
        public static void  StartProxiedVideoStream(this AudioVideoPlayerController avpc,Action handler,bool force=false)
        {            
            //No proxy below KitKat Watch
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.KitkatWatch)
            {
                var proxy=DE.Sky.Lollipop_proxy.StreamProxy.Instance;

                // When Init returns false, Start is skipped, but the proxy's Port is still read
                // and passed on.
                if ( proxy.Init() )
                    proxy.Start();

                string host = string.Format("http://{0}:{1}/", "127.0.0.1", proxy.Port);
                avpc.StartVideoStream(handler, host,force);
            }
            else
            {
                // Passes no host, so the proxy is not involved.
                avpc.StartVideoStream(handler, null, force);
            }           
        }
    }
}
