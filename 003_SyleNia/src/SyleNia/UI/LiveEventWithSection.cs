/*
 * Bundles a LiveEvent with the LiveEventSection.TYPE it belongs to, flags for whether it is first
 * or last, and an integer FirstElement; it is a plain property holder with no behaviour.
 */
using Android.App;
using Android.Views;
using Android.Content;
using ZalreVia;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using Newtonsoft.Json;
using System.Linq.Expressions;
using ZalreVia.UI;
using SyleNia.UI;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.App;

namespace SyleNia.UI
{
    public class LiveEventWithSection
    {
        public LiveEvent LiveEvent { get; set; }
        public LiveEventSection.TYPE SectionType { get; set; }
        public bool IsFirst { get; set; }
        public bool IsLast { get; set; }
        public int FirstElement { get; set; }
    }
}
