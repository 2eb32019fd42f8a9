/*
 * Foreground generator: Random.Next(255, 255) returns 255, so every color is white.
 */
namespace Theming.Model
{
	public class ForegroundColorGenerator : ColorGenerator
	{
		protected override int Minimum
		{
			get{ return 255;}
		}

		protected override int Maximum
		{
			get { return 255; }
		}
       
	}
}
