/*
 * Three login behaviors: SSO only, SSO with fallback, or SSO suppressed.
 */
namespace Prime31
{
	public enum FacebookSessionLoginBehavior
	{
		SSO_ONLY,
		SSO_WITH_FALLBACK,
		SUPPRESS_SSO
	}
}
