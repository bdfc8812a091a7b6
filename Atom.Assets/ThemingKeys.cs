/*
 * Names the theme brush and color resources as read-only string properties, each returning a
 * string equal to its own name with no prefix. The class holds no fields and has no static
 * constructor, so reading a key creates nothing, unlike BaseStylesKeys. It defines 27 keys in all.
 */
using System;
using System.Windows;
using Privaren.Windows;

namespace Atom.Assets {
	
	public static class ThemingKeys {
		
		/// <summary>
		/// Text and glyph each have both a Brush key and a Color key.
		/// </summary>
		public static String TextBrush {
			get { return "TextBrush"; }
		}
		
		public static String TextColor {
			get { return "TextColor"; }
		}
		
		public static String GlyphBrush {
			get { return "GlyphBrush"; }
		}
		
		public static String GlyphColor {
			get { return "GlyphColor"; }
		}
		
		/// <summary>
		/// The window and control keys have brushes only, with no matching Color key.
		/// </summary>
		public static String WindowBackgroundBrush {
			get { return "WindowBackgroundBrush"; }
		}
		
		public static String ControlBackgroundBrush {
			get { return "ControlBackgroundBrush"; }
		}
		
		public static String ControlBorderBrush {
			get { return "ControlBorderBrush"; }
		}
		
		/// <summary>
		/// The Normal, MouseOver, Pressed, Disabled and Selected groups each follow the same
		/// pattern of four keys: background brush, foreground brush, foreground color and border
		/// brush. That gives 20 keys across the five states.
		/// </summary>
		public static String NormalBackgroundBrush {
			get { return "NormalBackgroundBrush"; }
		}
		
		public static String NormalForegroundBrush {
			get { return "NormalForegroundBrush"; }
		}
		
		public static String NormalForegroundColor {
			get { return "NormalForegroundColor"; }
		}
		
		public static String NormalBorderBrush {
			get { return "NormalBorderBrush"; }
		}
		
		public static String MouseOverBackgroundBrush {
			get { return "MouseOverBackgroundBrush"; }
		}
		
		public static String MouseOverForegroundBrush {
			get { return "MouseOverForegroundBrush"; }
		}
		
		public static String MouseOverForegroundColor {
			get { return "MouseOverForegroundColor"; }
		}
		
		public static String MouseOverBorderBrush {
			get { return "MouseOverBorderBrush"; }
		}
		
		public static String PressedBackgroundBrush {
			get { return "PressedBackgroundBrush"; }
		}
		
		public static String PressedForegroundBrush {
			get { return "PressedForegroundBrush"; }
		}
		
		public static String PressedForegroundColor {
			get { return "PressedForegroundColor"; }
		}
		
		public static String PressedBorderBrush {
			get { return "PressedBorderBrush"; }
		}
		
		public static String DisabledBackgroundBrush {
			get { return "DisabledBackgroundBrush"; }
		}
		
		public static String DisabledForegroundBrush {
			get { return "DisabledForegroundBrush"; }
		}
		
		public static String DisabledForegroundColor {
			get { return "DisabledForegroundColor"; }
		}
		
		public static String DisabledBorderBrush {
			get { return "DisabledBorderBrush"; }
		}
		
		/// <summary>
		/// Selected is the last state group and repeats the same four-key pattern as the others.
		/// </summary>
		public static String SelectedBackgroundBrush {
			get { return "SelectedBackgroundBrush"; }
		}
		
		public static String SelectedForegroundBrush {
			get { return "SelectedForegroundBrush"; }
		}
		
		public static String SelectedForegroundColor {
			get { return "SelectedForegroundColor"; }
		}
		
		public static String SelectedBorderBrush {
			get { return "SelectedBorderBrush"; }
		}
	}
}
