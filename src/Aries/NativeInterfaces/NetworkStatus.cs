/*
 * Connection kind: not connected is 0, mobile carrier is 1 and Wi-Fi is 2.
 */
namespace Aries.NativeInterfaces
{
	public enum NetworkStatus
	{
		/// <summary>ネットワークに接続されてない</summary>
		NotConnected,
		/// <summary>回線を使ってネットワークに接続している</summary>
		Carrier,
		/// <summary>Wifiルータを使ってネットワークに接続している</summary>
		Wifi,
	}
}
