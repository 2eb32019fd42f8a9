/*
 * Produces random RGB colors for theme color slots, looked up by slot tag. Subclasses supply
 * Minimum and Maximum, and GenerateColor draws red, green and blue independently with Random.Next,
 * whose upper bound is exclusive. A static table built once holds one instance per generator kind.
 * Background1 and Background2 therefore share one generator and its Random, as do Accent1 and
 * Accent2.
 */
using System.Collections.Generic;
using System;
using System.Windows.Media;

namespace Theming.Model
{
	public abstract class ColorGenerator : IColorGenerator
	{
		protected abstract int Minimum { get; }
		protected abstract int Maximum { get; }

		private static readonly Dictionary<string, ColorGenerator> _colorGeneratorTable = CreateTable();

		private static Dictionary<string, ColorGenerator> CreateTable()
		{
			var foregroundColorGenerator = new ForegroundColorGenerator();
			var backgroundColorGenerator = new BackgroundColorGenerator();
			var accentColorGenerator = new AccentColorGenerator();
			return new Dictionary<string, ColorGenerator>()
			{
				{ ResourceAndTagNames.Foreground, foregroundColorGenerator},
				{ ResourceAndTagNames.Background1, backgroundColorGenerator},
				{ ResourceAndTagNames.Background2, backgroundColorGenerator},
				{ ResourceAndTagNames.Accent1, accentColorGenerator},
				{ ResourceAndTagNames.Accent2, accentColorGenerator}
			};
		}

		public static IColorGenerator GetGenerator(string tag)
		{
			if (string.IsNullOrEmpty(tag))
			{
				throw new ArgumentException("tag");
			}

			// A tag that is not one of the five table keys makes the dictionary indexer throw
			// KeyNotFoundException.
			return _colorGeneratorTable[tag];
		}

		public Color GenerateColor()
		{
			var redValue = (byte)_random.Next(Minimum, Maximum);
			var greenValue = (byte)_random.Next(Minimum, Maximum);
			var blueValue = (byte)_random.Next(Minimum, Maximum);
			return Color.FromRgb(redValue, greenValue, blueValue);
		}

		private readonly Random _random = new Random();
	}
}
