/*
 * Time request event with no fields of its own, told apart only by its type.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	public class RTDMTimeRequestEvent: RTDMTimeEvent
	{
	}
}
