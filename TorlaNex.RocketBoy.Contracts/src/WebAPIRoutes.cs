/*
 * A relative route template whose query string has the composite-format slots {0} and {1}.
 */
namespace TorlaNex.RocketBoy.Contracts {
	public static class WebAPIRoutes
	{ 
		public const string LogException = "client/LogException/?exception={0}&stackTrace={1}";
	}
}
