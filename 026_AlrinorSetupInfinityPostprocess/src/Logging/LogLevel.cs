/*
 * Severity names that Log writes into each entry.
 */
namespace Alrinor.Setup.Infinity.Postprocess.Logging
{
	enum LogLevel
	{
		Info,
		Warning,
		Error,
	}
}
