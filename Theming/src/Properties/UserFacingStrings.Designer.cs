namespace Theming.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class UserFacingStrings
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal UserFacingStrings()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Theming.Properties.UserFacingStrings", typeof(UserFacingStrings).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static string IDS_Annotation_Background
		{
			get
			{
				return ResourceManager.GetString("IDS_Annotation_Background", resourceCulture);
			}
		}

		public static string IDS_Cancel
		{
			get
			{
				return ResourceManager.GetString("IDS_Cancel", resourceCulture);
			}
		}

		public static string IDS_Choose_A_Color
		{
			get
			{
				return ResourceManager.GetString("IDS_Choose_A_Color", resourceCulture);
			}
		}

		public static string IDS_Color_Label_AccentOne
		{
			get
			{
				return ResourceManager.GetString("IDS_Color_Label_AccentOne", resourceCulture);
			}
		}

		public static string IDS_Color_Label_AccentTwo
		{
			get
			{
				return ResourceManager.GetString("IDS_Color_Label_AccentTwo", resourceCulture);
			}
		}

		public static string IDS_Color_Label_BackgroundOne
		{
			get
			{
				return ResourceManager.GetString("IDS_Color_Label_BackgroundOne", resourceCulture);
			}
		}

		public static string IDS_Color_Label_BackgroundTwo
		{
			get
			{
				return ResourceManager.GetString("IDS_Color_Label_BackgroundTwo", resourceCulture);
			}
		}

		public static string IDS_Color_Label_Foreground
		{
			get
			{
				return ResourceManager.GetString("IDS_Color_Label_Foreground", resourceCulture);
			}
		}

		public static string IDS_Delete
		{
			get
			{
				return ResourceManager.GetString("IDS_Delete", resourceCulture);
			}
		}

		public static string IDS_Delete_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Delete_Theme", resourceCulture);
			}
		}

		public static string IDS_Delete_Theme_Confirmation_Message
		{
			get
			{
				return ResourceManager.GetString("IDS_Delete_Theme_Confirmation_Message", resourceCulture);
			}
		}

		public static string IDS_Edit_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Edit_Theme", resourceCulture);
			}
		}

		public static string IDS_Font_Label_Font_1
		{
			get
			{
				return ResourceManager.GetString("IDS_Font_Label_Font_1", resourceCulture);
			}
		}

		public static string IDS_Font_Label_Font_2
		{
			get
			{
				return ResourceManager.GetString("IDS_Font_Label_Font_2", resourceCulture);
			}
		}

		public static string IDS_Menu_Create_New_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Menu_Create_New_Theme", resourceCulture);
			}
		}

		public static string IDS_Menu_Delete_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Menu_Delete_Theme", resourceCulture);
			}
		}

		public static string IDS_Menu_ManageThemes
		{
			get
			{
				return ResourceManager.GetString("IDS_Menu_ManageThemes", resourceCulture);
			}
		}

		public static string IDS_Menu_Rename_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Menu_Rename_Theme", resourceCulture);
			}
		}

		public static string IDS_Menu_Select_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Menu_Select_Theme", resourceCulture);
			}
		}

		public static string IDS_New_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_New_Theme", resourceCulture);
			}
		}

		public static string IDS_No_Fonts_Selected
		{
			get
			{
				return ResourceManager.GetString("IDS_No_Fonts_Selected", resourceCulture);
			}
		}

		public static string IDS_OK
		{
			get
			{
				return ResourceManager.GetString("IDS_OK", resourceCulture);
			}
		}

		public static string IDS_PreviewBackground
		{
			get
			{
				return ResourceManager.GetString("IDS_PreviewBackground", resourceCulture);
			}
		}

		public static string IDS_Rename_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Rename_Theme", resourceCulture);
			}
		}

		public static string IDS_Theme
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme", resourceCulture);
			}
		}

		public static string IDS_Theme_DefaultName
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_DefaultName", resourceCulture);
			}
		}

		public static string IDS_Theme_Label_Colors
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Label_Colors", resourceCulture);
			}
		}

		public static string IDS_Theme_Label_Fonts
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Label_Fonts", resourceCulture);
			}
		}

		public static string IDS_Theme_Label_Logo
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Label_Logo", resourceCulture);
			}
		}

		public static string IDS_Theme_Missing_Font
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Missing_Font", resourceCulture);
			}
		}

		public static string IDS_Theme_Name_Colon
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Name_Colon", resourceCulture);
			}
		}

		public static string IDS_Theme_Onboarding
		{
			get
			{
				return ResourceManager.GetString("IDS_Theme_Onboarding", resourceCulture);
			}
		}

		public static string IDS_ThemeManager_Title
		{
			get
			{
				return ResourceManager.GetString("IDS_ThemeManager_Title", resourceCulture);
			}
		}

		public static string IDS_Themes
		{
			get
			{
				return ResourceManager.GetString("IDS_Themes", resourceCulture);
			}
		}

		public static string IDS_Validation_Colliding_Name_Error_Message
		{
			get
			{
				return ResourceManager.GetString("IDS_Validation_Colliding_Name_Error_Message", resourceCulture);
			}
		}
	}
}
