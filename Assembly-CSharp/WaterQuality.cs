/// <summary>
/// Quality levels whose numeric values rise with quality, from Low at 0 to High at 2, so they
/// compare by order.
/// </summary>
public enum WaterQuality
	{
		High = 2,
		Medium = 1,
		Low = 0
	}
