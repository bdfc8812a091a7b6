namespace Atom.PeriodicTable.Cultures
{
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;


	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"),
	DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Atom.PeriodicTable.Cultures.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string PeriodicTableWindow_Title
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_Title", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Header_Description
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Header_Description", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Header_Text
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Header_Text", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Mayan_Description
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Mayan_Description", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Mayan_Text
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Mayan_Text", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Old_Description
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Old_Description", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Old_Text
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Old_Text", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Standard_Description
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Standard_Description", resourceCulture); }
		}

		public static string PeriodicTableWindow_ViewMode_Value_Standard_Text
		{
			get { return ResourceManager.GetString("PeriodicTableWindow_ViewMode_Value_Standard_Text", resourceCulture); }
		}
	}
}
