/*
 * Accent generator: each RGB channel is drawn from 150 through 254.
 */
namespace Theming.Model
{
	public class AccentColorGenerator : ColorGenerator
	{
		protected override int Minimum
		{
			get { return 150; }
		}

		protected override int Maximum
		{
			get { return 255; }
		}
	}
}
