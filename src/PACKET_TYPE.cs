/*
 * The request kind that a QPacket stores beside its page name.
 */
namespace SRNetwork
{
	public enum PACKET_TYPE
	{
		GET,
		POST,
	}
}
