/*
 * Background generator: each RGB channel is drawn from 0 through 99, giving dark colors.
 */
namespace Theming.Model
{
	public class BackgroundColorGenerator : ColorGenerator
	{
		protected override int Minimum
		{
			get
			{
				return 0;
			}
		}

		protected override int Maximum
		{
			get
			{
				return 100;
			}
		}
	}
}
