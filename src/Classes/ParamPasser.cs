/*
 * Carries one bool, one string and one int value together, unvalidated.
 */
namespace Shared.Classes
{
	public class ParamPasser
	{
		public bool boolParameter { get; set; }
		public string stringParameter { get; set; }
		public int intParameter { get; set; }
	}
}
