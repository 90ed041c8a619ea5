// Stand-in for Mono.Android's Android.Views.LayoutInflater (see README: stubs/Android): reads
// <app base dir>/Resources/layout/<name>.xml and builds the views, and the fragments of <fragment> elements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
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
				var fragmentView = activity.SupportFragmentManager.Inflate(this, attrs.Value("class"), Android.Content.Res.ResourceTable.Reference(attrs.Value("id"), "Id"), attrs);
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
			if (attrs.Value("visibility") == "gone")
				view.Visibility = ViewStates.Gone;
			var background = attrs.Value("background");
			if (background != null)
				view.SetBackgroundResource(Android.Content.Res.ResourceTable.Reference(background, "Drawable"));
			if (view is TextView text)
			{
				if (attrs.Value("text") != null)
					text.Text = Android.Content.Res.ResourceTable.Text(attrs.Value("text"));
				if (attrs.Value("hint") != null)
					text.Hint = Android.Content.Res.ResourceTable.Text(attrs.Value("hint"));
			}
			if (view is LinearLayout linear)
				linear.Orientation = attrs.Value("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
		}

		static ViewGroup.LayoutParams Params(XElement element, ViewGroup parent)
		{
			var attrs = new AttributeSet(element);
			return parent.GenerateLayoutParams(Dimension(attrs.Value("layout_width")), Dimension(attrs.Value("layout_height")));
		}

		// The layouts' sizes: match_parent, wrap_content or so many dp.
		static int Dimension(string value)
		{
			if (value == null || value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (value == "match_parent")
				return ViewGroup.LayoutParams.MatchParent;
			var dp = float.Parse(value.Substring(0, value.Length - 2), System.Globalization.CultureInfo.InvariantCulture);
			return (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Android.App.ActivityThread.Resources.DisplayMetrics));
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
