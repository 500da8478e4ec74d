namespace GoogleMobileAds.Api
{
	/** AdPosition enum is the position of your banner ad on the screen. */
	public enum AdPosition 
	{
		/// <summary>
		/// Top and bottom are the only banner placements supported.
		/// </summary>
		Top,
		Bottom,
	};

	/** Gender enum is the gender of the user. */
	public enum Gender 
	{
		Unknown,
		Male,
		Female,
	};
}
