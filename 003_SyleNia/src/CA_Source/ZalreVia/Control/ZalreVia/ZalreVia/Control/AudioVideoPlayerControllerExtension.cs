using System;
using Android.Media;
using Android.Util;
using ZalreVia.Sky.CustomControlls;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using Android.Views.Animations;
using Android.Content;
using ZalreVia.Control.ApplicationTask;
using Newtonsoft.Json;
using Java.IO;
using ZalreVia.Navigator;
using Android.Graphics.Drawables;
using Java;
using ZalreVia.Control.Configuration;
using ZalreVia.UI.FrameLayouts;
using ZalreVia.UI.Views;
using Android.Support.V4.Widget;
using ZalreVia.Control.Model;
using ZalreVia.Control.Analytics;
using Newtonsoft.Json.Linq;
using Android.Support.V4.View;
using Java.Interop;
using ZalreVia.Sky.Fragments.Video;
using ZalreVia.UI.Factories;
using ZalreVia.Analytics;
using Android.Gestures;
using ZalreVia.UI.Ad;
using ZalreVia.UI.Events;
using ZalreVia.Control.Manager.RereserveTask;
using ZalreVia.Control.FireOTADownload;
using ZalreVia.Control.Cast;
using ZalreVia.Control.Cast.Messages;
using Android.Media.Audiofx;
using ZalreVia.Control.Fonts;

namespace ZalreVia.Control
{
    public static class AudioVideoPlayerExtension
    {
        public static void  StartProxiedVideoStream(this AudioVideoPlayerController avpc,Action handler,bool force=false)
        {            
            //No proxy below KitKat Watch
            if ((int) (Android.OS.Build.VERSION.SdkInt) >= (int) (Android.OS.BuildVersionCodes.KitkatWatch))
            {
                var proxy=DE.Sky.Lollipop_proxy.StreamProxy.Instance;

                if ( proxy.Init() )
                    proxy.Start();

                string host = string.Format("http://{0}:{1}/", "127.0.0.1", proxy.Port);
                avpc.StartVideoStream(handler, host,force);
            }
            else
            {
                avpc.StartVideoStream(handler, null, force);
            }           
        }
    }
}
