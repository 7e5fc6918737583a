/*
 * Holds a single constant string of description text.
 */
namespace SetValue.Properties
{
	static class Resource
	{
		public const string DescriptionText = "Sends one command line to the Rcb4 board and shows bytes 2 and 3 of its reply.";
	}
}
