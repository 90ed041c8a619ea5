// Stand-in for Mono.Android's Android.Views.LayoutInflater (see README: stubs/Android): reads
// <app base dir>/Resources/layout/<name>.xml and builds the views, and the fragments of <fragment> elements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly string[] frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

		protected LayoutInflater(Context context) { Context = context; }

		public virtual Context Context { get; }

		public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

		public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var element = XDocument.Load(Android.Content.Res.ResourceTable.PathOf("layout", resource, ".xml")).Root;
			if (element.Name.LocalName == "merge")
			{
				if (root == null || !attachToRoot)
					throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				AddChildren(element, root);
				return root;
			}
			var view = Create(element, root);
			if (root == null)
				return view;
			var lp = view.LayoutParameters ?? Params(element, root);
			if (!attachToRoot)
			{
				view.LayoutParameters = lp;
				return view;
			}
			root.AddView(view, lp);
			return root;
		}

		void AddChildren(XElement element, ViewGroup parent)
		{
			foreach (var child in element.Elements())
			{
				var view = Create(child, parent);
				parent.AddView(view, view.LayoutParameters ?? Params(child, parent));
			}
		}

		View Create(XElement element, ViewGroup parent)
		{
			var attrs = new AttributeSet(element);
			var tag = element.Name.LocalName;
			if (tag == "fragment")
			{
				var activity = Context as Android.Support.V4.App.FragmentActivity;
				if (activity == null)
					throw new InvalidOperationException("<fragment> needs a FragmentActivity, not " + Context);
				var fragmentView = activity.SupportFragmentManager.Inflate(this, attrs.Value("class") ?? attrs.Value("name"), Android.Content.Res.ResourceTable.Reference(attrs.Value("id"), "Id"), attrs.Value("tag"), attrs);
				if (parent != null)
					fragmentView.LayoutParameters = Params(element, parent);
				return fragmentView;
			}
			var type = FindType(tag);
			if (type == null)
				throw new InvalidOperationException("Binary XML file: Error inflating class " + tag);
			var view = (View)Activator.CreateInstance(type, Context, attrs);
			Apply(view, attrs);
			if (view is ViewGroup group)
				AddChildren(element, group);
			return view;
		}

		static Type FindType(string tag)
		{
			if (tag.Contains("."))
			{
				foreach (var assembly in new[] { Android.App.ActivityThread.AppAssembly, typeof(View).Assembly, Assembly.Load("ThirdParty") })
				{
					var type = assembly?.GetType(tag);
					if (type != null)
						return type;
				}
				return null;
			}
			return frameworkNamespaces.Select(ns => typeof(View).Assembly.GetType(ns + tag)).FirstOrDefault(t => t != null);
		}

		static void Apply(View view, AttributeSet attrs)
		{
			var id = attrs.Value("id");
			if (id != null)
				view.Id = Android.Content.Res.ResourceTable.Reference(id, "Id");
			var visibility = attrs.Value("visibility");
			if (visibility != null)
				view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			var background = attrs.Value("background");
			if (background != null && background.StartsWith("#"))
				view.SetBackgroundColor(ParseColor(background));
			else if (background != null)
				view.SetBackgroundResource(Android.Content.Res.ResourceTable.Reference(background, "Drawable"));
			var padding = Dimension(attrs.Value("padding"));
			if (padding > 0)
				view.SetPadding(padding, padding, padding, padding);
			if (view is TextView text)
			{
				if (attrs.Value("text") != null)
					text.Text = Android.Content.Res.ResourceTable.Text(attrs.Value("text"));
				if (attrs.Value("hint") != null)
					text.Hint = Android.Content.Res.ResourceTable.Text(attrs.Value("hint"));
			}
			if (view is ImageView image && attrs.Value("src") != null)
				image.SetImageResource(Android.Content.Res.ResourceTable.Reference(attrs.Value("src"), "Drawable"));
			if (view is LinearLayout linear)
				linear.Orientation = attrs.Value("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
		}

		static ViewGroup.LayoutParams Params(XElement element, ViewGroup parent)
		{
			var attrs = new AttributeSet(element);
			var lp = parent.GenerateLayoutParams(Dimension(attrs.Value("layout_width")), Dimension(attrs.Value("layout_height")));
			if (lp is ViewGroup.MarginLayoutParams m)
			{
				var margin = Dimension(attrs.Value("layout_margin"), 0);
				m.SetMargins(Dimension(attrs.Value("layout_marginLeft"), margin), Dimension(attrs.Value("layout_marginTop"), margin),
					Dimension(attrs.Value("layout_marginRight"), margin), Dimension(attrs.Value("layout_marginBottom"), margin));
			}
			return lp;
		}

		static int Dimension(string value, int fallback = ViewGroup.LayoutParams.WrapContent)
		{
			if (value == null)
				return fallback;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			if (value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			var unit = value.Substring(number.Length);
			var metrics = Android.App.ActivityThread.Resources.DisplayMetrics;
			var type = unit == "px" ? ComplexUnitType.Px : unit == "sp" ? ComplexUnitType.Sp : unit == "pt" ? ComplexUnitType.Pt : ComplexUnitType.Dip;
			return (int)Math.Round(TypedValue.ApplyDimension(type, float.Parse(number, System.Globalization.CultureInfo.InvariantCulture), metrics));
		}

		static Color ParseColor(string value)
		{
			var argb = Convert.ToUInt32(value.Substring(1), 16);
			return new Color((int)(value.Length <= 7 ? argb | 0xFF000000 : argb));
		}
	}

	sealed class AttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly List<XAttribute> attributes;

		public AttributeSet(XElement element) { attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList(); }

		// The value of the attribute with this local name, in whatever namespace; null if absent.
		internal string Value(string name)
		{
			return (string)attributes.FirstOrDefault(a => a.Name.LocalName == name)
				?? (string)attributes.FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
