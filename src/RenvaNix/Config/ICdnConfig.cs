namespace RenvaNix.Config
{
	/// <summary>
	/// Marks the CDN settings (the token URL is given through Aries.Akamai.ISTTokenConfig).
	/// </summary>
	public interface ICdnConfig
	{
	}
}
