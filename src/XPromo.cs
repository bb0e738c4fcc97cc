/// <summary>
/// The cross-promotion's default game, studio, button, analytics tag and message.
/// </summary>
public static class XPromo
{
	public static string xPromotionURLDefault;
	public static string xPromoGameDefault;
	public static string xPromoStudioDefault;
	public static string xPromoButtonNameDefault;
	public static string xPromoAnalyticsStrDefault;
	public static string xPromoCustomMessageDefault;
}
